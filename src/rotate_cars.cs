using UnityEngine;

public class rotate_cars : MonoBehaviour {
	
	public 	int speed = 10;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns about local y at speed degrees per second, so 10 gives one full turn in 36
		// seconds.
		gameObject.transform.Rotate (Vector3.up * Time.deltaTime * speed);
	}
}
