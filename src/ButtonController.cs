/*
 * Handles the in-game buttons and the back key. Direction and bomb presses set flags on the player
 * script, while the pause, home, replay and share buttons change game state and move the main
 * camera to another screen position. HomeScript.EscapeNumber is a static shared with the other
 * screens, and it decides what Escape does here: 5 pauses or resumes, 6 returns home, and 7 leaves
 * the share view. Player.GameOver and Player.GamePause gate every direction and bomb press, and
 * InputIsActive gates replay. The FB handlers log in first when needed and then post the score
 * with Feed.
 */
using UnityEngine;
using System;
using AIS;

public class ButtonController : MonoBehaviour
{

    /// <summary>
    /// Holder of the other scripts this one enables, disables or writes into: the four player
    /// scripts, the random level script, the home script and the bomb script.
    /// </summary>
    public AllRefrence Allref;

    public Camera maincam;

    /// <summary>
    /// Container whose children Action_Pause walks for BombScript components and Action_Home
    /// destroys.
    /// </summary>
    public GameObject Bombclone;

    public Animator animator;

    public AudioClip BtnSound, BlastSound;

    public GameObject logoutButton;

    public GameObject homebutton, sharebutton, replaybutton;

    public GameObject pausetext;


    void Start()
    {
		
    }
	
    /// <summary>
    /// Gates only Action_ReplayButton2. OnEnable and UnlockInput set it true; waitmethod and
    /// LockInput set it false.
    /// </summary>
    private bool InputIsActive;
    void OnEnable()
    {
        // Makes Escape in Update call Action_Pause. Action_ShareButton and Action_BackFromShare
        // later change it to 7 and 6.
        HomeScript.EscapeNumber = 5;

        InputIsActive = true;
		

        // The pause label starts hidden; Action_Pause shows it while paused.
        pausetext.SetActive(false);
    }

    /// <summary>
    /// Blocks replay for 1.5 seconds. LockInput clears the flag again at 1 second, so a call to
    /// UnlockInput that was already pending cannot reopen input early.
    /// </summary>
    public void waitmethod()
    {
        InputIsActive = false;
        Invoke("LockInput", 1f);
        Invoke("UnlockInput", 1.5f);
    }

    void LockInput()
    {
        InputIsActive = false;
    }

    void UnlockInput()
    {
        InputIsActive = true;
    }


void Update()
 {
     // Touch handling runs every frame, before the back-key check.
     this.ProcessInput( maincam);

    // Escape acts on key release. Any EscapeNumber other than 5, 6 or 7 does nothing in this
    // script.
    if(InputX.GetKeyUp(KeyCode.Escape))
     {
            if (HomeScript.EscapeNumber == 5)
            {
                Action_Pause();
            }
            else if (HomeScript.EscapeNumber == 6)
            {
                Action_HomeButton();
            }
            else if (HomeScript.EscapeNumber == 7)
            {
                Action_BackFromShare();
            }
        }
 }

    /// <summary>
    /// Only forwards to the player script. Unlike the direction buttons, it plays no sound and sets
    /// no animation.
    /// </summary>
    void Action_BombBtn_TouchDown()
    {
        if (Player.GameOver == false && Player.GamePause == false)
        {
            Allref.ScriptOfPlayer.BombButtonCall();

            

        }

    }

    /// <summary>
    /// Sets the player's move flag and an animator Direction value. Across the four direction
    /// handlers, right is 1, left 3, down 0 and up 2.
    /// </summary>
    void Action_RightBtn_TouchDown()
    {
        if (Player.GameOver == false && Player.GamePause == false)
        {
            Allref.ScriptOfPlayer.moveright = true;
            
            if (HomeScript.SoundCount)
            {
                audio.PlayOneShot(BtnSound, 1.0f);
            }
            animator.SetInteger("Direction", 1);
            animator.enabled = true;
        }
    }


