/*
 * Runs the home screen. It loads or creates the saved sound setting, plays looping background
 * music, shows the localized title and promotion alerts, and moves the camera for the Play, Help
 * and Back presses. SoundCount and EscapeNumber are statics shared with the other screens.
 * CheckSound, also called from ButtonController, saves SoundCount through PlayerPrefsX and updates
 * the music and the sound button textures. Enabling this script shows the spinning character and
 * disabling it hides the character again.
 */
using UnityEngine;
using AIS;

public class HomeScript : MonoBehaviour {
	
	public AllRefrence Allref;
	
	public Camera maincamera;
	
	public Roatations ScriptOfRotation;

	public GameObject character;

	public GameObject morebtn, morebtn2;
	

	public GameObject SoundButtonPanel, SoundBtnGO;
	
	public Texture2D[] SoundImg;
	
	/// <summary>
	/// Sound on or off for every screen; each click checks it before playing.
	/// </summary>
	public static bool SoundCount;
	
    public AudioClip BgSound, BtnSound, BlastSound;
	
	/// <summary>
	/// Selects what the back key does. Each screen sets its own value when enabled or when it
	/// changes view.
	/// </summary>
	public static int EscapeNumber;
   

    void Action_More()
    {
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        AISPromotionV2.Instance.MoreAction();
    }

    /// <summary>
    /// 0 until Start runs, then 1.
    /// </summary>
    int started;
    void Awake()
    {
        started = 0;
        if (PlayerPrefs.HasKey("SoundStatus"))
        {
            int status;
            PlayerPrefsX.GetInt("SoundStatus", out status);
			
            if (status == 1)
            {
                SoundCount = true;
                CheckSound();
            }
            else
            {
                SoundCount = false;
                CheckSound();
            }
        }
        else
        {
            // On first launch there is no saved key: 1 (sound on) is stored and CheckSound is
            // skipped, so the button textures keep their scene values.
            PlayerPrefsX.SetInt("SoundStatus", 1);
            PlayerPrefsX.Save();
            SoundCount = true;
        }
		
		 // Without the promotion instance, scene 0 is reloaded and the rest of Awake, including
		 // the music and the language hook, is skipped.
		 if (!AISPromotionV2.Instance)
        {
            Application.LoadLevel(0);
            return;
        }
		if (SoundCount)
        {
            audio.clip = BgSound;
            audio.Play();
            audio.loop = true;
            audio.volume = 1.0f;
        }
		
		// Every language change swaps the title texture.
		AISLocalizationController.Instance.languageChanged += () =>
		{
			ShowTitle();
		};
		
    }
	
	/// <summary>
	/// Saves SoundCount as 1 or 0 and flushes at once. Turning sound off stops the music and sets
	/// the off textures at indexes 0 and 2. Turning it on starts the music only if it is not
	/// already playing, and only in that case sets the on textures at indexes 1 and 3, so SoundImg
	/// needs at least four entries.
	/// </summary>
	public void CheckSound()
	{
		if (SoundCount == false)
		{
		
		PlayerPrefsX.SetInt("SoundStatus", 0 );
			PlayerPrefsX.Save();
			audio.clip = BgSound;
			audio.Stop();
				
			SoundBtnGO.renderer.material.mainTexture = SoundImg[0];
            SoundButtonPanel.renderer.material.mainTexture = SoundImg[2];
			
				AISExtraBtns.isBtnSoundOn = false;
		}
		else
		{
			PlayerPrefsX.SetInt("SoundStatus", 1 );
			PlayerPrefsX.Save();
			
			
			
			audio.clip = BgSound;
		     if (!audio.isPlaying)
            {
                audio.clip = BgSound;
                audio.Play();
                audio.loop = true;
                audio.volume = 1.0f;

                        SoundBtnGO.renderer.material.mainTexture = SoundImg[1];
                        SoundButtonPanel.renderer.material.mainTexture = SoundImg[3];
            }
			AISExtraBtns.isBtnSoundOn = true;
		}
		
	}
	
	
	void Start () 
	{
		// Registers a translated title and message with the native notification bridge.
		AISAndroidNativeBridge.Instance.SetGameNotification (AISLocalizationExtended.TranslateIfAvailable("Crazy Bomb Attack"), AISLocalizationExtended.TranslateIfAvailable("enemies are invading,help me..!!"));
		
        // started becomes 1 only after Start, so OnEnable shows the home alert only on later
        // returns. Start shows it the first time.
        started = 1;
        AISPromotionV2.SetMoreBtn(morebtn);        
        ShowHomeAlert();
        AISExtraBtns.SetBtnAudioClip(BtnSound);

	}
	
	

	
	string selectedLanguage;

