/*
 * Moves a rocket across a grid level. RocketFire stores the start cell, the direction and the
 * shooter, and Update then reads the code in the neighbouring cell of the shared level matrix on
 * each frame. A passable code makes the rocket animate one 0.6-unit step and advance row or
 * column. A player code reports a hit for the shooter, a box code clears that cell, and any other
 * code ends the flight, first setting off a bomb when the code is 8. A new step begins only after
 * the previous animation has brought the transform to TargetLocation, so mytransform,
 * TargetLocation and OldTarget together hold the step state. Every ending goes through
 * BlastRocket, which plays a short blast frame sequence and then destroys the rocket object.
 */
using UnityEngine;
using System.Collections;
using AIS;

/// <summary>
/// Moves a rocket one grid cell at a time in the given direction from cell [row,column] and reacts
/// to the code stored in the next cell of the level matrix. The rocket is removed by BlastRocket
/// once it hits something or cannot go on.
/// </summary>
public class RocketScript : MonoBehaviour 	
{

	/// <summary>
	/// Scene-wide reference holder. If nothing is assigned, OnEnable looks it up by the object name
	/// Allref. The level matrix codes, the per-cell objects and the player scripts are all reached
	/// through it.
	/// </summary>
	public AllRefrence Allref;

	/// <summary>
	/// Visible during flight and hidden as soon as BlastRocket starts.
	/// </summary>
	public GameObject  flame;
	/// <summary>
	/// Child object whose texture and scale BlastRocket swaps to show the explosion frames.
	/// </summary>
	public GameObject  rckt;

	/// <summary>
	/// Easing curve handed to every DoAnimate call that starts a step.
	/// </summary>
	public AISAnimationCurve ac;

	/// <summary>
	/// Last sampled local position, stored as a plain Vector3 and not a Transform. Comparing it
	/// with TargetLocation is how Update tells whether the current step has finished.
	/// </summary>
	public Vector3 mytransform;

	/// <summary>
	/// End point of the step that is animating now, 0.6 units from where that step began.
	/// </summary>
	public Vector3 TargetLocation;

	/// <summary>
	/// Copy of the last step's end point. Each new step first snaps the transform here, so it
	/// starts from the exact grid position and not from wherever the animation stopped.
	/// </summary>
	public Vector3 OldTarget;

	/// <summary>
	/// Set once the rocket has hit a player or a box. After that, the guarded branches in Update
	/// start no further steps.
	/// </summary>
	private bool distroy = false;

	/// <summary>
	/// Makes the blast sound play only once per activation, however many times BlastRocket is
	/// started.
	/// </summary>
	private bool firesounds = false;

	public AudioClip blastsound;
	
	/// <summary>
	/// row and column are the rocket's current cell in the level matrix, direction is 0 to 3 and
	/// owner is the number of the player who fired it. All stay 0 until RocketFire is called.
	/// </summary>
	private int row =0,column =0,direction=0,owner = 0;

	/// <summary>
	/// Resets the per-flight state so a reused object starts fresh. The three position fields are
	/// set equal, so the first Update after RocketFire can start a step at once. For example, at
	/// local (1.2, -0.6) all three hold (1.2, -0.6).
	/// </summary>
	void OnEnable()
	{
		firesounds = false;
		distroy = false;
		if(Allref ==null)
		{
			// GameObject.Find returns null if no object has that name, and GetComponent called on
			// null would then throw.
			Allref = GameObject.Find("Allref").GetComponent<AllRefrence>();
		}
		mytransform = transform.localPosition;
		TargetLocation = mytransform;
		OldTarget = mytransform;
	}


	/// <summary>
	/// Must be called right after enabling. Update reads row, column and direction every frame and
	/// indexes the matrix from them.
	/// </summary>
	public void RocketFire(int i,int j,int dirction,int playernum)
	{
		// The values are stored as given. A direction outside 0 to 3 matches no case in Update, so
		// the rocket would stay where it is and never blast.
		row = i;
		column = j;
		direction = dirction;
		owner = playernum;
	}
	
