/*
 * Throws a grenade two cells from a thrower across RandomLevel's grid, spinning it every frame,
 * and 0.3 s later blasts the landing cell and its four neighbours. A player's cell (9, 90, 900 or
 * 9000) reports a hit to that player with the owner; cones, houses, bricks and codes 30 and 34
 * have their object hidden; codes 1, 4, 6 and 8 are skipped; codes 10-21 only show a sprite;
 * anything else is marked. Marked cells take 41-44 by owner and are recorded in blastmatriX and
 * blastmatriY. One second after the blast the grenade destroys itself and resets those cells to 7.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AIS;

public class grenaderotate : MonoBehaviour
{

	public AllRefrence Allref;
	public Vector3 target;
	public AISAnimationCurve ac;
	/// <summary>
	/// owner is expected to be 1-4 and picks the mark 41-44 written into blasted cells.
	/// </summary>
	int row, column, direction, owner;
	public GameObject blast, grenadeob;
	int cellRow, cellColumn;
	/// <summary>
	/// Row indices go in blastmatriX and column indices in blastmatriY, one entry per marked cell,
	/// in matching order.
	/// </summary>
	public List<int> blastmatriX ,blastmatriY;
	/// <summary>
	/// Counts the cells marked by the blast.
	/// </summary>
	int blastint;

		
	void OnEnable ()
	{
		blastint = 0;
		if (Allref == null) {
						// Looks up the object named "Allref" only when no reference was assigned
						// beforehand.
						Allref = GameObject.Find ("Allref").GetComponent<AllRefrence> ();
				}
	}

	/// <summary>
	/// Direction 0 adds 2 to the row, 1 adds 2 to the column, 2 subtracts 2 from the row and 3
	/// subtracts 2 from the column; the target must lie inside the 15×16 grid or the index throws.
	/// Any other direction value does nothing.
	/// </summary>
	public void GrenadeFire (int i, int j, int dirction, int playernum)
	{
		row = i;
		column = j;
		direction = dirction;
		owner = playernum;
		switch (direction) {
		
				
		case 0:		//up

				Animation2D.DoAnimate (transform, Allref.ScriptOfRandomLevel.matrixposition [row + 2, column], Animation2D.AnimationMode.MoveToRelative, false, 0.0f, ac, 0.1f, new Vector3 (1, 1, 1)); 
				// row and column now hold the landing cell, so the blast centres there and not on the
				// thrower.
				row = row + 2;
				
				StartCoroutine (showblast (row, column));
				break;
				
		
		case 1:		//right

				// As in every case, the move and the blast coroutine start together, and the
				// blast's 0.3 s wait sets how long after the throw it goes off.
				Animation2D.DoAnimate (transform, Allref.ScriptOfRandomLevel.matrixposition [row, column + 2], Animation2D.AnimationMode.MoveToRelative, false, 0.0f, ac, 0.1f, new Vector3 (1, 1, 1));
				column = column + 2;
				
				StartCoroutine (showblast (row, column));
						break;
						
				
		case 2:		//bottom

				Animation2D.DoAnimate (transform, Allref.ScriptOfRandomLevel.matrixposition [row - 2, column], Animation2D.AnimationMode.MoveToRelative, false, 0.0f, ac, 0.1f, new Vector3 (1, 1, 1));
				row = row - 2;
				
				StartCoroutine (showblast (row, column));
						break;
						
				
		case 3:		//left

				Animation2D.DoAnimate (transform, Allref.ScriptOfRandomLevel.matrixposition [row, column - 2], Animation2D.AnimationMode.MoveToRelative, false, 0.0f, ac, 0.1f, new Vector3 (1, 1, 1));
				column = column - 2;
				
				StartCoroutine (showblast (row, column));
				break;
		
		
		}
	}
	void Update ()
	{
		// Adds 10 degrees per frame, so the spin speed follows the frame rate.
		transform.eulerAngles = new Vector3 (0, 0, transform.eulerAngles.z + 10);
	}
	
	/// <summary>
	/// Traces the blast cells; for a landing cell of (6,4), k 0-4 visits (7,4), (6,5), (5,4), (6,3)
	/// and then (6,4).
	/// </summary>
	IEnumerator showblast (int row, int column)
	{
		yield return new WaitForSeconds (0.3f);
		
		for (int k = 0; k < 5; k++) {
			switch (k) {
			case 0://up
				
				cellRow = row + 1;
				cellColumn = column;
				break;
				
							
			case 1://right	
				cellRow = row;
				cellColumn = column + 1;
				break;
			
			case 2://bottom
				
				cellRow = row - 1;
				cellColumn = column;
				break;
				
							
			case 3://left	
				cellRow = row;
				cellColumn = column - 1;
				break;
				
			
			case 4:
				cellRow = row;
				cellColumn = column;
				break;
				
			}
			// Only rows 0-13 and columns 0-14 pass, so row 14 and column 15 are never touched.
			if (cellRow >= 0 && cellRow < 14 && cellColumn >= 0 && cellColumn < 15) {
					if (Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 9) {

							// Each of the four player codes goes to its own player script;
							// PlayerHit is always called on that script with the grenade's owner.
							Allref.ScriptOfPlayer.PlayerHit (owner);
							blastint += 1;
							blastmatriX.Add (cellRow);
							blastmatriY.Add (cellColumn);
							switch (owner) {
							case 1:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 41;
									break;
							case 2:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 42;
									break;
							case 3:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 43;
									break;
							case 4:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 44;
									break;
							}
						}
						if (Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 90) {
							Allref.ScriptOfPlayer2.PlayerHit (owner);
							blastint += 1;
							blastmatriX.Add (cellRow);
							blastmatriY.Add (cellColumn);
							switch (owner) {
							case 1:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 41;
									break;
							case 2:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 42;
									break;
							case 3:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 43;
									break;
							case 4:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 44;
									break;
							}
						}
						if (Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 900) {
							Allref.ScriptOfPlayer3.PlayerHit (owner);
							blastint += 1;
							blastmatriX.Add (cellRow);
							blastmatriY.Add (cellColumn);
							switch (owner) {
							case 1:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 41;
									break;
							case 2:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 42;
									break;
							case 3:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 43;
									break;
							case 4:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 44;
									break;
							}
						}
						if (Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 9000) {
							Allref.ScriptOfPlayer4.PlayerHit (owner);
							blastint += 1;
							blastmatriX.Add (cellRow);
							blastmatriY.Add (cellColumn);
							switch (owner) {
							case 1:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 41;
									break;
							case 2:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 42;
									break;
							case 3:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 43;
									break;
							case 4:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 44;
									break;
							}
						}
						// A player's cell, now marked 41-44, falls through to the last else below
						// and gets a blast sprite like any burnt cell.
						if (Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 2 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 3 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 5 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 30 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 34) {

							// The object is hidden rather than destroyed; the 7 written next is
							// what remains only if owner is outside 1-4, since the switch
							// overwrites it.
							Allref.ScriptOfRandomLevel.matrixGO [cellRow, cellColumn].SetActive (false);
							Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 7;

							blastint += 1;
							blastmatriX.Add (cellRow);
							blastmatriY.Add (cellColumn);
							switch (owner) {
							case 1:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 41;
									break;
							case 2:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 42;
									break;
							case 3:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 43;
									break;
							case 4:
									Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 44;
									break;
							}

							GameObject sb1 = Instantiate (blast, Allref.ScriptOfRandomLevel.matrixposition [cellRow, cellColumn], Quaternion.identity)as GameObject;
							StartCoroutine (BlastRocket (sb1)); 
							
							sb1.name = cellRow.ToString () + cellColumn.ToString () + "blasts";
							sb1.SetActive (true);
						} else {
							if (Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 1 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 4 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 6 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 8) {
								// Solid codes such as 1 (border), 4 (wall) and 6 (stone) are left
								// as they are and get no sprite; continue moves on to the next k.
								continue;
							} else {
								// Codes 10-21 get a sprite but are neither marked nor recorded, so
								// they keep their code.
								if (Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 10 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 11 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 12 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 13 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 14 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 15 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 16 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 17 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 18 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 19 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 20 || Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] == 21) {
									GameObject sb = Instantiate (blast, Allref.ScriptOfRandomLevel.matrixposition [cellRow, cellColumn], Quaternion.identity)as GameObject;
									StartCoroutine (BlastRocket (sb)); 
									
									sb.name = cellRow.ToString () + cellColumn.ToString () + "blasts";
									sb.SetActive (true);	
								} else {
									// Any other code, such as an open 7 or an earlier 41-44 mark,
									// is marked by owner and recorded.
									blastint += 1;
									blastmatriX.Add (cellRow);
									blastmatriY.Add (cellColumn);
							
									switch (owner) {
									case 1:
											Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 41;
											break;
									case 2:
											Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 42;
											break;
									case 3:
											Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 43;
											break;
									case 4:
											Allref.ScriptOfRandomLevel.matrix [cellRow, cellColumn] = 44;
											break;
									}
									GameObject sb = Instantiate (blast, Allref.ScriptOfRandomLevel.matrixposition [cellRow, cellColumn], Quaternion.identity)as GameObject;
									StartCoroutine (BlastRocket (sb)); 
							
									sb.name = cellRow.ToString () + cellColumn.ToString () + "blasts";
									sb.SetActive (true);
								}
						}
					}
				
			}
		}
		// Marks stay for one second; Destroy waits until the end of the frame, so the loop below
		// still runs.
		yield return new WaitForSeconds (1);
		//destroy
		Destroy (gameObject);
		//repairing
		for (int t = 0; t < blastmatriX.Count; t++) {
			// Every recorded cell goes back to 7 whatever it held before the blast, player cells
			// included.
			Allref.ScriptOfRandomLevel.matrix [blastmatriX [t], blastmatriY [t]] = 7;
		}
	}
	
	/// <summary>
	/// Hides the grenade's sprite, then plays five frames from Resources at 0.1 s each, holding the
	/// last for 0.3 s. That is 0.7 s in all, ending 1.0 s after the blast started, before the
	/// grenade, which runs this coroutine, is destroyed at 1.3 s.
	/// </summary>
	IEnumerator BlastRocket (GameObject go)
	{
		grenadeob.renderer.enabled = false;
		go.transform.localScale = new Vector3 (0.8f, 0.8f, 1);
		go.renderer.material.mainTexture = Resources.Load ("Power/Use/Bomb blast Images/1")as Texture2D;
		yield return new WaitForSeconds (0.1f);
		go.renderer.material.mainTexture = Resources.Load ("Power/Use/Bomb blast Images/2")as Texture2D;
		yield return new WaitForSeconds (0.1f);
		go.renderer.material.mainTexture = Resources.Load ("Power/Use/Bomb blast Images/3")as Texture2D;
		yield return new WaitForSeconds (0.1f);
		go.renderer.material.mainTexture = Resources.Load ("Power/Use/Bomb blast Images/4")as Texture2D;
		yield return new WaitForSeconds (0.1f);
		go.renderer.material.mainTexture = Resources.Load ("Power/Use/Bomb blast Images/5")as Texture2D;
		yield return new WaitForSeconds (0.3f);
		Destroy (go);
	}
}
