/*
 * Runs one bomb on a grid. After a delay it spreads a blast in four directions, cell by cell, up
 * to its power, reading and rewriting the shared level matrix and hitting players whose grid cell
 * it reaches. CheckBombPowers must run before the blast: it reads the power from the owner's
 * player script by tag and spawns four arm segments per step into bombchildarray. Blast then
 * reveals those segments through checkneighbour in the same down, left, right, up order. Cells the
 * blast crosses are stamped and listed; after one second they are set to 7, saved power-up values
 * are written back, the bomb destroys itself and its owner gets a bomb back. A bomb in the path is
 * made to blast at once, so explosions chain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using AIS;
using SampleClassLibrary;
public class BombScript : MonoBehaviour {

	public AllRefrence Allref;
	public AISAnimationCurve ac;
	public GameObject bom;
	public GameObject center;
	public GameObject leftPrefeb,rightPrefeb,upPrefeb,downPrefeb;
	public Transform leftPrefebT,rightPrefebT,upPrefebT,downPrefebT;

	/// <summary>
	/// Slot 0 holds the bomb, slot 1 the center, then four arm segments per power step, so 2 + 4 ×
	/// power must stay within 122; power 30 fills it exactly.
	/// </summary>
	public GameObject[] bombchildarray = new GameObject[122];
	
	/// <summary>
	/// Per-direction stop flags. Once checkneighbour returns true for a direction, that arm is not
	/// extended further.
	/// </summary>
	private bool left = false;
	private bool right = false;
	private bool up = false;
	private bool down = false;
	private bool leftC = false;
	private bool rightC = false;
	private bool upC = false;
	private bool downC = false;
	private int row;
	private int column;
	private int owner;
	private int v;
	public int power;
	public bool homeclicked;

	/// <summary>
	/// Cells listed here are reset to 7 when the blast ends.
	/// </summary>
	public List<int> blastmatriX = new System.Collections.Generic.List<int>();
	public List<int> blastmatriY = new System.Collections.Generic.List<int>();
	/// <summary>
	/// These three lists stay parallel: the cell's x, its y and its value before stamping.
	/// powerspacematrixassign writes each value back after the reset.
	/// </summary>
	public List<int>blastintinpowerX =new List<int>();
	public List<int>blastintinpowerY =new List<int>();
	public List<int>blastintinpowerValue =new List<int>();
	private int blastint = 0;
	public int blastintinpower =0 ;
	
	public AudioClip BombBlastSound;

	int childIndex = 0;
	public bool Effectbool = false;

	void OnEnable()
	{
		// Starts at 2 because slots 0 and 1 are the bomb and center, so the first down segment
		// from CheckBombPowers is slot 2.
		childIndex = 2;
		blastint = 0;
		blastintinpower = 0;
		AIS.Animation2D.CacheAnimation2D(100);
		left = false;
		right = false;
		up = false;
		down = false;
		leftC = false;
		rightC = false;
		upC = false;
		downC = false;
		homeclicked = false;
		Effectbool = false;
		if(Allref == null)
		{
			Allref = GameObject.Find ("Allref").GetComponent<AllRefrence>();	
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// Stopping coroutines here also cancels a pending Blast, so its reset, self-destroy and
		// bomb count return do not run.
		if (Player.GameOver || homeclicked) 
		{
			StopAllCoroutines ();
		}
	}
	
	public void BombPlanted(int XposOfBomb,int YposOfBomb,int PlayerNo)
	{
		row = XposOfBomb;
		column = YposOfBomb;
		owner = PlayerNo;

		// Started by name so another bomb's checkneighbour can stop and restart it by the same
		// name.
		StartCoroutine ("Blast", 2);
	}
	
	public void CheckBombPowers()
	{
		// The object's tag picks whose Bombpower sets the arm length; with any other tag, power
		// keeps its previous value.
		switch(gameObject.tag)
		{
		case "player1_bomb":
			power = Allref.ScriptOfPlayer.Bombpower;
			break;
			
		case "player2_bomb":
			power = Allref.ScriptOfPlayer2.Bombpower;
			break;
			
		case "player3_bomb":
			power = Allref.ScriptOfPlayer3.Bombpower;
			break;
			
		case "player4_bomb":
			power = Allref.ScriptOfPlayer4.Bombpower;
			break;
		}

		bombchildarray[0] = bom;
		bombchildarray[1] = center;

		float zPos = 0;
		float zy = 0.0001f;
		int numberbg = 2;
		
		// For power 2, slots 2–5 get down, left, right and up at offset 0, then slots 6–9 at
		// offset 0.6. The z values are lowered by 0.0001 and then 0.0002.
		for(int i = 0;i < power; i++)
		{
			//down//
			GameObject downCloner = Instantiate(downPrefeb,new Vector3(downPrefebT.position.x,downPrefebT.position.y-zPos,downPrefebT.position.z - zy),Quaternion.identity)as GameObject;
			bombchildarray[numberbg] = downCloner;
			Transform s = downCloner.transform;
            // The down and up segments copy rotation and scale from their templates; left and
            // right keep identity rotation and their prefab scale.
            s.localEulerAngles = downPrefebT.localEulerAngles;
			s.localScale = downPrefebT.localScale;
			// Parenting to the bomb means Destroy(gameObject) at the end of Blast removes every
			// segment with it.
			s.parent = transform;
			numberbg++;
			//left//
			GameObject leftCloner = Instantiate(leftPrefeb,new Vector3(leftPrefebT.position.x - zPos,leftPrefebT.position.y,leftPrefebT.position.z - zy),Quaternion.identity)as GameObject;
			bombchildarray[numberbg] = leftCloner;
			Transform s1 = leftCloner.transform;
			s1.parent = transform;
			numberbg++;
			//right//
			GameObject rightCloner = Instantiate(rightPrefeb,new Vector3(rightPrefebT.position.x + zPos,rightPrefebT.position.y,rightPrefebT.position.z - zy),Quaternion.identity)as GameObject;
			bombchildarray[numberbg] = rightCloner;
			Transform s2 = rightCloner.transform;
			s2.parent = transform;
			numberbg++;
			//up//
			GameObject upCloner = Instantiate(upPrefeb,new Vector3(upPrefebT.position.x,upPrefebT.position.y+zPos,upPrefebT.position.z- zy),Quaternion.identity)as GameObject;
			bombchildarray[numberbg] = upCloner;
			Transform s3 = upCloner.transform; 
			s3.localEulerAngles = upPrefebT.localEulerAngles;
			s3.localScale = downPrefebT.localScale;
			s3.parent = transform;
			numberbg++;
			
			// Each later step sits 0.6 units further out, which lines up with one grid cell per
			// value of v in Blast.
			zPos = zPos + 0.6f;
			zy = zy + 0.0001f;
	
		}
	}

	/// <summary>
	/// Reveals one arm segment and applies the blast to cell (x, y). It returns true when this
	/// direction should stop, at a block or any unlisted value. Callers pass their flag only while
	/// it is false, so an out-of-range cell returns false and leaves the segment hidden.
	/// </summary>
	bool checkneighbour(int childno,int x,int y,bool hardwall)
	{
		bool powercell = false;
		// The matrix is indexed with x from 0 to 14 and y from 0 to 15; anything outside is
		// ignored.
		if(x<=14 && x >= 0 && y<=15 && y>=0)
		{
			// Cells the blast passes through: 7, the stamps 41–44, the player values, 10–21, 30
			// and 34. Each shows its segment and keeps the arm going.
			if(Allref.ScriptOfRandomLevel.matrix[x,y]==7 || Allref.ScriptOfRandomLevel.matrix[x,y]==41 || Allref.ScriptOfRandomLevel.matrix[x,y] == 42 || Allref.ScriptOfRandomLevel.matrix[x,y] == 43 || Allref.ScriptOfRandomLevel.matrix[x,y] == 44 || Allref.ScriptOfRandomLevel.matrix[x,y] == 9000 || Allref.ScriptOfRandomLevel.matrix[x,y] == 900 || Allref.ScriptOfRandomLevel.matrix[x,y] == 90 ||Allref.ScriptOfRandomLevel.matrix[x,y] == 9 || Allref.ScriptOfRandomLevel.matrix[x,y] == 10 || Allref.ScriptOfRandomLevel.matrix[x,y] == 11
			    || Allref.ScriptOfRandomLevel.matrix[x,y]==12 || Allref.ScriptOfRandomLevel.matrix[x,y]==13 || Allref.ScriptOfRandomLevel.matrix[x,y]==14 || Allref.ScriptOfRandomLevel.matrix[x,y]==15 || Allref.ScriptOfRandomLevel.matrix[x,y]==16 || Allref.ScriptOfRandomLevel.matrix[x,y]==17 || Allref.ScriptOfRandomLevel.matrix[x,y]==18|| Allref.ScriptOfRandomLevel.matrix[x,y]==19 || Allref.ScriptOfRandomLevel.matrix[x,y]==20 || Allref.ScriptOfRandomLevel.matrix[x,y]==21 || Allref.ScriptOfRandomLevel.matrix[x,y]==30 || Allref.ScriptOfRandomLevel.matrix[x,y]==34)
			{
				bombchildarray[childno].SetActive(true);
				hardwall = false;

				// Values 10–21 are the power-up numbers that roll 1 below can place. The original
				// value is saved so it survives the reset to 7.
				if(Allref.ScriptOfRandomLevel.matrix[x,y]==10 || Allref.ScriptOfRandomLevel.matrix[x,y]==11
				   || Allref.ScriptOfRandomLevel.matrix[x,y]==12 || Allref.ScriptOfRandomLevel.matrix[x,y]==13 || Allref.ScriptOfRandomLevel.matrix[x,y]==14 || Allref.ScriptOfRandomLevel.matrix[x,y]==15 || Allref.ScriptOfRandomLevel.matrix[x,y]==16 || Allref.ScriptOfRandomLevel.matrix[x,y]==17 || Allref.ScriptOfRandomLevel.matrix[x,y]==18|| Allref.ScriptOfRandomLevel.matrix[x,y]==19 || Allref.ScriptOfRandomLevel.matrix[x,y]==20 || Allref.ScriptOfRandomLevel.matrix[x,y]==21)
				{

					blastintinpower ++;
					blastintinpowerX.Add(x);
					blastintinpowerY.Add(y);
					blastintinpowerValue.Add(Allref.ScriptOfRandomLevel.matrix[x,y]);
					AssignValue(x,y);
					powercell = true;
					// A player standing on a power-up cell is hit here and the cell takes that
					// player's value in place of the stamp. Player one is checked first, then two
					// to four.
					if(x == Allref.ScriptOfPlayer.playerI && y == Allref.ScriptOfPlayer.playerJ)
					{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 9;
						Allref.ScriptOfPlayer.PlayerHit(owner);
					}
					else if(x == Allref.ScriptOfPlayer2.playerI2 && y == Allref.ScriptOfPlayer2.playerJ2 && gameObject.tag != "player2_bomb")
					{
						// When PlayerHitBool is already set, the player is not hit again and the
						// cell becomes 7.
						if(!Allref.ScriptOfPlayer2.PlayerHitBool)
						{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 90;
						Allref.ScriptOfPlayer2.PlayerHit(owner);
						}
						else
						{
							Allref.ScriptOfRandomLevel.matrix[x,y] = 7;
						}
					}
					else if(x == Allref.ScriptOfPlayer3.playerI3 && y == Allref.ScriptOfPlayer3.playerJ3 && gameObject.tag != "player3_bomb")
					{
						if(!Allref.ScriptOfPlayer3.PlayerHitBool)
						{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 900;
						Allref.ScriptOfPlayer3.PlayerHit(owner);
						}
						else
						{
							Allref.ScriptOfRandomLevel.matrix[x,y] = 7;
						}
					}
					else if(x == Allref.ScriptOfPlayer4.playerI4 && y == Allref.ScriptOfPlayer4.playerJ4 && gameObject.tag != "player4_bomb")
					{
						if(!Allref.ScriptOfPlayer4.PlayerHitBool)
						{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 9000;
						Allref.ScriptOfPlayer4.PlayerHit(owner);
						}
						else
						{
							Allref.ScriptOfRandomLevel.matrix[x,y] = 7;
						}
					}	
				}

				switch(Allref.ScriptOfRandomLevel.matrix[x,y])
				{
				// 30 and 34 are cleared to 7, stamped and listed; their scene object is destroyed,
				// and for 30 it is hidden first.
				case 30:
					if(Allref.ScriptOfPlayer.playerI == x && Allref.ScriptOfPlayer.playerJ == y)
					{
						Allref.ScriptOfPlayer.PlayerHit(owner);
					}
					Allref.ScriptOfRandomLevel.matrix[x,y]=7;
					Allref.ScriptOfRandomLevel.matrixGO[x,y].SetActive(false);
					AssignValue(x,y);
					blastint++;
					blastmatriX.Add(x);
					blastmatriY.Add(y);
					Destroy(Allref.ScriptOfRandomLevel.matrixGO[x,y]);
					break;
					
				case 34:
					if(Allref.ScriptOfPlayer.playerI == x && Allref.ScriptOfPlayer.playerJ == y)
					{
						Allref.ScriptOfPlayer.PlayerHit(owner);
					}
					Allref.ScriptOfRandomLevel.matrix[x,y]=7;
					Destroy(Allref.ScriptOfRandomLevel.matrixGO[x,y]);
					AssignValue(x,y);
					blastint++;
					blastmatriX.Add(x);
					blastmatriY.Add(y);
					break;
				}

				// This runs after the cell may already have been marked 41 to 44 by AssignValue,
				// so these hit checks only fire when the earlier branches left a player or empty
				// value in place. A player on a power-up cell was already hit above, so a shield
				// left there is not taken a second time.
				if(Allref.ScriptOfRandomLevel.matrix[x,y] == 9 && !powercell)
				{
					Allref.ScriptOfPlayer.PlayerHit(owner);
				}
				else if(Allref.ScriptOfRandomLevel.matrix[x,y] == 90 && gameObject.tag != "player2_bomb" && !powercell)
				{
					if(!Allref.ScriptOfPlayer2.PlayerHitBool)
					{
					Allref.ScriptOfPlayer2.PlayerHit(owner);
					}
					else
					{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 7;
					}
				}
				else if(Allref.ScriptOfRandomLevel.matrix[x,y] == 900  && gameObject.tag != "player3_bomb" && !powercell)
				{
					if(!Allref.ScriptOfPlayer3.PlayerHitBool)
					{
					Allref.ScriptOfPlayer3.PlayerHit(owner);
					}
					else
					{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 7;
					}					
				}
				else if(Allref.ScriptOfRandomLevel.matrix[x,y] == 9000  && gameObject.tag != "player4_bomb" && !powercell)
				{
					if(!Allref.ScriptOfPlayer4.PlayerHitBool)
					{
					Allref.ScriptOfPlayer4.PlayerHit(owner);
					}
					else
					{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 7;
					}
				}
				else if(Allref.ScriptOfRandomLevel.matrix[x,y] == 7)
				{
					blastint++;
					blastmatriX.Add(x);
					blastmatriY.Add(y);
					AssignValue(x,y);
				}
			}

			else if(Allref.ScriptOfRandomLevel.matrix[x,y]== 2 || Allref.ScriptOfRandomLevel.matrix[x,y]== 3 || Allref.ScriptOfRandomLevel.matrix[x,y]== 5)
			{
				if(owner == 1)
				{
					Allref.ScriptOfPlayer.LevelDistruction_Score = Allref.ScriptOfPlayer.LevelDistruction_Score + 15; 
					Allref.ScriptOfPlayer.ScoreCalculator() ;
				}
				bombchildarray[childno].SetActive(true);
				int roll; 
				int numpower = 0;
				// The integer Range excludes its maximum, so roll is 0 to 3, each with a chance of
				// one in four.
				roll=UnityEngine.Random.Range(0,4);
				switch(roll)
				{
				case 0:
					Allref.ScriptOfRandomLevel.matrix[x,y]=7;
					blastint++;
				blastmatriX.Add(x);
				blastmatriY.Add(y);
					AssignValue(x,y);
					StartCoroutine(Effect(x,y,0,numpower));
					hardwall = true;
					break;
					
				case 1:
					// Gives a value from 10 to 21. The cell is not added to blastmatriX, so the
					// reset to 7 leaves this value in place.
					numpower = UnityEngine.Random.Range(10,22);
					Allref.ScriptOfRandomLevel.matrix[x,y]= numpower;
					StartCoroutine(Effect(x,y,1,numpower));
					hardwall = true;
					break;	
					
				case 2:
					Allref.ScriptOfRandomLevel.matrix[x,y]=7;
					blastint++;
					blastmatriX.Add(x);
					blastmatriY.Add(y);
					AssignValue(x,y);
					StartCoroutine(Effect(x,y,2,numpower));
					hardwall = true;
					break;
				
				case 3:
					Allref.ScriptOfRandomLevel.matrix[x,y]=7;
					blastint++;
					blastmatriX.Add(x);
					blastmatriY.Add(y);
					AssignValue(x,y);
					StartCoroutine(Effect(x,y,3,numpower));
					hardwall = true;
					break;
				}
			}
			
			else if(Allref.ScriptOfRandomLevel.matrix[x,y]== 8)
			{
				bombchildarray[childno].SetActive(true);

				if(x == Allref.ScriptOfPlayer.playerI && y == Allref.ScriptOfPlayer.playerJ)
				{
					Allref.ScriptOfRandomLevel.matrix[x,y] = 9;
					Allref.ScriptOfPlayer.PlayerHit(owner);
				}
				else if(x == Allref.ScriptOfPlayer2.playerI2 && y == Allref.ScriptOfPlayer2.playerJ2 && gameObject.tag != "player2_bomb")
				{
					if(!Allref.ScriptOfPlayer2.PlayerHitBool)
					{
					Allref.ScriptOfRandomLevel.matrix[x,y] = 90;
					Allref.ScriptOfPlayer2.PlayerHit(owner);
					}
					else
					{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 7;
					}
				}
				else if(x == Allref.ScriptOfPlayer3.playerI3 && y == Allref.ScriptOfPlayer3.playerJ3 && gameObject.tag != "player3_bomb")
				{
					if(!Allref.ScriptOfPlayer3.PlayerHitBool)
					{
					Allref.ScriptOfRandomLevel.matrix[x,y] = 900;
					Allref.ScriptOfPlayer3.PlayerHit(owner);
					}
					else
					{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 7;
					}					
				}
				else if(x == Allref.ScriptOfPlayer4.playerI4 && y == Allref.ScriptOfPlayer4.playerJ4 && gameObject.tag != "player4_bomb")
				{
					if(!Allref.ScriptOfPlayer4.PlayerHitBool)
					{
					Allref.ScriptOfRandomLevel.matrix[x,y] = 9000;
					Allref.ScriptOfPlayer4.PlayerHit(owner);
					}
					else
					{
						Allref.ScriptOfRandomLevel.matrix[x,y] = 7;
					}			
				}

				// The bomb's scene object is taken from matrixGO. Restarting its Blast with delay
				// 0 cancels its pending timed blast, so it explodes once, now. Returning false
				// lets this arm continue past it.
				BombScript script = Allref.ScriptOfRandomLevel.matrixGO[x,y].gameObject.GetComponent<BombScript>();
				script.StopCoroutine("Blast");
				script.StartCoroutine("Blast", 0);
				hardwall = false;
			}
			
			else
			{
				// Any value not handled above stops the arm without showing its segment.
				hardwall = true;			
			}
		}
		return hardwall;
	}

	/// <summary>
	/// Stamps the cell with 40 plus the owner number (41 to 44). Any other value of owner leaves
	/// the cell unchanged.
	/// </summary>
	void AssignValue(int x,int y)
	{
		switch(owner)
		{
		case 1:
			Allref.ScriptOfRandomLevel.matrix[x,y]=41;
			break;

		case 2:
			Allref.ScriptOfRandomLevel.matrix[x,y]=42;
			break;

		case 3:
			Allref.ScriptOfRandomLevel.matrix[x,y]=43;
			break;

		case 4:
			Allref.ScriptOfRandomLevel.matrix[x,y]=44;
			break;
		}
	}


	/// <summary>
	/// Plays four frames 0.1 s apart, then waits 0.1 s more. If roll is 1 the block becomes the
	/// power-up texture "Power/&lt;powerUp&gt;" and bobs. Otherwise it is hidden.
	/// </summary>
	public IEnumerator Effect(int x ,int y,int roll,int powerUp)
	{
        // Each frame loads a texture by path from Resources onto the block's material.
        Allref.ScriptOfRandomLevel.matrixGO[x, y].renderer.material.mainTexture = Resources.Load("Power/Use/Bomb blast Images/1")as Texture2D;
		yield return new WaitForSeconds(0.1f);
        Allref.ScriptOfRandomLevel.matrixGO[x, y].renderer.material.mainTexture = Resources.Load("Power/Use/Bomb blast Images/2")as Texture2D;
		yield return new WaitForSeconds(0.1f);	
        Allref.ScriptOfRandomLevel.matrixGO[x, y].renderer.material.mainTexture = Resources.Load("Power/Use/Bomb blast Images/3")as Texture2D;
		yield return new WaitForSeconds(0.1f);	
        Allref.ScriptOfRandomLevel.matrixGO[x, y].renderer.material.mainTexture = Resources.Load("Power/Use/Bomb blast Images/4")as Texture2D;
		yield return new WaitForSeconds(0.1f);	
		// Total run time is 0.5 s, well inside the one-second wait in Blast before the matrix
		// reset.
		yield return new WaitForSeconds(0.1f);
		if(roll == 1)
		{
			// The matrix cell already holds powerUp, set by checkneighbour, so the texture shown
			// matches the value players will find there.
			Allref.ScriptOfRandomLevel.matrixGO[x, y].renderer.material.mainTexture = Resources.Load("Power/" + powerUp)as Texture2D ;
			Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[x,y].transform, new Vector3(Allref.ScriptOfRandomLevel.matrixGO[x,y].transform.localPosition.x, Allref.ScriptOfRandomLevel.matrixGO[x,y].transform.localPosition.y+0.2f, Allref.ScriptOfRandomLevel.matrixGO[x,y].transform.localPosition.z - 0.1f), Animation2D.AnimationMode.GoUpDown, true, 0.00f, ac, 1.0f, new Vector3(1f, 1f, 1f));
		}
		else
		{
			// Rolls 0, 2 and 3 all end here with the block hidden; the cell was already set to 7
			// and stamped.
			Allref.ScriptOfRandomLevel.matrixGO[x, y].SetActive(false);

		}
	}


	/// <summary>
	/// Waits ti seconds, 2 when planted or 0 when set off by a chain. It then extends all four
	/// arms, handles the bomb's own cell, and after one more second resets the matrix and destroys
	/// the bomb.
	/// </summary>
	IEnumerator Blast(float ti)
	{
		yield return new WaitForSeconds(ti);
		Effectbool = true;
		// A power-up value under the bomb is saved and stamped here. The later check on this cell
		// then sees the stamp, so the cell also lands in the reset list, and the saved value is
		// restored after that reset.
		if(Allref.ScriptOfRandomLevel.matrix[row,column]==10 || Allref.ScriptOfRandomLevel.matrix[row,column]==11
		   || Allref.ScriptOfRandomLevel.matrix[row,column]==12 || Allref.ScriptOfRandomLevel.matrix[row,column]==13 || Allref.ScriptOfRandomLevel.matrix[row,column]==14 ||  Allref.ScriptOfRandomLevel.matrix[row,column]==15 || Allref.ScriptOfRandomLevel.matrix[row,column]==16 || Allref.ScriptOfRandomLevel.matrix[row,column]==17 || Allref.ScriptOfRandomLevel.matrix[row,column]==18|| Allref.ScriptOfRandomLevel.matrix[row,column]==19 || Allref.ScriptOfRandomLevel.matrix[row,column]==20 || Allref.ScriptOfRandomLevel.matrix[row,column]==21)
		{
			blastintinpower ++;
			blastintinpowerX.Add(row);
			blastintinpowerY.Add(column);
			blastintinpowerValue.Add(Allref.ScriptOfRandomLevel.matrix[row,column]);
			AssignValue(row,column);

		}

		if(HomeScript.SoundCount)
		{
			audio.PlayOneShot(BombBlastSound,1f);
		}

		// v is a field, reused by the reset and restore loops below.
		for(v=1;v<=power;v++)
		{
			if(!down)
			{
				// Down is row + v and up is row − v; left and right change the column.
				down = checkneighbour(childIndex,row+v,column,down);
			}
			// childIndex advances even for a stopped direction, so slot numbers stay matched to
			// the order CheckBombPowers created them in.
			childIndex++;

			
			if(!left)
			{
				left = checkneighbour(childIndex,row,column-v,left);	
			}
			childIndex++;
			
			
			if(!right)
			{
				right = checkneighbour(childIndex,row,column+v,right);
			}
			childIndex++;

			if(!up)
			{
				up = checkneighbour(childIndex,row-v,column,up);
			}
			childIndex++;
		}

		// Only the first matching player, in order one to four, is handled; unlike the arms, this
		// also hits the bomb's owner.
		if((row == Allref.ScriptOfPlayer.playerI && column == Allref.ScriptOfPlayer.playerJ) || (row == Allref.ScriptOfPlayer2.playerI2 && column == Allref.ScriptOfPlayer2.playerJ2) || (row == Allref.ScriptOfPlayer3.playerI3 && column == Allref.ScriptOfPlayer3.playerJ3) || (row == Allref.ScriptOfPlayer4.playerI4 && column == Allref.ScriptOfPlayer4.playerJ4))
		{
			if(row == Allref.ScriptOfPlayer.playerI && column == Allref.ScriptOfPlayer.playerJ)
			{
				Allref.ScriptOfRandomLevel.matrix[row,column] = 9;
				Allref.ScriptOfPlayer.PlayerHit(owner);
			}
			else if(row == Allref.ScriptOfPlayer2.playerI2 && column == Allref.ScriptOfPlayer2.playerJ2)
			{
				if(!Allref.ScriptOfPlayer2.PlayerHitBool)
				{
				Allref.ScriptOfRandomLevel.matrix[row,column] = 90;
				Allref.ScriptOfPlayer2.PlayerHit(owner);
				}
				else
				{
					Allref.ScriptOfRandomLevel.matrix[row,column] = 7;
				}
			}
			else if(row == Allref.ScriptOfPlayer3.playerI3 && column == Allref.ScriptOfPlayer3.playerJ3)
			{
				if(!Allref.ScriptOfPlayer3.PlayerHitBool)
				{
				Allref.ScriptOfRandomLevel.matrix[row,column] = 900;
				Allref.ScriptOfPlayer3.PlayerHit(owner);
				}
				else
				{
					Allref.ScriptOfRandomLevel.matrix[row,column] = 7;
				}					
			}
			else if(row == Allref.ScriptOfPlayer4.playerI4 && column == Allref.ScriptOfPlayer4.playerJ4)
			{
				if(!Allref.ScriptOfPlayer4.PlayerHitBool)
				{
				Allref.ScriptOfRandomLevel.matrix[row,column] = 9000;
				Allref.ScriptOfPlayer4.PlayerHit(owner);
				}
				else
				{
					Allref.ScriptOfRandomLevel.matrix[row,column] = 7;
				}			
			}
			
		}

		else if(Allref.ScriptOfRandomLevel.matrix[row,column]==10 || Allref.ScriptOfRandomLevel.matrix[row,column]==11
		        || Allref.ScriptOfRandomLevel.matrix[row,column]==12 || Allref.ScriptOfRandomLevel.matrix[row,column]==13 || Allref.ScriptOfRandomLevel.matrix[row,column]==14 || Allref.ScriptOfRandomLevel.matrix[row,column]==15 || Allref.ScriptOfRandomLevel.matrix[row,column]==16 || Allref.ScriptOfRandomLevel.matrix[row,column]==17 || Allref.ScriptOfRandomLevel.matrix[row,column]==18|| Allref.ScriptOfRandomLevel.matrix[row,column]==19 || Allref.ScriptOfRandomLevel.matrix[row,column]==20 || Allref.ScriptOfRandomLevel.matrix[row,column]==21)
		{
			blastintinpower ++;
			blastintinpowerX.Add(row);
			blastintinpowerY.Add(column);
			blastintinpowerValue.Add(Allref.ScriptOfRandomLevel.matrix[row,column]);
			AssignValue(row,column);
		}
		
		else
		{
			blastint++;
			blastmatriX.Add(row);
			blastmatriY.Add(column);
			AssignValue(row,column);
		}

		// The bomb body is hidden and the center segment shown for the one second before cleanup.
		bom.SetActive(false);
		center.SetActive(true);
		yield return new WaitForSeconds(1f);	
		// Every cell the blast crossed is set to 7. This must come before powerspacematrixassign
		// so saved power-up values win where a cell is in both lists.
		for(v=0;v<blastmatriX.Count;v++)
		{
			Allref.ScriptOfRandomLevel.matrix[blastmatriX[v],blastmatriY[v]]=7;
		}	
		powerspacematrixassign();
		// Unity defers Destroy to the end of the frame, so the bomb count return below still runs.
		Destroy(gameObject);
		
		// Gives the owner one bomb back. An owner other than 1 to 4 gets nothing.
		switch(owner)
		{
		case 1:
			Allref.ScriptOfPlayer.NumberOfBomb++;
			break;
	
		case 2:
			Allref.ScriptOfPlayer2.NumberOfBomb++;
			break;
	
		case 3:
			Allref.ScriptOfPlayer3.NumberOfBomb++;
			break;
	
		case 4:
			Allref.ScriptOfPlayer4.NumberOfBomb++;
			break;
		}
	}


	/// <summary>
	/// Writes each saved power-up value back to its cell, undoing the owner stamp and the reset to
	/// 7 for those cells.
	/// </summary>
	public void powerspacematrixassign()
	{
		for(v=0;v<blastintinpowerX.Count;v++)
		{
			Allref.ScriptOfRandomLevel.matrix[blastintinpowerX[v],blastintinpowerY[v]]=blastintinpowerValue[v];
		}	
	}
	
}