	/// <summary>
	/// Maps a player cell code to that player's script and calls PlayerHit with owner, the number
	/// of the shooter. Any code other than 9, 90, 900 and 9000 matches no case and does nothing.
	/// </summary>
	void playerhitandscore(int cellCode)
	{
		switch(cellCode)
		{
		
		case 9:
		
			Allref.ScriptOfPlayer.PlayerHit(owner);
			break;
			
		case 90:
			
			Allref.ScriptOfPlayer2.PlayerHit(owner);
			break;
			
		case 900:
			
			Allref.ScriptOfPlayer3.PlayerHit(owner);
			break;
			
		case 9000:
			
			Allref.ScriptOfPlayer4.PlayerHit(owner);
			break;
				
		
		}
	}
	/// <summary>
	/// Each frame, looks at the neighbouring cell in the rocket's direction. The rocket starts a new
	/// step only when mytransform equals TargetLocation. While a step is animating, mytransform is
	/// just refreshed from the transform.
	/// </summary>
	void Update()
	{
		// Only one case runs per frame. Each case tests the neighbouring cell in the same order:
		// player codes, then passable codes, then box codes, then anything else. A code in none of
		// the lists therefore ends the flight.
		switch(direction)
		{
		// Direction 0 points the sprite down (270 degrees). The matrix row grows as local y
		// falls.
		case 0:
			
			// Rotation is set every frame, so the direction field alone can change it.
			transform.localEulerAngles = new Vector3(0f,0f,270f);
			
			/// Player Hit from First Side :
			
			if(Allref.ScriptOfRandomLevel.matrix[row+1,column]==9 ||Allref.ScriptOfRandomLevel.matrix[row+1,column]==90 ||Allref.ScriptOfRandomLevel.matrix[row+1,column]==900 ||Allref.ScriptOfRandomLevel.matrix[row+1,column]==9000 )
			{
				
				// While a step is animating, this branch only refreshes mytransform. The hit is
				// handled once the rocket stands at the end of its previous step, one cell from
				// the player.
				if(mytransform != TargetLocation)
				{
					mytransform = transform.localPosition; 
				}
				else if(!distroy)
				{
					// Starting a step: stop any running tween, snap to OldTarget while keeping z,
					// then aim 0.6 units (0.4 + 0.2) further. From y = -0.6 the target becomes y =
					// -1.2.
					AIS.Animation2D.StopAndRemoveAllAnimations(transform);
					
					transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3(mytransform.x,mytransform.y-(0.4f+0.2f),mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
					
		
					
					// Hitting a player ends the flight. distroy stops every branch, this one too,
					// from starting new steps while the blast coroutine runs.
					playerhitandscore(Allref.ScriptOfRandomLevel.matrix[row+1,column]);
					
					// row is advanced only after the score call, so the code read there is the
					// same neighbour the rocket moves into.
					row =row+1;
					distroy = true;
					StartCoroutine(BlastRocket());
				}
			}
			
			/*=====
			if player not hit but yet animating
			======*/
			
			else if(Allref.ScriptOfRandomLevel.matrix[row+1,column]==7 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==10 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==11 ||Allref.ScriptOfRandomLevel.matrix[row+1,column]==12 ||Allref.ScriptOfRandomLevel.matrix[row+1,column]== 13 ||Allref.ScriptOfRandomLevel.matrix[row+1,column]==14 ||Allref.ScriptOfRandomLevel.matrix[row+1,column]==15 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==16 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==17 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==18 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==19 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==20 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==21 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==30|| Allref.ScriptOfRandomLevel.matrix[row+1,column]==34 )
			{
				// Codes 7, 10 to 21, 30 and 34 are passed through. The rocket steps into the cell
				// and keeps flying, with distroy still false.
				if(mytransform != TargetLocation)
				{
					mytransform = transform.localPosition; 
				}
				else
					
				{
					if(!distroy)
					{
						
						AIS.Animation2D.StopAndRemoveAllAnimations(transform);
						
						transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
						
						mytransform = transform.localPosition;
						
						TargetLocation = new Vector3(mytransform.x,mytransform.y-(0.4f+0.2f),mytransform.z);
						OldTarget = TargetLocation;
						
						AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
						
						

						// The cell index changes as soon as the step starts. From the next frame
						// on, the test already reads the cell after the one being entered.
						row =row+1;
						
					}
				
				}
				
			}
			
			// Destroy Box and Loops
			
			
			else if(Allref.ScriptOfRandomLevel.matrix[row+1,column]==2 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==3 || Allref.ScriptOfRandomLevel.matrix[row+1,column]==5 )
			{
				// For codes 2, 3 and 5, the rocket steps into the cell, removes what was there,
				// and then the blast ends the flight.
				if(mytransform != TargetLocation)
				{
					
					mytransform = transform.localPosition; 
					
					
				}
				
				else
				{
					if(!distroy)
					{
						
						AIS.Animation2D.StopAndRemoveAllAnimations(transform);
						
						transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
						mytransform = transform.localPosition;
						
						TargetLocation = new Vector3(mytransform.x,mytransform.y-(0.4f+0.2f),mytransform.z);
						
						OldTarget = TargetLocation;
						
						AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
						
						
						row =row+1;
						
						// row now points at the box cell. Its object is hidden and its code set to
						// 7, one of the passable codes, so later lookups treat the cell as open.
						Allref.ScriptOfRandomLevel.matrixGO[row,column].SetActive(false);
						
						Allref.ScriptOfRandomLevel.matrix[row,column] = 7;
						
						distroy = true;
						
						StartCoroutine(BlastRocket());
						
					}
					
					
				}
				
			}
			
			else 
			{
				// Any code not listed above, 8 included, stops the rocket where it is. This branch
				// checks neither distroy nor whether a step is still animating.
				if(Allref.ScriptOfRandomLevel.matrix[row+1,column]==8 )
				{
					// Passes the bomb cell's row and column, the same cell whose code was just
					// read.
					StartCoroutine(BombInway(row+1,column));
				}
				
				StartCoroutine(BlastRocket());
			}
				
			break;
				
		// Direction 1 moves toward a higher column, which is +x in local space. The sprite keeps
		// its default rotation.
		case 1:
			
			transform.localEulerAngles = new Vector3(0f,0f,0f);
			
			if(Allref.ScriptOfRandomLevel.matrix[row,column+1]==9 ||Allref.ScriptOfRandomLevel.matrix[row,column+1]==90 ||Allref.ScriptOfRandomLevel.matrix[row,column+1]==900 ||Allref.ScriptOfRandomLevel.matrix[row,column+1]==9000 )
			{
				if(mytransform != TargetLocation)
				{
					mytransform = transform.localPosition; 
				}
				else if(!distroy)
				{
					AIS.Animation2D.StopAndRemoveAllAnimations(transform);
					
					transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
					mytransform = transform.localPosition;
					
					// Example: from x = 1.2 the target is x = 1.8, and column then goes up by one.
					TargetLocation = new Vector3(mytransform.x+(0.4f+0.2f),mytransform.y,mytransform.z);
					
					OldTarget = TargetLocation;
					
				
					AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
					// Called after DoAnimate starts but before column changes, so it reads the
					// player's own cell code.
					playerhitandscore(Allref.ScriptOfRandomLevel.matrix[row,column+1]);
					
					column =column+1;
					distroy = true;
					StartCoroutine(BlastRocket());
				}
			}
			
			else if(Allref.ScriptOfRandomLevel.matrix[row,column+1]==7 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==10 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==11 ||Allref.ScriptOfRandomLevel.matrix[row,column+1]==12 ||Allref.ScriptOfRandomLevel.matrix[row,column+1]== 13 ||Allref.ScriptOfRandomLevel.matrix[row,column+1]==14 ||Allref.ScriptOfRandomLevel.matrix[row,column+1]==15 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==16 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==17 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==18 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==19 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==20 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==21 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==30|| Allref.ScriptOfRandomLevel.matrix[row,column+1]==34 )
			{
				if(mytransform != TargetLocation)
				{
					mytransform = transform.localPosition; 
				}
				else
				{
					if(!distroy)
					{
						AIS.Animation2D.StopAndRemoveAllAnimations(transform);
						
						transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
						mytransform = transform.localPosition;
						
						TargetLocation = new Vector3(mytransform.x+(0.4f+0.2f),mytransform.y,mytransform.z);
						OldTarget = TargetLocation;
						AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
						column =column+1;
					}
					
				}
				
			}
			// Destroy Box and Loops
			
			
			else if(Allref.ScriptOfRandomLevel.matrix[row,column+1]==2 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==3 || Allref.ScriptOfRandomLevel.matrix[row,column+1]==5 )
			{
				if(mytransform != TargetLocation)
				{
					mytransform = transform.localPosition; 
				}
				else
				{
					if(!distroy)
					{
						AIS.Animation2D.StopAndRemoveAllAnimations(transform);
						
						transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
						mytransform = transform.localPosition;
						
						TargetLocation = new Vector3(mytransform.x+(0.4f+0.2f),mytransform.y,mytransform.z);
						OldTarget = TargetLocation;
						AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f  ,new Vector3(1f,1f,1f) );
						column =column+1;
						
						// column has already been advanced, so this targets the box cell.
						Allref.ScriptOfRandomLevel.matrixGO[row,column].SetActive(false);
						
						Allref.ScriptOfRandomLevel.matrix[row,column] = 7;
						
						distroy = true;
						
						StartCoroutine(BlastRocket());
						
					}
				}
				
			}
			
			
			else 
			{
				// Same ending as case 0. A bomb at column+1 is set off, then the rocket blasts in
				// place.
				if(Allref.ScriptOfRandomLevel.matrix[row,column+1]==8 )
				{
					StartCoroutine(BombInway(row,column+1));
				}
				
				StartCoroutine(BlastRocket());
			}
			break;
				
		case 2:
			
			// Direction 2 mirrors direction 0: the sprite faces up at 90 degrees.
			transform.localEulerAngles = new Vector3(0f,0f,90f);
			
			/// Player Hit from First Side :
			
			if(Allref.ScriptOfRandomLevel.matrix[row-1,column]==9 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==90 ||Allref.ScriptOfRandomLevel.matrix[row-1,column]==900 ||Allref.ScriptOfRandomLevel.matrix[row-1,column]==9000 )
			{
				
				if(mytransform != TargetLocation)
				{
					mytransform = transform.localPosition; 
				}
				else if(!distroy)
				{
					AIS.Animation2D.StopAndRemoveAllAnimations(transform);
					
					transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
					mytransform = transform.localPosition;
					
					// Moving up 0.6 units means row decreases by one.
					TargetLocation = new Vector3(mytransform.x,mytransform.y+(0.4f+0.2f),mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
					
					playerhitandscore(Allref.ScriptOfRandomLevel.matrix[row-1,column]);
					
					row =row-1;
					distroy = true;
					StartCoroutine(BlastRocket());
				}
			}
			
			/*=====
			if player not hit but yet animating
			======*/
			
			else if(Allref.ScriptOfRandomLevel.matrix[row-1,column]==7 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==10 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==11 ||Allref.ScriptOfRandomLevel.matrix[row-1,column]==12 ||Allref.ScriptOfRandomLevel.matrix[row-1,column]== 13 ||Allref.ScriptOfRandomLevel.matrix[row-1,column]==14 ||Allref.ScriptOfRandomLevel.matrix[row-1,column]==15 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==16 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==17 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==18 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==19 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==20 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==21 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==30|| Allref.ScriptOfRandomLevel.matrix[row-1,column]==34 )
			{
				if(mytransform != TargetLocation)
				{
					mytransform = transform.localPosition; 
				}
				else
					
				{
					if(!distroy)
					{
						AIS.Animation2D.StopAndRemoveAllAnimations(transform);
						
						transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
						mytransform = transform.localPosition;
						
						TargetLocation = new Vector3(mytransform.x,mytransform.y+(0.4f+0.2f),mytransform.z);
						OldTarget = TargetLocation;
						
						
						AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
						
						row =row-1;
						
					}
				
				}
				
			}
			
			// Destroy Box and Loops
			
			
			else if(Allref.ScriptOfRandomLevel.matrix[row-1,column]==2 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==3 || Allref.ScriptOfRandomLevel.matrix[row-1,column]==5 )
			{
				if(mytransform != TargetLocation)
				{
					
					mytransform = transform.localPosition; 
					
					
				}
				
				else
				{
					if(!distroy)
					{
						
						AIS.Animation2D.StopAndRemoveAllAnimations(transform);
						
						transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
						mytransform = transform.localPosition;
						
						TargetLocation = new Vector3(mytransform.x,mytransform.y+(0.4f+0.2f),mytransform.z);
						OldTarget = TargetLocation;
						
						AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
						
						// row is lowered first, so matrixGO and matrix below address the box cell
						// just entered.
						row =row-1;
						
						Allref.ScriptOfRandomLevel.matrixGO[row,column].SetActive(false);
						
						Allref.ScriptOfRandomLevel.matrix[row,column] = 7;
						
						distroy = true;
						
						StartCoroutine(BlastRocket());
						
					}
					
					
				}
				
			}
			
			else 
			{
				if(Allref.ScriptOfRandomLevel.matrix[row-1,column]==8 )
				{
					StartCoroutine(BombInway(row-1,column));
				}
				
				StartCoroutine(BlastRocket());
				
			}
			
			break;
			
		case 3:
			// Direction 3 faces the sprite left at 180 degrees, and each step lowers column.
			transform.localEulerAngles = new Vector3(0f,0f,180f);
			
			if(Allref.ScriptOfRandomLevel.matrix[row,column-1]==9 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==90 ||Allref.ScriptOfRandomLevel.matrix[row,column-1]==900 ||Allref.ScriptOfRandomLevel.matrix[row,column-1]==9000 )
			{
				if(mytransform != TargetLocation)
				{
					mytransform = transform.localPosition; 
				}
				else if(!distroy)
				{
					AIS.Animation2D.StopAndRemoveAllAnimations(transform);
					
					transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
					mytransform = transform.localPosition;
					
					// Moving left 0.6 units means column decreases by one.
					TargetLocation = new Vector3(mytransform.x-(0.4f+0.2f),mytransform.y,mytransform.z);
					
					OldTarget = TargetLocation;
					
					
					
					AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
					
					playerhitandscore(Allref.ScriptOfRandomLevel.matrix[row,column-1]);
					
					column =column-1;
					distroy = true;
					
					StartCoroutine(BlastRocket());
				}
			}
			
			/*=====
			if player not hit but yet animating
			======*/
			
			else if(Allref.ScriptOfRandomLevel.matrix[row,column-1]==7 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==10 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==11 ||Allref.ScriptOfRandomLevel.matrix[row,column-1]==12 ||Allref.ScriptOfRandomLevel.matrix[row,column-1]== 13 ||Allref.ScriptOfRandomLevel.matrix[row,column-1]==14 ||Allref.ScriptOfRandomLevel.matrix[row,column-1]==15 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==16 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==17 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==18 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==19 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==20 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==21 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==30|| Allref.ScriptOfRandomLevel.matrix[row,column-1]==34 )
			{
				if(mytransform != TargetLocation)
				{
					mytransform = transform.localPosition; 
				}
				else
				{
					
					if(!distroy)
					{
						
						AIS.Animation2D.StopAndRemoveAllAnimations(transform);
						
						transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
						mytransform = transform.localPosition;
						
						TargetLocation = new Vector3(mytransform.x-(0.4f+0.2f),mytransform.y,mytransform.z);
						OldTarget = TargetLocation;
						
						
						AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
						column =column-1;
					}
					
					
				}
				
			}
			
			// Destroy Box and Loops
			
			
			else if(Allref.ScriptOfRandomLevel.matrix[row,column-1]==2 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==3 || Allref.ScriptOfRandomLevel.matrix[row,column-1]==5 )
			{
				if(mytransform != TargetLocation)
				{
					
					mytransform = transform.localPosition; 
					
					
				}
				
				else
				{
					if(!distroy)
					{
						AIS.Animation2D.StopAndRemoveAllAnimations(transform);
						
						transform.localPosition = new Vector3(OldTarget.x,OldTarget.y,transform.localPosition.z);
						
						
						mytransform = transform.localPosition;
						
						TargetLocation = new Vector3(mytransform.x-(0.4f+0.2f),mytransform.y,mytransform.z);
						
						OldTarget = TargetLocation;
						
						AIS.Animation2D.DoAnimate(transform, TargetLocation,  Animation2D.AnimationMode.PingPong ,false, 0 , ac , 0.1f ,new Vector3(1f,1f,1f) );
						
						
						column =column-1;
						
						// column was lowered first, so this hides the box to the left and marks
						// that cell passable.
						Allref.ScriptOfRandomLevel.matrixGO[row,column].SetActive(false);
						
						Allref.ScriptOfRandomLevel.matrix[row,column] = 7;
						
						distroy = true;
						
						StartCoroutine(BlastRocket());
					}
					
					
				}
				
			}
			
			else 
			{
				// column-1 must be at least 0 here, as in every test of this case.
				if(Allref.ScriptOfRandomLevel.matrix[row,column-1]==8 )
				{
					StartCoroutine(BombInway(row,column-1));
				}
				
				StartCoroutine(BlastRocket());
				
			}
			
			
			break;
			
		}
		
	}
	
	
	/// <summary>
	/// Finds the BombScript on the object stored for the bomb cell and restarts its Blast coroutine
	/// with argument 0. xposs is the row and yposs the column, as passed from Update.
	/// </summary>
	IEnumerator BombInway(int xposs,int yposs) 
	
	{

		
		// GetComponent returns null if that cell's object has no BombScript, and the next line
		// would then throw.
		BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[xposs,yposs].gameObject.GetComponent<BombScript>();
		
		// Stopping by name first ends any Blast coroutine already running on the bomb, so only the
		// restarted one stays active.
		clonescriptbb.StopCoroutine("Blast");
		
		// A zero-second wait still suspends this coroutine, so Blast starts on a later frame and
		// not within this call.
		yield return new WaitForSeconds(0f);
		
		
		// Started on the bomb's own component, so Blast keeps running after this rocket is
		// destroyed.
		clonescriptbb.StartCoroutine("Blast",0);
		
		
		
		
	}
	
	
	/// <summary>
	/// Plays the explosion on the rocket's own sprite: five frames 0.1 seconds apart, about 0.5
	/// seconds in all, then removes the object.
	/// </summary>
	IEnumerator BlastRocket() 
	
	{

		if(!firesounds)
		{
			firesounds = true;
				// HomeScript.SoundCount is read as a static switch. When it is false, no sound
				// plays but the frames still run.
				if(HomeScript.SoundCount)
				{
					// audio is the component shortcut to this object's AudioSource, and the clip
					// plays at volume 1.
					audio.PlayOneShot(blastsound,1f);
				}
		}


		// Hiding the flame and shrinking rckt to 0.8 turns the flying rocket into the explosion.
		flame.SetActive(false);
		rckt.transform.localScale = new Vector3(0.8f,0.8f,1f);
	
		// Resources.Load returns null if no asset exists at that path, and the as cast then leaves
		// the texture null.
		rckt.renderer.material.mainTexture = Resources.Load("Power/Use/Bomb blast Images/1") as Texture2D;
		
		yield return new WaitForSeconds(0.1f);
		
		rckt.renderer.material.mainTexture = Resources.Load("Power/Use/Bomb blast Images/2") as Texture2D;
		
		yield return new WaitForSeconds(0.1f);

		rckt.renderer.material.mainTexture = Resources.Load("Power/Use/Bomb blast Images/3") as Texture2D;
	
		yield return new WaitForSeconds(0.1f);
		
		rckt.renderer.material.mainTexture = Resources.Load("Power/Use/Bomb blast Images/4") as Texture2D;
		
		yield return new WaitForSeconds(0.1f);

		rckt.renderer.material.mainTexture = Resources.Load("Power/Use/Bomb blast Images/5") as Texture2D;

		yield return new WaitForSeconds(0.1f);		
		
		
	
		// Destroying the object also ends every coroutine running on it, including any other
		// BlastRocket still in progress.
		Destroy(this.gameObject);
		
	}
	
}
