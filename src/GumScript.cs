using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GumScript : MonoBehaviour {

	/// <summary>
	/// When Allref is not assigned in the inspector, it is found by object name on each enable.
	/// </summary>
	public AllRefrence Allref;
	
	/// <summary>
	/// These statics are shared by every gum instance and keep each player's normal speed, one
	/// value per player. Below 0.2 counts as not yet saved.
	/// </summary>
	public static float temp;
	public static float temp2;
	public static float temp3;
	public static float temp4;
	int a;
	int b;
	// Use this for initialization
	void OnEnable () {
		if(Allref==null)
		{
			Allref=GameObject.Find ("Allref").GetComponent<AllRefrence>();
		}
	}

	public void GumPlanted(int i, int j){
		a=i;
		b=j;
		StartCoroutine(hidegum());
	}
	/// <summary>
	/// The gum blinks for 0.8s and then stays hidden.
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
	
	
	
	/// <summary>
	/// The cell is cleared to 7 before the slow-down starts. Restarting by name needs Effect to
	/// have been started by string, which is why the call below uses the string form.
	/// </summary>
	public void GumStick(){
		Allref.ScriptOfRandomLevel.matrix[a,b]=7;
		StopCoroutine("Effect");
		StartCoroutine("Effect");
	}
	IEnumerator Effect(){
		//speed of player will be decreased
		if(a==Allref.ScriptOfPlayer.playerI && b==Allref.ScriptOfPlayer.playerJ && gameObject.tag!="player1_gum")
		{
			// The speed is saved only once. If the player is already slowed to 0.5 by another gum,
			// that 0.5 is not taken as the normal speed to restore.
			if(temp<0.2f)
			{
				temp=Allref.ScriptOfPlayer.speedconstant;
			}
			// The slow-down lasts 10s, and then the saved speed is put back. If no rival stands on
			// the cell, Effect ends at once and the gum stays.
			Allref.ScriptOfPlayer.speedconstant=0.5f;
			yield return new WaitForSeconds(10f);
			Allref.ScriptOfPlayer.speedconstant=temp;
			Destroy(gameObject);
		}
		else if(a==Allref.ScriptOfPlayer2.playerI2 && b==Allref.ScriptOfPlayer2.playerJ2 && gameObject.tag!="player2_gum")
		{
			if(temp2<0.2f)
			{
				temp2=Allref.ScriptOfPlayer2.speedconstant;
			}
			Allref.ScriptOfPlayer2.speedconstant=0.5f;
			yield return new WaitForSeconds(10f);
			Allref.ScriptOfPlayer2.speedconstant=temp2;
			Destroy(gameObject);
		}
		else if(a==Allref.ScriptOfPlayer3.playerI3 && b==Allref.ScriptOfPlayer3.playerJ3 && gameObject.tag!="player3_gum")
		{
			if(temp3<0.2f)
			{
				temp3=Allref.ScriptOfPlayer3.speedconstant;
			}
			Allref.ScriptOfPlayer3.speedconstant=0.5f;
			yield return new WaitForSeconds(10f);
			Allref.ScriptOfPlayer3.speedconstant=temp3;
			Destroy(gameObject);
		}
		else if(a==Allref.ScriptOfPlayer4.playerI4 && b==Allref.ScriptOfPlayer4.playerJ4 && gameObject.tag!="player4_gum")
		{
			if(temp4<0.2f)
			{
				temp4=Allref.ScriptOfPlayer4.speedconstant;
			}
			Allref.ScriptOfPlayer4.speedconstant=0.5f;
			yield return new WaitForSeconds(10f);
			Allref.ScriptOfPlayer4.speedconstant=temp4;
			Destroy(gameObject);
		}
	}
}
