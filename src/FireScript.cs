/*
 * Spreads a fire blast up to three cells along one grid direction, one cell every 0.1 seconds,
 * over the shared level matrix reached through Allref. FireFire picks the unit step and starts
 * showblast, which reads each cell's code. Player codes call that player's PlayerHit, some codes
 * deactivate the cell object, some stop the blast, and most others are marked 41 to 44 by owner.
 * Marked cells go into blastmatriX and blastmatriY, and each spawned fire child runs BlastFire,
 * which flashes textures and then sets every recorded cell back to 7.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FireScript : MonoBehaviour {

	/// <summary>
	/// Found in OnEnable from the scene object named "Allref" when not already assigned; all matrix
	/// and player access goes through it.
	/// </summary>
	public AllRefrence Allref;
	int row;
	int column;
	int direction;
	int owner;
	/// <summary>
	/// Prefab cloned once for each cell that shows fire; the clones are parented under this object.
	/// </summary>
	public GameObject Fire_Child;
	int cellRow;
	int cellColumn;
	/// <summary>
	/// Float position of the blast front; it starts at the fired cell and moves by rowStep and
	/// columnStep on each step.
	/// </summary>
	float rowPosition;
	float columnPosition;
	float rowStep;
	float columnStep;
	/// <summary>
	/// Set when a step lands on code 1, 4, 6 or 8; the loop then breaks on its next step.
	/// </summary>
	bool hardwall;
	/// <summary>
	/// Row indices of cells this blast overwrote, matched to blastmatriY by index, so both lists
	/// are always appended together.
	/// </summary>
	public List<int> blastmatriX;
	public List<int> blastmatriY;
	/// <summary>
	/// Counts record operations; reset to zero in OnEnable.
	/// </summary>
	int blastint;
	// Use this for initialization
	void OnEnable () {
		// Cleared on each enable so a blast begins without a wall.
		blastint=0;
		hardwall=false;
		if(Allref==null)
		{
			Allref=GameObject.Find ("Allref").GetComponent<AllRefrence>();
		}
	}
	
	/// <summary>
	/// Direction 0..3 sets the unit step (rowStep, columnStep) on the grid. Any other value starts no
	/// blast, so this object is never destroyed.
	/// </summary>
	public void FireFire(int i,int j,int dirction,int playernumber){
		row=i;
		column=j;
		direction=dirction;
		owner=playernumber;
		switch(direction)
		{	case 0: 
				rowStep=1f;
				columnStep=0;
				StartCoroutine(showblast(row,column,rowStep,columnStep));
				break;
			case 1:
				columnStep=1;
				rowStep=0f;
				StartCoroutine(showblast(row,column,rowStep,columnStep));
				break;
			case 2:
				rowStep=-1f;
				columnStep=0f;
				StartCoroutine(showblast(row,column,rowStep,columnStep));
				break;
			case 3:
				rowStep=0f;	
				columnStep=-1f;
				StartCoroutine(showblast(row,column,rowStep,columnStep));
				break;
		}
	}

	void Start(){
	}
	/// <summary>
	/// The parameters shadow the fields of the same names, so the loop uses the values FireFire
	/// passed.
	/// </summary>
	IEnumerator showblast(int row, int column,float rowStep,float columnStep){
		rowPosition=row;
		columnPosition=column;
		// Covers at most the three cells after the start; the start cell itself is never checked.
		// Example: fired at (5,5) in direction 1, it visits (5,6), (5,7) and (5,8).
		for(int k = 1; k<= 3; k++)
		{
			// The wait comes before each step, so cells are reached at about 0.1, 0.2 and 0.3
			// seconds.
			yield return new WaitForSeconds(0.1f);
			rowPosition = rowPosition + rowStep;
			columnPosition = columnPosition + columnStep;
			// Steps are whole numbers, so the cast gives the exact cell; a row of -1 fails the
			// bound check below.
			cellRow=(int)rowPosition;
			cellColumn=(int)columnPosition;
			// The bounds are 0..14 for cellRow and 0..15 for cellColumn. Once hardwall is set it stays
			// set until OnEnable runs again, so every later step breaks out of the loop.
			if(cellRow>-1 && cellRow<15 && cellColumn>-1 && cellColumn<16 && !hardwall)
			{
				
				// The checks for 9000, 900, 9 and 90 are separate ifs rather than an else chain,
				// and each one overwrites the cell with 41..44, so a cell can match at most one of
				// them.
				if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 9000)
				{
					// Recording the cell lets BlastFire reset it to 7 later; an owner outside 1..4
					// leaves the code unchanged.
					Allref.ScriptOfPlayer4.PlayerHit(owner);
					blastint++;
					blastmatriX.Add(cellRow);
					blastmatriY.Add(cellColumn);
					if(owner==1)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=41;}
					else if(owner==2)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=42;}
					else if(owner==3)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=43;}
					else if(owner==4)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=44;}
				}
				if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 900)
				{
					
					Allref.ScriptOfPlayer3.PlayerHit(owner);
					blastint++;
					blastmatriX.Add(cellRow);
					blastmatriY.Add(cellColumn);
					if(owner==1)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=41;}
					else if(owner==2)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=42;}
					else if(owner==3)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=43;}
					else if(owner==4)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=44;}
				}
				if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 9)
				{
					
					Allref.ScriptOfPlayer.PlayerHit(owner);
					blastint++;
					blastmatriX.Add(cellRow);
					blastmatriY.Add(cellColumn);
					if(owner==1)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=41;}
					else if(owner==2)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=42;}
					else if(owner==3)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=43;}
					else if(owner==4)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=44;}
				}
				if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 90)
				{
					Allref.ScriptOfPlayer2.PlayerHit(owner);
					blastint++;
					blastmatriX.Add(cellRow);
					blastmatriY.Add(cellColumn);
					if(owner==1)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=41;}
					else if(owner==2)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=42;}
					else if(owner==3)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=43;}
					else if(owner==4)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=44;}
				}
				// After a player cell has been rewritten to 41..44, none of the codes in this
				// chain match, so it reaches the final else, which records the cell again and
				// spawns fire there.
				if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 2 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 3 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 5 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 30 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 34){
					Allref.ScriptOfRandomLevel.matrixGO[cellRow,cellColumn].SetActive(false);
					// When owner is 1..4 the 7 is replaced at once by the owner mark; unlike a
					// wall, this cell does not stop the blast.
					Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=7;
					blastint++;
					blastmatriX.Add(cellRow);
					blastmatriY.Add(cellColumn);
					if(owner==1)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=41;}
					else if(owner==2)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=42;}
					else if(owner==3)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=43;}
					else if(owner==4)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=44;}
					// Fire appears at the cell's world position from matrixposition and is
					// parented here, so destroying this object removes it too.
					GameObject sb1 = Instantiate(Fire_Child,Allref.ScriptOfRandomLevel.matrixposition[cellRow,cellColumn],Quaternion.identity) as GameObject;
					StartCoroutine(BlastFire(sb1));
					Transform gg = sb1.transform;
					gg.parent = transform;
					// The name joins the row and column digits; for example, cell (3,12) gives
					// "312fireblasts".
					sb1.name = cellRow.ToString()+cellColumn.ToString()+"fireblasts";
					sb1.SetActive(true);
				}
				else if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 1 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 4 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 6|| Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 8){
					// No fire is spawned on the wall cell.
					hardwall=true;
				}
				
				else if(Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 10 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 11 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 12 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 13 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 14 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 15 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 16 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 17 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 18 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 19 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 20 || Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn] == 21){
					// Fire shows on codes 10..21, but the cell is neither recorded nor rewritten,
					// so BlastFire leaves its code as it was.
					GameObject sb2 = Instantiate(Fire_Child,Allref.ScriptOfRandomLevel.matrixposition[cellRow,cellColumn],Quaternion.identity) as GameObject;
					StartCoroutine(BlastFire(sb2));
					Transform gh = sb2.transform;
					gh.parent = transform;
					sb2.name = cellRow.ToString()+cellColumn.ToString()+"fireblasts";
					sb2.SetActive(true);
				}
				else
				{
					// Any other in-bounds code, including a cell already at 7, is claimed for the
					// owner and shows fire.
					blastint++;
					blastmatriX.Add(cellRow);
					blastmatriY.Add(cellColumn);
					if(owner==1)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=41;}
					else if(owner==2)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=42;}
					else if(owner==3)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=43;}
					else if(owner==4)
					{Allref.ScriptOfRandomLevel.matrix[cellRow,cellColumn]=44;}
					GameObject sb2 = Instantiate(Fire_Child,Allref.ScriptOfRandomLevel.matrixposition[cellRow,cellColumn],Quaternion.identity) as GameObject;
					StartCoroutine(BlastFire(sb2));
					Transform gj = sb2.transform;
					gj.parent = transform;
					sb2.name = cellRow.ToString()+cellColumn.ToString()+"fireblasts";
					sb2.SetActive(true);
				}
			}
			else{
				break;
			}
		}
		// Reached after three steps or a break. BlastFire takes about 1.1 seconds, so the last
		// one, started near 0.3 seconds, ends well before this object and its children are
		// destroyed at about 3.3 seconds.
		yield return new WaitForSeconds(3f);
		Destroy(gameObject);
	}

	IEnumerator BlastFire(GameObject go){
		// Alternates two textures every 0.1 seconds, eleven frames in all, ending on the first.
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		// Resets every cell recorded so far, not only this child's cell. A child from the first
		// step finishes at about 1.2 seconds, after all three steps are recorded, so it restores
		// them all.
		for(int m=0;m<blastmatriX.Count;m++)
		{
			Allref.ScriptOfRandomLevel.matrix[blastmatriX[m],blastmatriY[m]]=7;
		}
		Destroy(go);
	}
}
