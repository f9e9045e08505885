using UnityEngine;

public class cam_1 : MonoBehaviour {

	public GameObject[] Cams;
	/// <summary>
	/// Index is the starting camera, the only one Start switches on.
	/// </summary>
	public int Index;

	private void Start () {
		// Start activates only the camera at Index; other cameras are left untouched.
		Cams[Index].SetActive(true);
	}

	private void Update () {
		// Index wraps back to 0 only on the frame after reaching 4.
		if (Index == 4) {Index = 0;}
	}

	public void NextCam () {
		Index++;
		Cams[Index].SetActive(true);
		// The previous camera is turned off only after the next one is on.
		Cams[Index - 1].SetActive(false);
	}

}
