using UnityEngine;

/// <summary>
/// Routes the Android Back key through StartApp. GetKeyUp fires once per release, not for each
/// frame the key is held.
/// </summary>
public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Loads the StartApp ad at scene start so it can be ready before the first Back press.
		StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
    void Update() {
        // Detect if the Back button has been pressed
        if (Input.GetKeyUp(KeyCode.Escape))
         {
            // Send the name of the Canvas GameObject and the name of the closing behaviour function
            // for StartApp to handle Back presses
            if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
                exit();
         }
     }
     // This behaviour function is called by StartApp when a Back Press not handled by StartApp takes place.
     // This indicates that StartApp has no offers to show the user and the return value was false.
     // Note - the name of this function must match the function name you enter when calling
     // StartApp.onBackPressed from the Update function.
      void exit() {
          // Perform application closing behavior here
         Application.Quit();
      }
}
