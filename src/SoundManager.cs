/*
 * Keeps one persistent holder for the menu and gameplay music. The first copy to run Start becomes
 * instance and survives scene loads, and any later copy destroys itself.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource menuMusic;
    public AudioSource gameplayMusic;
    public bool startOfGame;

    void Start()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);

        }
    }
  
}
