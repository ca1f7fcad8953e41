/*
 * Sends an ice blast up to three cells from a grid cell in one of four directions, reading the
 * level matrix through Allref. FireFire turns the direction into a unit step and starts showblast.
 * showblast walks the cells 0.1 seconds apart and puts an Ice_Child copy on each cell it passes.
 * On a player's cell it also pauses that player through Freez. Each copy removes itself after a
 * second through BlastFire. The whole object destroys itself through deletion, either from Freez
 * after the unpause or from the Invoke in BlastFire.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms.GameCenter;

public class IceScript:MonoBehaviour {
	/// <summary>
	/// Filled in OnEnable by finding the scene object named Allref when it was not set in the
	/// Inspector.
	/// </summary>
	public AllRefrence Allref;
	int row,column,direction;
	public GameObject Ice_Child;
	int cellRow,cellColumn;
	/// <summary>
	/// The blast's current position and its per-step offset, set by FireFire and read by showblast.
	/// </summary>
	float rowPosition, columnPosition, rowStep, columnStep;
	/// <summary>
	/// Set when the blast reaches a cell it cannot pass. Only OnEnable clears it, so a later
	/// FireFire on the same enabled object breaks out on its first step.
	/// </summary>
	bool hardwall;

	void OnEnable(){
		hardwall = false;
		if(Allref==null){   
			Allref=GameObject.Find("Allref").GetComponent<AllRefrence>();
		}
	}


	/// <summary>
	/// dirction 0 adds 1 to the row each step, 1 adds 1 to the column, 2 subtracts 1 from the row,
	/// and 3 subtracts 1 from the column. Any other value starts no blast.
	/// </summary>
	public void FireFire(int i,int j,int dirction)
	{
		row = i;
		column = j;
		direction = dirction;
		switch(direction)
		{
		case 0:
			rowStep=1;
			columnStep=0;
			StartCoroutine(showblast(row,column,rowStep,columnStep));
			break;
		case 1:
			columnStep=1;
			rowStep=0;
			StartCoroutine(showblast(row,column,rowStep,columnStep));
			break;
		case 2:
			rowStep=-1;
			columnStep=0;
			StartCoroutine(showblast(row,column,rowStep,columnStep));
			break;
		case 3:
			rowStep=0;
			columnStep=-1;
			StartCoroutine(showblast(row,column,rowStep,columnStep));
			break;
		}
	}

	void Start () {
	
	}

	/// <summary>
	/// Example: from (5,5) with rowStep 1, the blast tests (6,5), (7,5) and (8,5) at 0.1, 0.2 and
	/// 0.3 seconds.
	/// </summary>
	IEnumerator showblast(int row,int column,float rowStep,float columnStep)
	{
		rowPosition = row;
		columnPosition = column;
		for(int k=1;k<=3;k++)
		{
			yield return new WaitForSeconds(0.1f);
			rowPosition =rowPosition+rowStep;
			columnPosition =columnPosition+columnStep;
			// rowStep and columnStep are always -1, 0 or 1, so the positions stay whole numbers and
			// the cast does not drop anything.
			cellRow = ((int)rowPosition);
			cellColumn = ((int)columnPosition);
			// The grid is 15 by 16, so cellRow is 0 to 14 and cellColumn is 0 to 15. Once the blast
			// leaves the grid or hits a wall, the loop ends and does not test the remaining steps.
			if(cellRow>=0&&cellRow<15&&cellColumn>=0&&cellColumn<16&&!hardwall)
			{
			
					// The values 9, 90, 900 and 9000 pass 1 to 4 to Freez as the player to pause.
					// StopCoroutine with a string stops only coroutines that were started by that
					// name, so Freez is started by name as well. A new hit cancels the running
					// Freez and starts a fresh eight seconds.
					if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==9)
					{
						GameObject sb1 =  (GameObject)Instantiate(Ice_Child,Allref.ScriptOfRandomLevel.matrixposition[cellRow,cellColumn],Quaternion.identity);
						StartCoroutine(BlastFire(sb1));
						Transform gh1 = sb1.transform;
						// Parenting the copy to this object means deletion also removes any ice
						// still shown.
						gh1.parent = gameObject.transform;
						// The name joins the row and column digits; for example, row 3 and column
						// 12 give 312Iceblasts.
						sb1.name = cellRow.ToString()+cellColumn.ToString()+"Iceblasts";
						sb1.SetActive(true);
						StopCoroutine("Freez");
						StartCoroutine("Freez",1);
					}
					else if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==90)
					{
						GameObject sb2 =  (GameObject)Instantiate(Ice_Child,Allref.ScriptOfRandomLevel.matrixposition[cellRow,cellColumn],Quaternion.identity);
						StartCoroutine(BlastFire(sb2));
						Transform gh2 = sb2.transform;
						gh2.parent = gameObject.transform;
						sb2.name = cellRow.ToString()+cellColumn.ToString()+"Iceblasts";
						sb2.SetActive(true);
						StopCoroutine("Freez");
						StartCoroutine("Freez",2);
					}
					else if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==900)
					{
						GameObject sb3 =  (GameObject)Instantiate(Ice_Child,Allref.ScriptOfRandomLevel.matrixposition[cellRow,cellColumn],Quaternion.identity);
						StartCoroutine(BlastFire(sb3));
						Transform gh3 = sb3.transform;
						gh3.parent = gameObject.transform;
						sb3.name = cellRow.ToString()+cellColumn.ToString()+"Iceblasts";
						sb3.SetActive(true);
						StopCoroutine("Freez");
						StartCoroutine("Freez",3);
					}
					else if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==9000)
					{
						GameObject sb4 =  (GameObject)Instantiate(Ice_Child,Allref.ScriptOfRandomLevel.matrixposition[cellRow,cellColumn],Quaternion.identity);
						StartCoroutine(BlastFire(sb4));
						Transform gh4 = sb4.transform;
						gh4.parent = gameObject.transform;
						sb4.name = cellRow.ToString()+cellColumn.ToString()+"Iceblasts";
						sb4.SetActive(true);
						StopCoroutine("Freez");
						StartCoroutine("Freez",4);
					}
					// This second chain runs for every cell, player cells included. The values 7,
					// 30, 34 and 10 to 21 get ice and let the blast continue. Any other value,
					// player codes included, sets hardwall, so the next step leaves the loop.
					if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==7||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==30||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==34)
					{
						GameObject sb5 =  (GameObject)Instantiate(Ice_Child,Allref.ScriptOfRandomLevel.matrixposition[cellRow,cellColumn],Quaternion.identity);
						StartCoroutine(BlastFire(sb5));
						Transform gh5 = sb5.transform;
						gh5.parent = gameObject.transform;
						sb5.name = cellRow.ToString()+cellColumn.ToString()+"Iceblasts";
						sb5.SetActive(true);
					}
					else if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==10||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==11||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==12||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==13||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==14||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==15||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==16||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==17||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==18||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==19||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==20||Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]==21)
					{
						GameObject sb6 =  (GameObject)Instantiate(Ice_Child,Allref.ScriptOfRandomLevel.matrixposition[cellRow,cellColumn],Quaternion.identity);
						StartCoroutine(BlastFire(sb6));
						Transform gh6 = sb6.transform;
						gh6.parent = gameObject.transform;
						sb6.name = cellRow.ToString()+cellColumn.ToString()+"Iceblasts";
						sb6.SetActive(true);
					}
					else
					{
						hardwall=true;
					}
				
			}
			else
			{
				break;
			}
		}
		yield return new WaitForSeconds(3.0f);
	}
	/// <summary>
	/// Waits a second, removes one ice copy, and schedules deletion of the whole object eight
	/// seconds later.
	/// </summary>
	IEnumerator BlastFire(GameObject go)
	{
		yield return new WaitForSeconds(1.0f);
		Destroy(go);
		// Each ice cell schedules deletion, so this object is destroyed about 9.1 seconds after
		// the first ice cell appears, after Freez's eight-second wait has unfrozen the player.
		Invoke("deletion",8f);
	}
	/// <summary>
	/// playerNumber 1 to 4 selects which player to pause. The object deletes itself after the
	/// unpause.
	/// </summary>
	IEnumerator Freez(int playerNumber)
	{
		switch(playerNumber)
		{
		case 1:
			Allref.ScriptOfPlayer.PlayerPause=true;
			break;
		case 2:
			Allref.ScriptOfPlayer2.PlayerPause2=true;
			break;
		case 3:
			Allref.ScriptOfPlayer3.PlayerPause3=true;
			break;
		case 4:
			Allref.ScriptOfPlayer4.PlayerPause4=true;
			break;
			
		}
		// The pause lasts eight seconds unless a later hit restarts Freez, which cancels this run
		// before its unpause.
		yield return new WaitForSeconds(8);
		switch(playerNumber)
		{
		case 1:
			Allref.ScriptOfPlayer.PlayerPause=false;
			break;
		case 2:
			Allref.ScriptOfPlayer2.PlayerPause2=false;
			break;
		case 3:
			Allref.ScriptOfPlayer3.PlayerPause3=false;
			break;
		case 4:
			Allref.ScriptOfPlayer4.PlayerPause4=false;
			break;
			
		}
		deletion();
	}
	/// <summary>
	/// Called from Freez and from the Invoke in BlastFire. Destroying this object also ends its
	/// coroutines and destroys its ice children.
	/// </summary>
	void deletion()
	{
		Destroy(gameObject);
	}
}
