/*
 * NextCam shows the next camera object cyclically and hides the one before.
 */
using UnityEngine;

public class cam_1 : MonoBehaviour {

	public GameObject[] Cams;
	public int Index;

	private void Start () {
		Cams[Index].SetActive(true);
	}

	private void Update () {
	}

	public void NextCam () {
		Index = (Index + 1) % Cams.Length;
		Cams[Index].SetActive(true);
		// Previous index; adding Length first makes 0 wrap to Length - 1.
		Cams[(Index + Cams.Length - 1) % Cams.Length].SetActive(false);
	}

}
