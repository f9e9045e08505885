/*
 * Fires named triggers on an assigned door Animator so outside callers can open or close a car
 * door, logging each call.
 */
using UnityEngine;

public class EnterExitCar : MonoBehaviour {

	public Animator doorAnimator;
	private Animator ownAnimator;

	
	private void Start () {
		ownAnimator = GetComponent<Animator>();
	}
	
	// Open door function
	public void OpenCarDoor() {
		doorAnimator.SetTrigger ("Open Car Door");
		Debug.Log("OPEN");
	}
	
	// Close door function
	public void CloseCarDoor() {
		doorAnimator.SetTrigger ("Close Car Door");
		Debug.Log("CLOSE");
	}
}
