/*
 * Runs a difficulty menu screen: enabling it sets EscapeNumber to 3, logs a screen view, shows the
 * more-games button, preloads an interstitial and resets LevelCategory. Each frame it hands camera
 * input to ButtonXExtension.ProcessInput and treats Escape as Back. A difficulty choice sets three
 * lives and LevelCategory, disables this script, moves the camera to x = -90 and enables player
 * selection; Back moves it to x = -30 and enables home.
 */
using UnityEngine;
using AIS;

public class Category : MonoBehaviour {
	public AllRefrence Allref;
	public Camera maincamera;
	public AudioClip BtnSound;
	/// <summary>
	/// Is 0 while this screen is enabled, then 1, 2 or 3 from Action_Easy, Action_Normal or
	/// Action_Hard.
	/// </summary>
	public static int LevelCategory;

	//More Games
	public GameObject morebtn;
	public GameObject morebtn2;

	// Use this for initialization
	void Start () {
	
	}
		
	//More Games
	void Action_More()
	{
		if(HomeScript.SoundCount == true)
		{
			audio.PlayOneShot(BtnSound,1f);
		}
		AISPromotionV2.Instance.MoreAction ();
	}

	void OnEnable(){
		// Update answers Escape only while EscapeNumber stays 3.
		HomeScript.EscapeNumber = 3;
		
		GoogleAnalytics.instance.Add (new GALevel ("Category of Game"));
		morebtn2.renderer.enabled = true;
		morebtn.collider.enabled = true;
		AIS.AISAdManager.LoadGoogleInterstisialDelay();
		
		LevelCategory = 0;
	}

	// Update is called once per frame
	void Update () {
		ButtonXExtension.ProcessInput(this, maincamera);

		if(InputX.GetKeyUp(KeyCode.Escape) && HomeScript.EscapeNumber == 3)
		{
			Action_BackCategory();
		}
	}

	//Easy Button!!!!!!!
	void Action_Easy()
	{
		if(HomeScript.SoundCount == true)
		{
			audio.PlayOneShot(BtnSound,1f);
		}
		Player.NumOfLife = 3;
		LevelCategory = 1;
		// Disabling this script stops its Update from handling input on the next screen.
		this.enabled = false;
		maincamera.transform.position = new Vector3(-90f, 0f, -10f);
		Allref.ScriptOfPlayerSelection.enabled = true;
	}

	//Normal Button!!!!!
	void Action_Normal()
	{
		if(HomeScript.SoundCount == true)
		{
			audio.PlayOneShot(BtnSound,1f);
		}
		Player.NumOfLife = 3;
		LevelCategory = 2;
		this.enabled = false;
		maincamera.transform.position = new Vector3(-90f, 0f, -10f);
		Allref.ScriptOfPlayerSelection.enabled = true;

	}

	//Hard Button!!!!
	void Action_Hard()
	{
		if(HomeScript.SoundCount == true)
		{
			audio.PlayOneShot(BtnSound,1f);
		}
		Player.NumOfLife = 3;
		LevelCategory = 3;
		this.enabled = false;
		maincamera.transform.position = new Vector3(-90f, 0f, -10f);
		Allref.ScriptOfPlayerSelection.enabled = true;
	}

	//Back Button!!!!!
	void Action_BackCategory()
	{
		if(HomeScript.SoundCount == true)
		{
			audio.PlayOneShot(BtnSound,1f);
		}
		this.enabled = false;
		maincamera.transform.position = new Vector3(-30f, 0f, -10f);
		Allref.ScriptOfHome.enabled = true;
	}

	void OnDisable(){
	}
}