    void Action_LeftBtn_TouchDown()
    {
        if (Player.GameOver == false && Player.GamePause == false)
        {
            Allref.ScriptOfPlayer.moveleft = true;
            
            if (HomeScript.SoundCount)
            {
                audio.PlayOneShot(BtnSound, 1.0f);
            }

            animator.SetInteger("Direction", 3);
            animator.enabled = true;
        }
    }
    void Action_DownBtn_TouchDown()
    {
        if (Player.GameOver == false && Player.GamePause == false)
        {
            Allref.ScriptOfPlayer.movedown = true;
            

            if (HomeScript.SoundCount)
            {
                audio.PlayOneShot(BtnSound, 1.0f);
            }

            animator.SetInteger("Direction", 0);
            animator.enabled = true;
        }
    }
    void Action_UpBtn_TouchDown()
    {
        if (Player.GameOver == false && Player.GamePause == false)
        {
            Allref.ScriptOfPlayer.moveup = true;
            
            if (HomeScript.SoundCount)
            {
                audio.PlayOneShot(BtnSound, 1.0f);
            }
           
            animator.SetInteger("Direction", 2);
            animator.enabled = true;
        }

    }

 

    /// <summary>
    /// Leaves for home without destroying bombs or disabling the player scripts, unlike
    /// Action_Home. It resets the carried score, disables this script, moves the camera to the home
    /// screen at x -30 and then enables the home script, whose OnEnable sets EscapeNumber to 1.
    /// </summary>
    void Action_HomeButton()
    {
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        Allref.ScriptOfPlayer.OldTotal_Score = 0;

        enabled = false;
        maincam.transform.position = new Vector3(-30.0f, 0.0f, -10.0f);
        Allref.ScriptOfHome.enabled = true;
    }

    

   
    /// <summary>
    /// Plays the click, then defers to Action_ReplayButton2, which does nothing while InputIsActive
    /// is false.
    /// </summary>
    void Action_ReplayButton()
    {
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        Action_ReplayButton2();
    }

    void Action_ReplayButton2()
    {
        // During a waitmethod window a press is ignored entirely, with no sound.
        if (InputIsActive == true)
        {
            if (HomeScript.SoundCount)
            {
                audio.PlayOneShot(BtnSound, 1.0f);
            }
            // Hands control back to the level script, moves the camera to the play area at x 0 and
            // sets EscapeNumber back to 5 so that Escape pauses again.
            Allref.ScriptOfRandomLevel.enabled = true;
            maincam.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
            HomeScript.EscapeNumber = 5;
                       
        }
    }

    /// <summary>
    /// Runs the replay, then hides the ad dialog and its object and calls HideRectAds(true). InputX
    /// is re-enabled last, so touch input resumes only after that cleanup.
    /// </summary>
    public void Okk2()
    {
        Action_ReplayButton2();

        AISAdsScreen.Instance.ShowDialog(false);
        AISAdsScreen.Instance.gameObject.SetActive(false);

        AISAndroidNativeBridge.Instance.HideRectAds(true);

        InputX.enabled = true;
    }

    /// <summary>
    /// Same cleanup as Okk2, but with no replay and no ShowDialog(false) call; only the dialog
    /// object is deactivated.
    /// </summary>
    public void Can2()
    {
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }

        AISAdsScreen.Instance.gameObject.SetActive(false);

        AISAndroidNativeBridge.Instance.HideRectAds(true);

