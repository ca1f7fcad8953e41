/*
 * Gum on one grid cell that slows the player who steps on it. GumPlanted stores the cell and
 * blinks the gum until it is hidden. GumStick clears the cell to 7 and restarts Effect, which
 * slows the first player found on that cell unless the gum's tag marks it as that player's own.
 * The static SavedSpeed fields are shared by every gum instance and hold each player's normal
 * speed while that player is slowed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GumScript : MonoBehaviour {

	public AllRefrence Allref;
	
	/// <summary>
	/// A value below 0.2, such as the initial 0, means no speed is saved yet.
	/// </summary>
	public static float SavedSpeed;
	public static float SavedSpeed2;
	public static float SavedSpeed3;
	public static float SavedSpeed4;
	int row;
	int column;
	// Use this for initialization
	void OnEnable () {
		if(Allref==null)
		{
			Allref=GameObject.Find ("Allref").GetComponent<AllRefrence>();
		}
	}

	public void GumPlanted(int i, int j){
		row=i;
		column=j;
		StartCoroutine(hidegum());
	}
	/// <summary>
	/// Nine toggles about 0.1 seconds apart, ending with the renderer disabled, so the planted gum
	/// ends up hidden.
	/// </summary>
	IEnumerator hidegum(){
		gameObject.renderer.enabled=false;
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled=true;
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled=false;
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled=true;
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled=false;
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled=true;
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled=false;
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled=true;
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled=false;
	}
	
	
	
	public void GumStick(){
		Allref.ScriptOfRandomLevel.matrix[row,column]=7;
		// Stopping by name works because Effect is started by name on the next line.
		StopCoroutine("Effect");
		StartCoroutine("Effect");
	}
	IEnumerator Effect(){
		//speed of player will be decreased
		if(row==Allref.ScriptOfPlayer.playerI && column==Allref.ScriptOfPlayer.playerJ && gameObject.tag!="player1_gum")
		{
			// Saving only below 0.2 keeps the normal speed across overlapping gums. Example: speed
			// 2 is saved; a second gum sees 0.5, but SavedSpeed is already 2, so 2 is restored.
			if(SavedSpeed<0.2f)
			{
				SavedSpeed=Allref.ScriptOfPlayer.speedconstant;
			}
			Allref.ScriptOfPlayer.speedconstant=0.5f;
			// Speed stays at 0.5 for 10 seconds, then the saved speed is restored and the gum is
			// destroyed.
			yield return new WaitForSeconds(10f);
			Allref.ScriptOfPlayer.speedconstant=SavedSpeed;
			Destroy(gameObject);
		}
		else if(row==Allref.ScriptOfPlayer2.playerI2 && column==Allref.ScriptOfPlayer2.playerJ2 && gameObject.tag!="player2_gum")
		{
			if(SavedSpeed2<0.2f)
			{
				SavedSpeed2=Allref.ScriptOfPlayer2.speedconstant;
			}
			Allref.ScriptOfPlayer2.speedconstant=0.5f;
			yield return new WaitForSeconds(10f);
			Allref.ScriptOfPlayer2.speedconstant=SavedSpeed2;
			Destroy(gameObject);
		}
		else if(row==Allref.ScriptOfPlayer3.playerI3 && column==Allref.ScriptOfPlayer3.playerJ3 && gameObject.tag!="player3_gum")
		{
			if(SavedSpeed3<0.2f)
			{
				SavedSpeed3=Allref.ScriptOfPlayer3.speedconstant;
			}
			Allref.ScriptOfPlayer3.speedconstant=0.5f;
			yield return new WaitForSeconds(10f);
			Allref.ScriptOfPlayer3.speedconstant=SavedSpeed3;
			Destroy(gameObject);
		}
		else if(row==Allref.ScriptOfPlayer4.playerI4 && column==Allref.ScriptOfPlayer4.playerJ4 && gameObject.tag!="player4_gum")
		{
			if(SavedSpeed4<0.2f)
			{
				SavedSpeed4=Allref.ScriptOfPlayer4.speedconstant;
			}
			Allref.ScriptOfPlayer4.speedconstant=0.5f;
			yield return new WaitForSeconds(10f);
			Allref.ScriptOfPlayer4.speedconstant=SavedSpeed4;
			Destroy(gameObject);
		}
	}
}
