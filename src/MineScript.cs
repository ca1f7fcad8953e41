/*
 * A mine on one grid cell that, when set off, hits a player standing on it and plays a blast
 * animation on that cell. BombPlanted stores the cell and owner and blinks the mine until it is
 * hidden. Blast clears the cell to 7 and starts Effect, which hits at most one player, plays the
 * sound, animates the level's cell object, then deactivates it and destroys the mine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MineScript : MonoBehaviour {
	public AllRefrence Allref;
	int row;
	int column;
	/// <summary>
	/// Player number passed on to PlayerHit.
	/// </summary>
	int owner;
	public AudioClip BombBlastSound;
	void OnEnable () {
		if(Allref==null)
		{
			Allref=GameObject.Find ("Allref").GetComponent<AllRefrence>();
		}
	}

	public void BombPlanted(int i, int j,int playernum){
		row=i;
		column=j;
		owner=playernum;
		StartCoroutine(hidemine());
	}
	/// <summary>
	/// Ends disabled after about 0.8 seconds, leaving the mine hidden until Effect shows it again.
	/// </summary>
	IEnumerator hidemine(){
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
	
	public void Blast(){
		Allref.ScriptOfRandomLevel.matrix[row,column]=7;
		// Receives row and column as x and y, so both pairs name the same cell.
		StartCoroutine(Effect(row,column));
	}
	IEnumerator Effect(int x,int y ){
		// Only the first matching player is hit. ScriptOfPlayer is hit without a PlayerHitBool
		// check, while players 2 to 4 are hit only while their PlayerHitBool is false.
		if(row==Allref.ScriptOfPlayer.playerI && column==Allref.ScriptOfPlayer.playerJ)
		{
			Allref.ScriptOfPlayer.PlayerHit(owner);
		}
		else if(row==Allref.ScriptOfPlayer2.playerI2 && column==Allref.ScriptOfPlayer2.playerJ2)
		{
			if(!Allref.ScriptOfPlayer2.PlayerHitBool)
			{
				Allref.ScriptOfPlayer2.PlayerHit(owner);
			}
		}
		else if(row==Allref.ScriptOfPlayer3.playerI3 && column==Allref.ScriptOfPlayer3.playerJ3)
		{
			if(!Allref.ScriptOfPlayer3.PlayerHitBool)
			{
				Allref.ScriptOfPlayer3.PlayerHit(owner);
			}
		}
		else if(row==Allref.ScriptOfPlayer4.playerI4 && column==Allref.ScriptOfPlayer4.playerJ4)
		{
			if(!Allref.ScriptOfPlayer4.PlayerHitBool)
			{
				Allref.ScriptOfPlayer4.PlayerHit(owner);
			}
		}
		if(HomeScript.SoundCount)
		{
			audio.PlayOneShot(BombBlastSound,1f);
		}
		gameObject.renderer.enabled=true;
		// The four frames go on the level's object for this cell, not on the mine, 0.1 seconds
		// apart.
		Allref.ScriptOfRandomLevel.matrixGO[x,y].renderer.material.mainTexture=Resources.Load("Power/Use/Bomb blast Images/1")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		Allref.ScriptOfRandomLevel.matrixGO[x,y].renderer.material.mainTexture=Resources.Load("Power/Use/Bomb blast Images/2")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		Allref.ScriptOfRandomLevel.matrixGO[x,y].renderer.material.mainTexture=Resources.Load("Power/Use/Bomb blast Images/3")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		Allref.ScriptOfRandomLevel.matrixGO[x,y].renderer.material.mainTexture=Resources.Load("Power/Use/Bomb blast Images/4")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		// Deactivating the cell object ends the animation; the mine itself is then destroyed.
		Allref.ScriptOfRandomLevel.matrixGO[row,column].SetActive(false); 
		Destroy(gameObject);
	}
}
