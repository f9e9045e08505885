/*
 * Reveals fullText in textBox a little more each frame. The amount shown grows with elapsed scaled
 * time multiplied by wordsPerSecond, so the reveal stops while timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class typingeffect : MonoBehaviour {

    
    public string textShownOnScreen;

    public Text textBox;
    public string fullText = "The text you want shown on screen with typewriter effect.";

    public float wordsPerSecond;
    float timeElapsed = 0;
    public AudioSource typingsound;
    // Use this for initialization
    void Start () {
              
    }
	
	// Update is called once per frame
	void Update () {

        timeElapsed += Time.deltaTime;
        textShownOnScreen = GetWords(fullText, timeElapsed * wordsPerSecond);
        textBox.text = textShownOnScreen;
    }
    string GetWords(string text, float wordCount)
    {

        // The loop counts characters, not words. A count of 2.5 keeps 3 characters, a count of 0
        // gives an empty string, and any count at least the text length returns the whole text.
        for (int i = 0; i < text.Length; i++)
        {
          
            if (wordCount <= 0)
                return text.Substring(0, i);

            wordCount -= 1;
        }
      
        return text;
    } 
}
