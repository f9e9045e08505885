/*
 * Recommends a quality tier at Start from graphics and system memory by tinting that tier's button
 * green. It also handles the player's Low, Medium or High choice: each sets the engine quality
 * level, stores a "wet" preference and re-tints the three buttons so only the chosen one is green.
 * ok hides the settings panel and shows the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicsSetings : MonoBehaviour {

	public Text RecomendedSettings;
	public GameObject menu;
	public GameObject setting;
	public GameObject LButton;
	public GameObject MButton;
	public GameObject HButton;
	public AudioSource click;

	private void Start () {

		// Either memory being small selects Low, and the first matching branch wins: 4096 MB
		// graphics with 1024 MB system memory still gives Low.
		if (SystemInfo.graphicsMemorySize >= 0 && SystemInfo.graphicsMemorySize <= 256 || SystemInfo.systemMemorySize >= 0 && SystemInfo.systemMemorySize <= 1024) {
			RecomendedSettings.text = "Low Quality ";
			LButton.GetComponent<Image>().color = Color.green;}
		
		else if (SystemInfo.graphicsMemorySize > 256 && SystemInfo.graphicsMemorySize <= 512 || SystemInfo.systemMemorySize > 1024 && SystemInfo.systemMemorySize <= 2048) {
			RecomendedSettings.text = "Medium Quality";
			MButton.GetComponent<Image>().color = Color.green;}
		
		else if (SystemInfo.graphicsMemorySize > 512 || SystemInfo.systemMemorySize > 2048) {
			RecomendedSettings.text = " High Quality";
			HButton.GetComponent<Image>().color = Color.green;}		
	}

	private void Update () {

	}

	public void LowQuality () {

		// Low stores 1 under "wet"; Medium and High store 0.
		PlayerPrefs.SetInt("wet",1);

		click.Play();
		// Low, Medium and High use quality indexes 0, 3 and 5 in the project's quality list.
		QualitySettings.SetQualityLevel(0);
		LButton.GetComponent<Image>().color = Color.green;
		MButton.GetComponent<Image>().color = Color.white;
		HButton.GetComponent<Image>().color = Color.white;
	}

	public void MedQuality () {

		PlayerPrefs.SetInt("wet",0);

		click.Play();
		QualitySettings.SetQualityLevel(3);
		LButton.GetComponent<Image>().color = Color.white;
		MButton.GetComponent<Image>().color = Color.green;
		HButton.GetComponent<Image>().color = Color.white;
	}

	public void HighQuality () {

		PlayerPrefs.SetInt("wet",0);

		click.Play();
		QualitySettings.SetQualityLevel(5);
		LButton.GetComponent<Image>().color = Color.white;
		MButton.GetComponent<Image>().color = Color.white;
		HButton.GetComponent<Image>().color = Color.green;
	}

	public void ok () {

		click.Play();
		setting.SetActive(false);
		menu.SetActive(true);
	}
}
