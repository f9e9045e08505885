/*
 * Runs a vehicle showroom: one vehicle at a time is active and turning, and the previous and next
 * buttons cycle through them with wrap-around. Ownership and the points balance live in
 * PlayerPrefs, and both are seeded once by guarded first-run setup in Start_Sequence. After every
 * change of vehicle or purchase, CheckLocked decides between the lock plus Buy button and the
 * Select button. Select saves the chosen index as Vehicle_NO and loads Next_Scene_Name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Vehicle_Selection_Script : MonoBehaviour {

	[Tooltip("PlayerPrefeb.GetInt(Points_Keyword)")]
	public string Points_Keyword="Points";
	public GameObject nocash;
	/// <summary>
	/// In the code below, a saved 1 marks a vehicle as owned and 0 marks it as locked. Vehicle 0 is
	/// set to 1 on first run.
	/// </summary>
	[Tooltip("PlayerPrefeb.GetInt(Vehicle_keyword) : Vehicle_index E.G. Vehicle_0, Unlock=0, lock=1")]
	public string Vehicle_keyword="Vehicle_";
	public GameObject[] Vehicles;   


	[Tooltip("Unique lock for all vehicles")]
	public GameObject Single_Lock_Image;



 	public bool Enable_Vehicle_Spacification_Images;
	[Tooltip("vehicle Speed accelaration .etc ")]
	public GameObject[] Spacifications_Images;  


	public bool Enable_Multiple_Lock_Images;
	[Tooltip("Lock Image for each vehicle")]
	public GameObject[] Multiple_Lock_Images;   


	public bool Enable_Points_To_Unlock;
	/// <summary>
	/// Prices are offset by one: entry 0 is the price of vehicle 1, because vehicle 0 starts owned.
	/// Multiple_Lock_Images uses the same offset.
	/// </summary>
	[Tooltip("Points Required to unlock a vehicle")]
	public int[] Points_To_Unlock;  

	public bool Enable_Display_Points;
	[Tooltip("Show user's Remaining Points")]
	public Text Display_Points;
	public int User_Given_Points;

	public GameObject Select_Buttton;
	public GameObject Buy_Buttton;
	
	[Tooltip("Next Lavel Name")]
	public string Next_Scene_Name="Main_Menu";
	[Tooltip("Set Vehicle Rotation Speed 0.0 to turn off rotation")]
	public float RotationSpeed=0.8f;

	
	private int Current_Index;
	
	public void Previous_Vehicle()
	{
		Vehicles[Current_Index].SetActive(false);
		Current_Index--;
		// Stepping back from the first vehicle wraps to the last one, and Next_Vehicle wraps the
		// other way, from last to first.
		if(Current_Index==-1)
		{

			Current_Index=Vehicles.Length-1;


		}
		Vehicles[Current_Index].SetActive(true);
        CheckLocked();
        Show_Specifications();
	}
	public void Next_Vehicle()
	{
		Vehicles[Current_Index].SetActive(false);
		Current_Index++;
		if(Current_Index==Vehicles.Length)
		{
			
			Current_Index=0;
			
			
		}
		Vehicles[Current_Index].SetActive(true);
        CheckLocked();
        Show_Specifications();
	}
	
	public void Select_Vehicle()
	{
		PlayerPrefs.SetInt("Vehicle_NO",Current_Index);
		Application.LoadLevel(Next_Scene_Name);
	}
	public void Purchase_Vehicle()
	{
		
		int current_Points = PlayerPrefs.GetInt (Points_Keyword);
		// With Current_Index 2, prices {100, 250} and 300 points, 250 is paid, 50 remain and the
		// vehicle's key becomes 1. With 200 points the no-cash message shows instead.
		if(current_Points >= Points_To_Unlock[Current_Index-1])
		{
			PlayerPrefs.SetInt (Points_Keyword, current_Points - Points_To_Unlock[Current_Index-1]);
			PlayerPrefs.SetInt (Vehicle_keyword + Current_Index, 1);
			
		}
		if(current_Points < Points_To_Unlock[Current_Index-1])
		{
			nocash.SetActive(true);
			// WaitForSecondsRealtime keeps the 1.5 second delay running even when timeScale is 0.
			StartCoroutine(Hide_No_Cash());
		}
		
		clear_All_Locks();
		CheckLocked ();
		Show_Points ();
        
	}
    public void OnMainMenu()
    {
        Loading.LeveltoLoad = 1;
        Application.LoadLevel(0);
    }
	
	void Start () 
	{
        admob.Admob.Instance().removeBanner ("defaultBanner");
        

        Start_Sequence ();
	}

	void FixedUpdate()
	{

		// The vehicle turns by RotationSpeed degrees on each physics step, not scaled by time, and
		// a value of 0 stops the turning.
		Vehicles [Current_Index].gameObject.transform.Rotate (0f, RotationSpeed, 0f);
	}
	
	void Start_Sequence()
	{
		
		// Each guard flag lets its setup run only on the first visit, so later visits keep the
		// saved balance and ownership.
		if(PlayerPrefs.GetInt ("Points_Inetilized")!= 1)
		{
			PlayerPrefs.SetInt ("Points_Inetilized",1);
			PlayerPrefs.SetInt (Points_Keyword, User_Given_Points);
			
			
		}
		
		if(PlayerPrefs.GetInt ("Purchase_Inetilized")!= 1)
		{
			Inetilize_Vehicle_Purchase_Data ();
			PlayerPrefs.SetInt ("Purchase_Inetilized",1);
		}

		
		Hide_All_Vehicles ();
		Show_Points ();
		// Time speed is set back to normal so the FixedUpdate rotation runs even if timeScale was
		// changed earlier.
		Time.timeScale=1f;
		Current_Index=0;
		Vehicles[Current_Index].SetActive (true);
		CheckLocked ();

        Show_Specifications ();
		
		
	}

	
	void Inetilize_Vehicle_Purchase_Data()
	{
		
		PlayerPrefs.SetInt (Vehicle_keyword + "0", 1);
		for (int i=1; i<Vehicles.Length; i++) 
		{
						PlayerPrefs.SetInt (Vehicle_keyword + i, 0);
		}
	}
	void Show_Points()
	{
		if(Enable_Display_Points)
		{
			Display_Points.text=""+PlayerPrefs.GetInt (Points_Keyword);
		}
		
		
	}
	
	void Temp_Inetilization()
	{
		
		
		PlayerPrefs.SetInt ("Purchase_Inetilized",1);
		
		PlayerPrefs.SetInt (Points_Keyword, User_Given_Points);
		PlayerPrefs.SetInt ("Vehicle_1", 0);
		PlayerPrefs.SetInt ("Vehicle_2", 0);
		PlayerPrefs.SetInt ("Vehicle_3", 0);
		
	}
	
	void Hide_All()	
	{
		foreach(GameObject  v in Vehicles)
		{
			
			v.SetActive (false);
			
		}
		
		foreach(GameObject  v in Multiple_Lock_Images)
		{
			
			v.SetActive (false);
			
		}
	}
	void Show_Specifications()
	{
		if(Enable_Vehicle_Spacification_Images)
		{
			foreach(GameObject  v in Spacifications_Images)
			{
				
				v.SetActive (false);
				
			}
			
			Spacifications_Images [Current_Index].SetActive (true);
		}
	}

	void CheckLocked()
	{




			// A locked vehicle shows the shared lock image and the Buy button and hides Select,
			// and an owned vehicle gets the reverse.
			if(PlayerPrefs.GetInt(Vehicle_keyword + Current_Index)==0)
			{
					Single_Lock_Image.SetActive (true);
					Buy_Buttton.SetActive (true);
					Select_Buttton.SetActive (false);
			}
		else
		{
			Single_Lock_Image.SetActive (false);
			
			Buy_Buttton.SetActive (false);
			Select_Buttton.SetActive (true);
		}
		
		if(Enable_Multiple_Lock_Images)
		{
			clear_All_Locks ();
			if(PlayerPrefs.GetInt(Vehicle_keyword + Current_Index)==0)
			{
				// The per-vehicle lock images use the same offset-by-one indexing as the prices.
				Multiple_Lock_Images [Current_Index-1].SetActive (true);
				
				
				
			}
			
			
		}
		
	}
	void clear_All_Locks()
	{
		foreach(GameObject Vehi in Multiple_Lock_Images)
		{
			Vehi.SetActive (false);
		}
	}
	void Hide_All_Vehicles()
	{
		foreach(GameObject Vehi in Vehicles)
		{
			Vehi.SetActive (false);
		}
	}


    	IEnumerator Hide_No_Cash()
	{
		yield return new WaitForSecondsRealtime(1.5f);
		nocash.SetActive (false);
	}
	
}