        InputX.enabled = true;
    }

    

    void Action_Pause()
    {
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        // Pausing stops the Blast coroutine on every bomb that has not begun its effect yet, and
        // resuming restarts it on those same bombs. Mines, gum, rockets, grenades, fire and ice
        // share the container and have no BombScript, so they are passed over.
        if (Player.GamePause)
        {
            // Resume path: the player's timer flag, the static pause flag, the button texture and
            // the label are all flipped back.
            Allref.ScriptOfPlayer.started_the_timer = true;

            Player.GamePause = false;
            Allref.ScriptOfPlayer.PauseButton.renderer.material.mainTexture = Resources.Load("UI/pause") as Texture2D;
            pausetext.SetActive(false);

            int count = Bombclone.transform.childCount;
            for (int i = (count - 1); i >= 0; i--)
            {

                BombScript scriptvalue = Bombclone.transform.GetChild(i).gameObject.GetComponent<BombScript>();
                if (scriptvalue != null && scriptvalue.Effectbool == false)
                {
                    // Restarts Blast by name with 2 as its argument. StopCoroutine with a string,
                    // used below, only stops coroutines started by name like this one.
                    scriptvalue.StartCoroutine("Blast",2);
                }

            }
        }
        else
        {
            // Pause path: clears the player's timer flag and swaps the button texture, loaded from
            // Resources, to the play icon.
            Allref.ScriptOfPlayer.started_the_timer = false;

            Player.GamePause = true;
            Allref.ScriptOfPlayer.PauseButton.renderer.material.mainTexture = Resources.Load("UI/play") as Texture2D;
            pausetext.SetActive(true);

            int count = Bombclone.transform.childCount;
            for (int i = (count - 1); i >= 0; i--)
            {

                BombScript scriptvalue = Bombclone.transform.GetChild(i).gameObject.GetComponent<BombScript>();
                if (scriptvalue != null && scriptvalue.Effectbool == false)
                {
                    scriptvalue.StopCoroutine("Blast");
                }
            }
        }
    }

    /// <summary>
    /// Full exit from a round. It destroys every child of the bomb container and resets the carried
    /// score. It disables all four player scripts and the level script, and sets homeclicked on the
    /// bomb script before stopping that script's coroutines.
    /// </summary>
    void Action_Home()
    {
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        int count = Bombclone.transform.childCount;
        // Destroy takes effect at the end of the frame, so childCount and the child indices stay
        // fixed during this loop.
        for (int i = (count - 1); i >= 0; i--)
        {


            Destroy(Bombclone.transform.GetChild(i).gameObject);
        }

        Allref.ScriptOfPlayer.OldTotal_Score = 0;

        Allref.ScriptOfPlayer.enabled = false;
        Allref.ScriptOfPlayer2.enabled = false;
        Allref.ScriptOfPlayer3.enabled = false;
        Allref.ScriptOfPlayer4.enabled = false;
        Allref.scriptOfbomb.homeclicked = true;
        Allref.scriptOfbomb.StopAllCoroutines();
        Allref.ScriptOfRandomLevel.enabled = false;


        maincam.transform.position = new Vector3(-30.0f, 0.0f, -10.0f);
        enabled = false;
        Allref.ScriptOfHome.enabled = true;
    }

    /// <summary>
    /// Toggles the shared SoundCount. The click plays only when turning sound on. In both cases the
    /// home script's CheckSound saves the setting and starts or stops the music.
    /// </summary>
    void Action_Sound()
    {
        if (HomeScript.SoundCount == true)
        {
            HomeScript.SoundCount = false;

            Allref.ScriptOfHome.CheckSound();
        }
        else
        {
            audio.PlayOneShot(BtnSound, 1.0f);
            HomeScript.SoundCount = true;

            Allref.ScriptOfHome.CheckSound();
        }
    }

    void Action_ShareButton()
    {
		// Value 7 makes Escape call Action_BackFromShare.
		HomeScript.EscapeNumber = 7;
		
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
		
		AISFBShare.Instance.Init(this);
		
        // The share screen sits at x -120.
        maincam.transform.position = new Vector3(-120.0f, 0.0f, -10.0f);
    }

    void Action_MultipleShare()
    {
        // The shared text is built in this order: translated title, newline, translated score
        // label followed directly by Player.scoretoshare, translated tagline, newline, and the
        // store link.
        string link = link_share();

        if (HomeScript.SoundCount)
        {
            // The share press uses the blast sound at 0.3 volume instead of the button click.
            audio.PlayOneShot(BlastSound, 0.3f);
        }
        AISAndroidNativeBridge.Instance.ShareIntentImage(AISLocalizationExtended.TranslateIfAvailable("Crazy Bomb Attack") + "\n" + AISLocalizationExtended.TranslateIfAvailable("my score:") + Player.scoretoshare + AISLocalizationExtended.TranslateIfAvailable("follow me for the adventurous crazy bomb attack.")+"\n"+link);

    }

    /// <summary>
    /// Logs out and hides the logout button. loginCallback, OnInitComplete and posted show the
    /// button again whenever FB.IsLoggedIn is true.
    /// </summary>
    void Action_Logout()
    {
         
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        FB.Logout();
        logoutButton.SetActive(false);
    }


    /// <summary>
    /// Moves to x 30 and sets EscapeNumber to 6, so the next Escape runs Action_HomeButton.
    /// </summary>
    void Action_BackFromShare()
    {
		HomeScript.EscapeNumber = 6;
		
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        maincam.transform.position = new Vector3(30.0f, 0.0f, -10.0f);
    }


    /// <summary>
    /// Fixed store-page link used by both share paths.
    /// </summary>
    string link_share()
    {
        return "https://play.google.com/store/apps/details?id=com.bralator.android.CrazyBombAttack";
    }

	
    /// <summary>
    /// When already logged in, this posts the feed at once. Otherwise it requests publish_actions,
    /// and loginCallback posts once the login result arrives. The final print runs on both paths,
    /// before any login completes.
    /// </summary>
    void Action_FbBtn()
    {
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BlastSound, 1.0f);
        }
		
       if(FB.IsLoggedIn)
        {
	     
		Debug.Log("jk_if");
		
        string url = link_share();

        // Feed gets the link, the translated title, the score caption and the tagline, with the
        // remaining fields empty. posted receives the result.
        FB.Feed(
        "",
        url,
        AISLocalizationExtended.TranslateIfAvailable("Crazy Bomb Attack"),
        AISLocalizationExtended.TranslateIfAvailable("my score:") + Player.scoretoshare,
        AISLocalizationExtended.TranslateIfAvailable("lets blast the enemies to space.join me in this addictive game."),
        "",
        "",
        "",
        "",
        "",
        null,
        posted);
        }
		else
		 {
		 Debug.Log("jk_else");	
		FB.Login("publish_actions", loginCallback);
         }
		print("Before feed:"+FB.IsLoggedIn);
    }
	
	
	
	/// <summary>
	/// Sets the logout button to match the new login state and logs the text and error. It then
	/// makes the same Feed call as Action_FbBtn if login succeeded; otherwise the HUD's processing
	/// state ends with a translated failure message.
	/// </summary>
	void loginCallback(FBResult result)
    {
        logoutButton.SetActive(FB.IsLoggedIn);
        if (result.Text!=null)
            Debug.Log("******** text callback event=" + result.Text);

        if (result.Error != null)
            Debug.Log("******** error callback event=" + result.Error);
		
		  if(FB.IsLoggedIn)
        {
		string url = link_share();

        FB.Feed(
        "",
        url,
        AISLocalizationExtended.TranslateIfAvailable("Crazy Bomb Attack"),
        AISLocalizationExtended.TranslateIfAvailable("my score:") + Player.scoretoshare,
        AISLocalizationExtended.TranslateIfAvailable("lets blast the enemies to space.join me in this addictive game."),
        "",
        "",
        "",
        "",
        "",
        null,
        posted);
        }
		else
		{
          AISHud.Instance.HideProcessingWithError(AISLocalizationExtended.TranslateIfAvailable("Failed"));			
		}
    }
	
	
    /// <summary>
    /// Keeps the logout button in step with the FB login state.
    /// </summary>
    void OnInitComplete()
    {
        logoutButton.SetActive(FB.IsLoggedIn);
    }
	
    /// <summary>
    /// Text and Error are handled independently; when both are set, the Error branch runs last and
    /// shows Failed. A text containing id counts as success. Otherwise, a text containing the
    /// translated word for Cancelled counts as a cancel, and anything else is a failure.
    /// </summary>
    void posted(FBResult result)
    {
        if (result.Text!=null)
            Debug.Log("******** hny text callback event=" + result.Text);

        if (result.Error != null)
            Debug.Log("********  hny error callback event=" + result.Error);

        if (result.Text != null)
        {
            print("Text:" + result.Text);

            if (result.Text.Contains("id"))
            {
                AISHud.Instance.HideProcessingWithSuccess(AISLocalizationExtended.TranslateIfAvailable("Done"));
                logoutButton.SetActive(FB.IsLoggedIn);
            }
            else if (result.Text.ToLower().Contains(AISLocalizationExtended.TranslateIfAvailable("Cancelled").ToLower()))
            {
                AISHud.Instance.HideProcessingWithError(AISLocalizationExtended.TranslateIfAvailable("Cancelled"));
                logoutButton.SetActive(FB.IsLoggedIn);
            }
            else
            {
                AISHud.Instance.HideProcessingWithError(AISLocalizationExtended.TranslateIfAvailable("Failed"));
                logoutButton.SetActive(FB.IsLoggedIn);
            }
        }

        if (result.Error != null)
        {
            print("Error:" + result.Error);
            AISHud.Instance.HideProcessingWithError(AISLocalizationExtended.TranslateIfAvailable("Failed"));
        }

    }


}
