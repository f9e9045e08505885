using UnityEngine;

public class AudioLoad : MonoBehaviour
{

    public static AudioLoad instance;
    public static AudioLoad once ;
    private int counter;
    // Use this for initialization
    void Start ()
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

    private void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

}
