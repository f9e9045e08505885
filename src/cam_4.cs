using UnityEngine;

public class cam_4 : MonoBehaviour {

	public GameObject[] Cams;
	public int Index;

	private void Start () {
		Cams[Index].SetActive(true);
	}

	private void Update () {
		if (Index == 4) {Index = 0;}
	}

	public void NextCam () {
		Index++;
		Cams[Index].SetActive(true);
		Cams[Index - 1].SetActive(false);
	}

}
