/*
 * Runs the character choice screen. Each of the four buttons calls SelectionProcess to give the
 * chosen character's animator controller and idle sprites to the main player script, then disables
 * this script, moves the camera to the play area at x 0 and enables the random level script. The
 * back button, or Escape while EscapeNumber is 4, returns to the category screen at x -60 instead.
 */
using UnityEngine;
using AIS;
public class PlayerSelection : MonoBehaviour {
	
	public AllRefrence Allref;
	
	public Camera maincamera;
	
	public AudioClip  BtnSound ;

    public RuntimeAnimatorController controller1, controller2, controller3, controller4;
   
    /// <summary>
    /// Idle sprite sets, matched by index to controller1 through controller4. SelectionProcess
    /// always hands out each controller together with the sprite set of the same number.
    /// </summary>
    public Sprite[] idelimg1, idelimg2, idelimg3, idelimg4;

    public GameObject morebtn, morebtn2;
	
	void Start () {
		
	}
	
	
	 void Action_More()
    {
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        AISPromotionV2.Instance.MoreAction();
    }
	
	/// <summary>
	/// Sets EscapeNumber to 4 so that Escape here goes back, logs the screen to analytics and shows
	/// the more button again.
	/// </summary>
	void OnEnable()
	{
		HomeScript.EscapeNumber = 4;
		 		
        GoogleAnalytics.instance.Add(new GALevel("Player Selection Screen"));

        morebtn2.renderer.enabled = true;
        morebtn.collider.enabled = true;
	}
	
	
	void Update()
	{
        this.ProcessInput(maincamera);

        if(InputX.GetKeyUp(KeyCode.Escape))
		{
		    if (HomeScript.EscapeNumber == 4)
            {
                Action_BackPlayerSelection();
            }
		}
	}
	
	/// <summary>
	/// Selection runs before the level script is enabled, so the player scripts already hold the
	/// new character when the level starts.
	/// </summary>
	void Action_Button1()
	{
		SelectionProcess(1);
		
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        enabled = false;
		

        maincamera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		 
		 Allref.ScriptOfRandomLevel.enabled = true; 
	}
	
	/// <summary>
	/// Same as Action_Button1 for character 2.
	/// </summary>
	void Action_Button2()
	{
		SelectionProcess(2);
		
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        enabled = false;
		

        maincamera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		 
		 Allref.ScriptOfRandomLevel.enabled = true; 
	}
	
	/// <summary>
	/// Same as Action_Button1 for character 3.
	/// </summary>
	void Action_Button3()
	{
		SelectionProcess(3);
		
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        enabled = false;
		

        maincamera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		 
		 Allref.ScriptOfRandomLevel.enabled = true; 
	}
	

	/// <summary>
	/// Same as Action_Button1 for character 4.
	/// </summary>
	void Action_Button4()
	{
		SelectionProcess(4);
		
        if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        enabled = false;
		

        maincamera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		 
		 Allref.ScriptOfRandomLevel.enabled = true;
	}
	
	
	/// <summary>
	/// Only the category script is enabled; the player and level scripts are left as they are.
	/// </summary>
	void Action_BackPlayerSelection()
	{
		 if (HomeScript.SoundCount)
        {
            audio.PlayOneShot(BtnSound, 1.0f);
        }
        enabled = false;
		
        

         maincamera.transform.position = new Vector3(-60.0f, 0.0f, -10.0f);
		
		 Allref.ScriptOfCategory.enabled = true;
	}
	
	
	
	 void OnDisable()
	  {
	  }
	
	
	/// <summary>
	/// playerNumber runs from 1 to 4. Character playerNumber swaps with character 1 between the
	/// main player and player playerNumber; the rest stay in their own slots. Any other value
	/// changes nothing.
	/// </summary>
	void SelectionProcess(int playerNumber)
	
	{
		// Example: playerNumber 3 gives the main player controller3 and idelimg3, and gives player
		// 3 controller1 and idelimg1, while players 2 and 4 keep sets 2 and 4. The four checks are
		// separate ifs, but only one can match.
		if(playerNumber==1)
		{
		      Allref.ScriptOfPlayer.animator.runtimeAnimatorController = controller1;
		      Allref.ScriptOfPlayer2.animator.runtimeAnimatorController = controller2;
		      Allref.ScriptOfPlayer3.animator.runtimeAnimatorController = controller3;
              Allref.ScriptOfPlayer4.animator.runtimeAnimatorController = controller4;
              Allref.ScriptOfPlayer.idelimg = idelimg1;
              Allref.ScriptOfPlayer2.idelimg = idelimg2;
              Allref.ScriptOfPlayer3.idelimg = idelimg3;
              Allref.ScriptOfPlayer4.idelimg = idelimg4;
		}
		
		if(playerNumber==2)
		{
		      Allref.ScriptOfPlayer.animator.runtimeAnimatorController = controller2;
		      Allref.ScriptOfPlayer2.animator.runtimeAnimatorController = controller1;
		      Allref.ScriptOfPlayer3.animator.runtimeAnimatorController = controller3;
              Allref.ScriptOfPlayer4.animator.runtimeAnimatorController = controller4;
              Allref.ScriptOfPlayer.idelimg = idelimg2;
              Allref.ScriptOfPlayer2.idelimg = idelimg1;
              Allref.ScriptOfPlayer3.idelimg = idelimg3;
              Allref.ScriptOfPlayer4.idelimg = idelimg4;
		}
		
		if(playerNumber==3)
		{
		      Allref.ScriptOfPlayer.animator.runtimeAnimatorController = controller3;
		      Allref.ScriptOfPlayer2.animator.runtimeAnimatorController = controller2;
		      Allref.ScriptOfPlayer3.animator.runtimeAnimatorController = controller1;
              Allref.ScriptOfPlayer4.animator.runtimeAnimatorController = controller4;
              Allref.ScriptOfPlayer.idelimg = idelimg3;
              Allref.ScriptOfPlayer2.idelimg = idelimg2;
              Allref.ScriptOfPlayer3.idelimg = idelimg1;
              Allref.ScriptOfPlayer4.idelimg = idelimg4;
		}
		
		if(playerNumber==4)
		{
            Allref.ScriptOfPlayer.animator.runtimeAnimatorController = controller4;
		      Allref.ScriptOfPlayer2.animator.runtimeAnimatorController = controller2;
		      Allref.ScriptOfPlayer3.animator.runtimeAnimatorController = controller3;
              Allref.ScriptOfPlayer4.animator.runtimeAnimatorController = controller1;
              Allref.ScriptOfPlayer.idelimg = idelimg4;
              Allref.ScriptOfPlayer2.idelimg = idelimg2;
              Allref.ScriptOfPlayer3.idelimg = idelimg3;
              Allref.ScriptOfPlayer4.idelimg = idelimg1;
			
		}
		
		
	}
	
}