    public Texture2D[] TitleArray;
    public GameObject TitleGo;
    /// <summary>
    /// Maps the selected language name to a title texture index from 0 to 9, and any unlisted
    /// language gets the English texture at index 3. Because sharedMaterial is changed, every
    /// renderer using that material shows the new title.
    /// </summary>
    void ShowTitle()
	{
	    selectedLanguage = AISLocalizationController.GetSelectedLanguage.ToString();
	    switch (selectedLanguage)
	    {
			
	    case "Arabic":TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[0];
	        break;

        case "Chinese":  TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[1];
	        break;

        case "Dutch": TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[2];
	        break;
			
		case "English":  TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[3];
	        break;
			
	    case "French": TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[4];
	        break;

        case "German": TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[5];
	        break;


        case "Japanese":TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[6];
	        break;

        case "Korean": TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[7];
	        break;

        case "Russian": TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[8];
	        break;
			
	    case "Spanish": TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[9];
	        break;
			
	    default: TitleGo.renderer.sharedMaterial.mainTexture = TitleArray[3];
	        break;
	    }
	}
	

	/// <summary>
	/// Marks home for the back key, logs the screen to analytics, turns the more button back on and
	/// re-applies the sound state, which restarts the music if sound is on and nothing is playing.
	/// </summary>
	void OnEnable()
	{
		EscapeNumber = 1;
		
        GoogleAnalytics.instance.Add(new GALevel("Home Screen"));
		
        morebtn2.renderer.enabled = true;
        morebtn.collider.enabled = true;
		
		CheckSound();
		character.SetActive(true);

		ScriptOfRotation.enabled = true;
		if (started == 1)
        {
           
            ShowHomeAlert();
        }
		ShowTitle();
	}

    public void ShowHomeAlert()
    {
        AISPromotionV2.Instance.ShowHomeAlert();

    }

	
	void Update () 
	{
          this.ProcessInput(maincamera);

        // EscapeNumber 1 opens the exit dialog and 2 returns from help; other values are handled
        // by the screen that set them.
        if(InputX.GetKeyUp(KeyCode.Escape))
         {
            if (EscapeNumber == 1)
            {
                AISExitPopUp.Instance.ShowExitDialog(true);
            }

            else if (EscapeNumber == 2)
            {
                Action_Back();
            }
        }
	}
	
	/// <summary>
	/// Hands off to the category screen at x -60. Disabling this script runs OnDisable, which hides
	/// the character and stops the rotation.
	/// </summary>
	void Action_Play()
	{
		 if (SoundCount)
        {
            audio.PlayOneShot(BlastSound, 1.0f);
        }
		 enabled = false;
         maincamera.transform.position = new Vector3(-60.0f, 0.0f, -10.0f);
		 Allref.ScriptOfCategory.enabled = true; 
	}
	
	
	/// <summary>
	/// Same toggle as ButtonController.Action_Sound: the click plays only when turning sound on.
	/// </summary>
	void Action_Sound()
		
    {
		if (SoundCount == true)
		{
			SoundCount = false;
		
			CheckSound();
			
		}

         else
		{
			audio.PlayOneShot(BtnSound, 1.0F);
			SoundCount = true; 
				
			CheckSound();
		}   
		
    }
	
	/// <summary>
	/// Help sits above home at y 20. The more button is hidden and its collider disabled so it
	/// cannot be touched there, and EscapeNumber 2 makes Escape call Action_Back.
	/// </summary>
	void Action_Help()
	{
		    EscapeNumber = 2;
       
	     if (SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }

        morebtn2.renderer.enabled = false;
        morebtn.collider.enabled = false;
		 maincamera.transform.position = new Vector3(-30.0f, 20.0f, -10.0f);
		
	}
	
	void Action_Localization()
	{
        if (SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        AISMultiLanguageMenu.Instance.Show();
	}
	
	/// <summary>
	/// Returns from help to x -30, y 0, shows the home alert again and restores the more button.
	/// </summary>
	void Action_Back()
	{
	     EscapeNumber = 1;
       
		
          if (SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
         maincamera.transform.position = new Vector3(-30.0f, 0.0f, -10.0f);

        ShowHomeAlert();     
      
        morebtn2.renderer.enabled = true;
        morebtn.collider.enabled = true;
	}
	
	void OnDisable()
	{
		 character.SetActive(false);
		  ScriptOfRotation.enabled = false;
		
	}
}
