/*
 * Runs a computer-controlled player on a shared grid: a repeating timer picks a direction or a
 * bomb drop, Update walks the chosen direction one cell at a time, and BombButtonCall drops bombs
 * or spends a collected power. Every part reads and writes the grid held by
 * Allref.ScriptOfRandomLevel, indexed by row playerI4 and column playerJ4: matrix holds cell
 * values, matrixGO the object on each cell and matrixposition the world spot of each cell.
 * OnEnable must run first. It places the player at row 10, column 13, stamps 9000 there and, one
 * second later, starts Playermoves every 0.2 seconds. Update turns the chosen flag into 0.6-unit
 * tweens and deals with pickups, bomb pushes, mines, gum and enemies on the cell ahead. PlayerHit
 * ends a run through playerDeadAnimation, which disables the component so that OnDisable stops the
 * timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using AIS;

/// <summary>
/// Inspector fields supply the prefabs, sounds, sprites and the shared reference holder. The
/// remaining fields are per-run state that OnEnable resets each time the component is enabled.
/// </summary>
public class Player4 : MonoBehaviour {
	public Camera maincam;
	/// <summary>
	/// Easing curve passed to every DoAnimate call, both for the player's own steps and for pushed
	/// bombs.
	/// </summary>
	public AIS.AISAnimationCurve ac;
	public Animator animator;
	public SpriteRenderer player;
	/// <summary>
	/// Index 0 is shown when the player is enabled, and indices 4 and 5 alternate in
	/// playerDeadAnimation, so the array needs at least six entries.
	/// </summary>
	public Sprite[] idelimg;
	public AllRefrence Allref;
	/// <summary>
	/// Direction flags. Update tests them as up, then down, then left, then right in an else-if
	/// chain, so when more than one is true only the first of these moves the player.
	/// </summary>
	bool movedown;
	bool moveup;
	bool moveright;
	bool moveleft;
	/// <summary>
	/// Prefabs cloned by BombButtonCall: BombOrg for plain bombs, and the others for the power
	/// pickups picked by PowerNumber.
	/// </summary>
	public GameObject BombOrg;
	public GameObject MineBombOrg;
	public GameObject GumOrg;
	public GameObject RocketOrg;
	public GameObject GrenadeOrg;
	public GameObject FireOrg;
	public GameObject IceOrg;
	/// <summary>
	/// Parent transform given to every object spawned in BombButtonCall.
	/// </summary>
	public Transform BombOrgT;
	/// <summary>
	/// playerI4 is the row, the first matrix index, and playerJ4 is the column. Moving up subtracts
	/// 1 from the row while y gains 0.6, so smaller row numbers sit higher on screen.
	/// </summary>
	public int playerI4 = 0;
	public int playerJ4 = 0;
	/// <summary>
	/// Target cell that BombButtonCall works out for the grenade, fire-ball and ice checks: two
	/// cells ahead for PowerNumber 14 and one cell ahead for 20 and 21.
	/// </summary>
	int playerii = 0;
	int playerjj = 0;
	/// <summary>
	/// Copy of transform.localPosition, refreshed every frame while a step runs. Update compares it
	/// with TargetLocation to tell when the tween has arrived.
	/// </summary>
	public Vector3 mytransform;
	public Vector3 TargetLocation;
	/// <summary>
	/// Target of the last step. Each new step first snaps the transform onto it, so the 0.6 offsets
	/// add up exactly (for example y -1.29, -0.69, -0.09) rather than starting from wherever an
	/// interrupted tween stopped.
	/// </summary>
	public Vector3 OldTarget;
	/// <summary>
	/// Plain bombs available. It starts at 1 in OnEnable, rises by one for each 19 pickup in
	/// categories 2 and 3, and drops by one for each plain bomb placed here.
	/// </summary>
	public int NumberOfBomb = 0;
	/// <summary>
	/// Value handed to DoAnimate for every step. It starts at 0.2 and each 11 pickup in category 3
	/// lowers it by 0.03, so two pickups give 0.2, 0.17, then 0.14.
	/// </summary>
	public float speedconstant = 0f;
	/// <summary>
	/// Set by a 13 pickup. The next PlayerHit uses it up instead of killing the player.
	/// </summary>
	public bool ProtectionShieldBool = false;
	public bool HasPower = false;
	public bool PushBomb = false;
	/// <summary>
	/// Once true, BombButtonCall does nothing and playersetting no longer stamps the cell.
	/// </summary>
	public bool PlayerHitBool = false;
	/// <summary>
	/// Second pause gate, checked with the global Player.GamePause. PlayerHit sets it when the
	/// player dies.
	/// </summary>
	public bool PlayerPause4 = false;
	/// <summary>
	/// PowerNumber holds the cell value of the last power pickup (14, 15, 16, 17, 20 or 21) and
	/// picks the branch in BombButtonCall. PowerCounter counts the successful uses of that power.
	/// </summary>
	public int PowerNumber = 0;
	public int PowerCounter = 0;
	/// <summary>
	/// Copy of the animator's "Direction" integer, taken at each step boundary: 0 down, 1 right, 2
	/// up, 3 left, matching the values Update sets in its four branches.
	/// </summary>
	public int DirectionOfRocket = 0;
	/// <summary>
	/// Starts at 1 and rises by one for each 12 pickup in categories 2 and 3.
	/// </summary>
	public int Bombpower = 0;
	/// <summary>
	/// State of Playermoves: 1 to 4 check up, down, left and right, and 5 places a bomb.
	/// </summary>
	public int moves = 0;
	
	/// <summary>
	/// Value of the cell the current step is entering, read once at the step boundary.
	/// </summary>
	int cellAhead = 0;
	/// <summary>
	/// Static so that the other players' scripts can read it. PlayerHit checks it together with
	/// Player2.Player2Live and Player3.Player3Live to decide whether the level is over.
	/// </summary>
	public static bool Player4Live = false;
	public AudioClip PowerGettingSound;
	public AudioClip FireIceSound;
	public AudioClip GumMineSound;
	public AudioClip RocketGrenateSound;
	public AudioClip PlayerHitSound;
	public AudioClip BtnSound;
	
	/// <summary>
	/// Result holder for throwmethodscombine. It is a field, so its value carries over from one
	/// call to the next.
	/// </summary>
	int returnvalue = 0;
	
	/// <summary>
	/// Stops the repeating move timer. playerDeadAnimation disables this component, so a death also
	/// ends the timer here.
	/// </summary>
	void OnDisable()
	{
		CancelInvoke ("Playermoves");
		
	}

	
	/// <summary>
	/// Re-stamps the player's current cell with the occupancy marker 9000, but only over values the
	/// level category allows. Category 1 overwrites only 7. Category 2 also overwrites 12, 13, 18
	/// and 19. Category 3 overwrites anything. A player that the step has killed is not
	/// re-stamped and keeps the 7 that PlayerHit wrote.
	/// </summary>
	void playersetting()
	{
		if (PlayerHitBool) {
			return;
		}
		switch (Category.LevelCategory) {
		case 1:
			{
				int  cell = Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4];
				switch(cell) {
				case 7:
					
					Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] = 9000;
					
					break;
				default:
					break;
				}
				
			}
			
			break;
		case 2:{
			switch(Allref.ScriptOfRandomLevel.matrix[playerI4,playerJ4]) {
			// 12, 13, 18 and 19 have no body of their own and fall through to the write under case
			// 7.
			case 12:
			case 13:
			case 18:
			case 19:
				
			case 7:
				Allref.ScriptOfRandomLevel.matrix[playerI4,playerJ4]=9000;
				break;
				
				
			default:
				break;
				
			}
		}
			break;
		case 3:
			Allref.ScriptOfRandomLevel.matrix[playerI4,playerJ4]=9000;
			break;
			
		}
		
	}
	/// <summary>
	/// Resets every piece of per-run state so that the component can be enabled again for a new
	/// round. The grid stamp must come after the row and column are set, because it writes at those
	/// indices.
	/// </summary>
	void OnEnable ()
	{
		Player4Live=true ;
		PlayerPause4 = false;
		gameObject.renderer.enabled=true ;
		player.sprite=idelimg[0];
		// Position and cell are set on separate lines, so moving the spawn point means changing
		// both the vector and the row and column together.
		transform.position=new Vector3 (1.446813f,-1.291829f,-1f);
		playerI4 = 10;
		playerJ4 = 13;
		// Marks the spawn cell with 9000. BombButtonCall only acts while the player's cell holds
		// this value.
		Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] = 9000;
		
		// The first Playermoves call checks the upward direction.
		moves = 1;
		// Euler x comes back in the 0 to 360 range. Values above 180 are shifted: 330 becomes -30
		// and then 60.
		float  angle=transform.localEulerAngles.x;
		
		if(angle>180) {
			angle-=360;
			angle=90+angle;      	
		}
		// Makes scaleY times sin(angle) equal 0.7. For angle 60 that gives 0.7 / 0.866, about
		// 0.81. For 90 it gives exactly 0.7, and for 45 it gives about 0.99.
		float  scaleY=0.7f/Mathf.Sin(angle*Mathf.Deg2Rad);
		transform.localScale=new Vector3(1,scaleY,1.024107f);
		
		
		NumberOfBomb = 1;
		PushBomb = false;
		Bombpower = 1;
		PlayerHitBool = false;
		
		ProtectionShieldBool = false;
		speedconstant = 0.2f;
		
		HasPower = false;
		
		// Left disabled until the first step so that the sprite stays on idelimg[0]. Update turns
		// it on once movement starts.
		animator = GetComponent<Animator> ();
		animator.enabled = false;
		mytransform = transform.localPosition;
		// Making both targets equal the current position tells Update that no step is running, so
		// the first flag that turns true starts a step on the next frame.
		TargetLocation = mytransform;
		OldTarget = mytransform;
		
		movedown = false;
		
		moveup = false;
		
		moveright = false;
		
		moveleft = false;
		
		
		// Cancelling before scheduling keeps a re-enabled component from running two timers at
		// once.
		CancelInvoke ("callAI");
		CancelInvoke ("Playermoves");
		
		// One second passes before any move decisions are made.
		Invoke ("callAI", 1);
		
	}
	
	void callAI ()
	{
		
		// The first Playermoves call comes 0.1 seconds after callAI, then one every 0.2 seconds
		// until CancelInvoke or OnDisable.
		InvokeRepeating ("Playermoves", 0.1f, 0.2f);
		
		
	}
	/// <summary>
	/// Makes one random decision per start. It rolls 0 to 4, and a `continue` rolls again at once
	/// without waiting. A roll that sets or clears a flag, or roll 4, waits 0.2 seconds and then
	/// the yield break ends the coroutine.
	/// </summary>
	IEnumerator player4AI ()
	{
		
		
		while (true) {
			// The integer overload of Range excludes its maximum, so roll takes 0 to 4.
			int roll = UnityEngine.Random.Range (0, 5);
			switch (roll) {
				
			case 0:
				// An enemy value (41 to 44) above the player clears moveup. A 7 sets it. Any other
				// value falls to the `continue` below and rolls again.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 41 || Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 42 || Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 43 || Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 44) {
					moveup = false;
					break;
					
				} else if (Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 7) {
					moveup = true;
					break;
					
				} else
					continue;
			case 1:
				if (Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 41 || Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 42 || Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 43 || Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 44) {
					movedown = false;
					break;
					
				} else if (Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 7) {
					movedown = true;
					break;
					
				} else
					continue;
			case 2:
				
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 41 || Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 42 || Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 43 || Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 44) {
					moveleft = false;
					break;
					
				} else if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 7) {
					moveleft = true;
					break;
					
				} else
					continue;
			case 3:
				
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 41 || Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 42 || Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 43 || Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 44) {
					moveright = false;
					break;
					
				} else if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 7) {
					moveright = true;
					break;
					
				} else
					continue;
			// Roll 4 tries a bomb first, then sets the first direction whose neighbour is 7, in
			// the order up, down, left, right. It does not clear flags that are already set.
			case 4:
				BombButtonCall ();
				if (Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 7) {
					moveup = true;
					
				} else if (Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 7) {
					movedown = true;
					
				} else if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 7) {
					moveleft = true;
					
				} else if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 7) {
					moveright = true;
					
				}
				break;
			default:
				break;
			}
			yield return new WaitForSeconds(0.2f);
			yield break;
			
		}
		
	}
	
	/// <summary>
	/// Called every 0.2 seconds. It only sets the direction flags and the next value of moves, and
	/// Update carries out the walking. Cases 1 to 4 each look at one direction and case 5 drops a
	/// bomb. After most outcomes the next state is Random.Range(1, 5), which is 1 to 4. Only a
	/// blocked or unknown neighbour picks Range(1, 6), the only way to reach 5, so a bomb is
	/// dropped only after the player has found a direction blocked.
	/// </summary>
	void Playermoves ()
	{
		switch(moves) {
		case 1:
			
			// An 8 under the player follows a bomb drop, since BombButtonCall writes 8 at the
			// player's own cell. Example: moves 5 places the bomb and the next state is 1. If the
			// cell above is 7 and the cell two above is not 8, the player flees up. Otherwise it
			// flees down.
			if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] == 8) {
				
				// Fleeing this way needs an open neighbour and no second bomb just beyond it, so
				// the player does not walk into the reach of another bomb.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 7 && Allref.ScriptOfRandomLevel.matrix [playerI4 - 2, playerJ4] != 8) {
					
					moveright = false;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					
					
					// All flags are cleared first so that Update's
					// up-before-down-before-left-before-right order cannot override the chosen
					// escape.
					moveup = true;
					
					moves = UnityEngine.Random.Range (1, 5);
					
				} else {
					moveright = false;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					// The opposite direction is set without looking at it. Update only moves if
					// the cell below holds a value it handles, so an escape toward a wall leaves
					// the player standing.
					movedown = true;
					
					moves = UnityEngine.Random.Range (1, 5);
				}
			} else if ( Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 8) {
				moveup = false;
				
				moves = UnityEngine.Random.Range (1, 5);
				
				
			} else if ( Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 7||  Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 10 || 
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 11 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 12 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 13 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 14 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 15 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 16 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 17 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 18 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 19 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 20 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 21 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 30 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 34){
				
				// A bomb two cells up would be reached next step, so the player turns down
				// instead.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4 - 2, playerJ4] != 8 && Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] != 8) {
					
					movedown = false;
					
					
					moveleft = false;
					
					moveright = false;
					
					moveup = true;
					
					moves = UnityEngine.Random.Range (1, 5);
					
				} else {
					movedown = true;
					
					moveleft = false;
					
					moveright = false;
					
					moveup = false;
					
					moves = UnityEngine.Random.Range (1, 5);
					
					
				}
				
			} else {
				moveup = false;
				
				movedown = false;
				
				moveleft = false;
				
				moveright = false;
				
				// The only place where 5 can be drawn, because the upper bound 6 is excluded. For
				// example, a wall above stops all movement and then leaves a one in five chance of
				// a bomb next tick.
				moves = UnityEngine.Random.Range (1, 6);
				
				
			}
			
			break;
		case 2:
			
			// Mirror of case 1 for the row below: it flees down if that cell is 7 and two below is
			// not 8, otherwise up.
			if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] == 8) {
				
				if (Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 7 && Allref.ScriptOfRandomLevel.matrix [playerI4 + 2, playerJ4] != 8) {
					
					moveright = false;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					
					
					movedown = true;
					
					moves = UnityEngine.Random.Range (1, 5);
					
				} else {
					moveright = false;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					moveup = true;
					
					moves = UnityEngine.Random.Range (1, 5);
				}
			} else if ( Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 8) {
				movedown = false;
				
				moves = UnityEngine.Random.Range (1, 5);
				
				
			} else if ( Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 7||  Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 10 || 
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 11 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 12 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 13 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 14 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 15 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 16 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 17 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 18 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 19 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 20 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 21 ||  Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 30 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 34){
				
				// Keeps walking down unless a bomb sits two rows down, in which case it turns up.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4 + 2, playerJ4] != 8 && Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] != 8) {
					
					moveleft = false;
					
					moveright = false;
					
					moveup = false;
					
					movedown = true;
					
					moves = UnityEngine.Random.Range (1, 5);
					
				} else {
					moveleft = false;
					
					moveright = false;
					
					moveup = true;
					
					movedown = false;
					
					moves = UnityEngine.Random.Range (1, 5);
					
					
				}
				
			} else {
				moveup = false;
				
				movedown = false;
				
				moveleft = false;
				
				moveright = false;
				
				moves = UnityEngine.Random.Range (1, 6);
				
				
			}
			
			break;
		case 3:
			
			// Mirror for the left column: it flees left when the cell to the left is 7 and the
			// cell two to the left is not 8, otherwise right.
			if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] == 8) {
				
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 7 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 2] != 8) {
					
					moveright = false;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					
					
					moveleft = true;
					
					moves = UnityEngine.Random.Range (1, 5);
					
				} else {
					moveright = false;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					moveright = true;
					
					moves = UnityEngine.Random.Range (1, 5);
				}
			} else if ( Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 8) {
				moveleft = false;
				
				moves = UnityEngine.Random.Range (1, 5);
				
				
			} else if ( Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 7||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 10 || 
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 11 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 12 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 13 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 14 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 15 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 16 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 17 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 18 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 19 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 20 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 21 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 30 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 34){
				
				// Moves left unless a bomb sits two columns left, in which case it turns right.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 2] != 8 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] != 8) {
					
					moveright = false;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = true;
					
					moves = UnityEngine.Random.Range (1, 5);
					
				} else {
					moveright = true;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					moves = UnityEngine.Random.Range (1, 5);
					
					
				}
				
			} else {
				moveup = false;
				
				movedown = false;
				
				moveleft = false;
				
				moveright = false;
				
				moves = UnityEngine.Random.Range (1, 6);
				
				
			}
			
			break;
		case 4:
			
			// Mirror for the right column: it flees right when the cell to the right is 7 and the
			// cell two to the right is not 8, otherwise left.
			if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] == 8) {
				
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 7 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 2] != 8) {
					
					moveright = false;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					
					
					moveright = true;
					
					moves = UnityEngine.Random.Range (1, 5);
					
				} else {
					moveright = false;
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					moveleft = true;
					
					moves = UnityEngine.Random.Range (1, 5);
				}
			} else if ( Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 8) {
				moveright = false;
				
				moves = UnityEngine.Random.Range (1, 5);
				
				
				
				
				
				
			} else if ( Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 7||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 10 || 
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 11 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 12 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 13 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 14 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 15 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 16 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 17 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 18 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 19 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 20 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 21 ||  Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 30 ||
			           
			           Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 34){
				
				// Moves right unless a bomb sits two columns right, in which case it turns left.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 2] != 8 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] != 8) {
					
					moveup = false;
					
					movedown = false;
					
					moveleft = false;
					
					moveright = true;
					
					moves = UnityEngine.Random.Range (1, 5);
					
				} else {
					moveup = false;
					
					movedown = false;
					
					moveleft = true;
					
					moveright = false;
					
					moves = UnityEngine.Random.Range (1, 5);
					
					
				}
				
			} else {
				moveup = false;
				
				movedown = false;
				
				moveleft = false;
				
				moveright = false;
				
				moves = UnityEngine.Random.Range (1, 6);
				
				
			}
			break;
		// BombButtonCall checks its own preconditions, so this state may place nothing. The next
		// state is always a direction check, 1 to 4.
		case 5:
			
			BombButtonCall ();
			
			moves = UnityEngine.Random.Range (1, 5);
			
			break;
		default:
			break;
			
			
		}
		
		
	}
	
	
	
	
	
	// Update is called once per frame
	void Update () {
		// Only the first true flag in the order up, down, left, right is handled each frame, and
		// nothing moves while either pause gate is set.
		if (moveup && !Player.GamePause && PlayerPause4==false) {
			// A step is still running: follow the tween and keep the animator on this direction.
			// Vector3 inequality in Unity is approximate, so tiny float drift at the end of the
			// tween still counts as arrived.
			if (mytransform != TargetLocation) {
				mytransform = transform.localPosition;
				
				animator.SetInteger ("Direction", 2);
				
				animator.enabled = true;
				
				
			} else {
				
				// Taken at the step boundary, so BombButtonCall aims powers in the direction of
				// the last step taken.
				DirectionOfRocket = animator.GetInteger ("Direction");
				// cellAhead is a field, so the Common methods and the pickup removal below read the
				// same cell value that picked the case.
				cellAhead = Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4]; 
				switch (cellAhead) {
				// Plain walkable values: the player moves and the entered cell is left as it is
				// until the stamp after the switch.
				case 7:
				case 9:
				case 90:
				case 900:
					// Stop the old tween, snap to the exact previous target, then tween 0.6 up.
					// Example: OldTarget y -1.29 gives a new target y of -0.69, and the row goes
					// from 10 to 9.
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					playerI4 = playerI4 - 1;
					// The flag is set again so the player keeps walking the same way until
					// Playermoves changes the flags.
					moveup = true;
					break;
					
				// A bomb is ahead, so the player does not move this frame. The flag stays on, so
				// the check repeats every frame.
				case 8:
					
					int finaltarget = 0;
					int bombtarget = 0;
					
					// A push needs an empty 7 just past the bomb and PushBomb from an 18 pickup.
					// That first cell is 7, so finaltarget is always set before any blocker.
					// Example: player at row 9, bomb at 8, rows 7 and 6 open, something else at
					// row 5, so finaltarget is 6.
					if (Allref.ScriptOfRandomLevel.matrix [playerI4 - 2, playerJ4] == 7 && PushBomb) {
						
						// finaltarget keeps the furthest walkable row found so far. The push starts
						// only when a blocker is met. If every cell to row 0 is walkable, no push
						// starts.
						for (int i = playerI4 - 2; i >= 0; i--) {
							
							if (Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 7 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 10 || 
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 11 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 12 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 13 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 14 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 15 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 16 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 17 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 18 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 19 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 20 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 21 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 30 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 34)
								finaltarget = i;
							else {
								bombtarget = finaltarget;
								
								// Any earlier push from this component is stopped before the new
								// one starts. Both use the coroutine name, which is what allows
								// the stop by name.
								StopCoroutine ("throwingbombup");
								
								// The throw coroutine writes 7 into the bomb's cell before its
								// first yield, so on the next frame the same flag walks the player
								// into the freed cell.
								StartCoroutine ("throwingbombup", bombtarget);
								break;
							}
							
						} 
					}
					
					
					break;
				// Walks in and takes no effect. In category 3 the pickup value is cleared and its
				// object hidden, as with the other pickups.
				case 10:// no power
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					// Pickup removal by category: 1 leaves every pickup in place, 2 removes only
					// 12, 13, 18 and 19, and 3 removes all of them. Removal writes 7 and hides the
					// cell's object.
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								// Uses playerI4 - 1 because the row has not been advanced yet. The
								// decrement further down must stay after this block.
								Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 11:// Speed
					// Speed only takes effect in category 3. In other categories the player walks
					// over it like a plain cell.
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						// Lowers the value given to later DoAnimate calls, for example from 0.2 to
						// 0.17. This step's tween is started below with the new value.
						speedconstant -= 0.03f;
						
					}
					
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 12:// Bomb_pow
					// Categories 2 and 3 both apply it. Example: starting at 1, two pickups give
					// Bombpower 3.
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						Bombpower = Bombpower + 1;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 13:// protection
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						// The shield lasts until the next PlayerHit, which clears it.
						ProtectionShieldBool = true;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 14:// fire
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						// Fire, mine, rocket, gun, fire ball and ice each set HasPower, store
						// their value in PowerNumber and reset PowerCounter to 0. A later power
						// pickup replaces an earlier unused one.
						HasPower = true;
						
						PowerNumber = 14;
						
						PowerCounter = 0;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 15:// mine
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 15;
						
						PowerCounter = 0;
						
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 16:// rocket
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 16;
						
						PowerCounter = 0;
						
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					
					
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 17:// gun
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 17;
						
						PowerCounter = 0;
						
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 18:// push
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						// Stays on for the rest of the run. Only OnEnable clears it.
						PushBomb = true;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 19:// More Bombs
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						// One more plain bomb can be on the field at a time.
						NumberOfBomb++;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 20:// fire ball
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 20;
						
						PowerCounter = 0;
						
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				case 21:// ice
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						
						PowerNumber = 21;
						
						PowerCounter = 0;
						
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4-1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4-1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 - 1;
					moveup = true;
					break;
				// Walks onto a mine. The row is advanced first, so the matrixGO lookup below reads
				// the mine's own cell.
				case 30:// mine
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					
					playerI4 = playerI4 - 1;
					
					// Mines this player placed are tagged "Player4Mine" in BombButtonCall and do
					// not go off under it. Any other mine gets Blast.
					if(Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag != "Player4Mine")
					{
						
						MineScript  mineScript=Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4].GetComponent<MineScript>();
						
						mineScript.Blast();
						
					}
					
					moveup = true;
					
					break;
				case 34://gum
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					
					
					playerI4 = playerI4 - 1;
					
					// Gum this player placed carries "player4_gum" and is passed over. Other gum
					// calls GumStick.
					if(Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag != "player4_gum")
					{
						
						GumScript   gumScript=Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4].GetComponent<GumScript>();
						
						gumScript.GumStick();
						
					}
					
					moveup = true;
					
					break;
					
				// The player still steps into the enemy's cell before PlayerHit runs, so the hit
				// is recorded at the new row. The cell value 41, 42 or 43 becomes the hitter
				// number 1, 2 or 3.
				case 41:// enemy 1
				case 42 :// enemy 2
				case 43 :// enemy 3
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					
					
					playerI4 = playerI4 - 1;
					moveup = true;
					
					switch(cellAhead) {
					case 41:
						PlayerHit(1);
						
						break;
					case 42:
						PlayerHit(2);
						
						break;
					case 43:
						PlayerHit(3);
						
						break;
					}
					
					break;
				// Walks in with no other effect.
				case 44:// explode
					
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					playerI4 = playerI4 - 1;
					moveup = true;
					
					break;
					
				}
				
				
				// Once the player has moved, the cell it left is one row down. Its 9000 marker is
				// turned back into 7 so that the cell reads as empty.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] == 9000) {
					Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] = 7;
				}
				// The new cell is not stamped while it holds a mine, gum or bomb value, so those
				// values stay visible to the code that checks for them. Any other cell goes
				// through playersetting.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 30 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 34 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 8 ) {
					
					playersetting();
				}
				
				
				
				
				
			}
			
			
			
		}
		
		else if ( movedown && !Player.GamePause && PlayerPause4==false ) {
			// Stepping down: same flow as up with y - 0.6 and row + 1, and animator direction 0.
			if (mytransform != TargetLocation) {
				mytransform = transform.localPosition;
				
				animator.SetInteger ("Direction", 0);
				
				animator.enabled = true;
				
				
			} else {
				
				
				DirectionOfRocket = animator.GetInteger ("Direction");
				
				cellAhead = Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4]; 
				
				switch(cellAhead)
				{
				case 7:
				case 9:
				case 90:
				case 900:
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					// Example: y -1.29 becomes -1.89, and the row goes from 10 to 11.
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					playerI4 = playerI4 + 1;
					
					
					movedown = true;
					break;
					
				case 8:
					
					int finaltarget = 0;
					int bombtarget = 0;
					
					// Downward push: the scan runs from two rows below toward row 14. If every row
					// to the bound is open, no push starts.
					if (Allref.ScriptOfRandomLevel.matrix [playerI4 + 2, playerJ4] == 7 && PushBomb == true) {
						
						for (int i = playerI4 + 2; i < 15; i++) {
							
							if (Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 7 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 10 || 
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 11 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 12 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 13 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 14 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 15 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 16 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 17 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 18 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 19 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 20 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 21 || Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 30 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [i, playerJ4] == 34)
								finaltarget = i;
							else {
								bombtarget = finaltarget;
								
								// Stopped by name before restarting, as in the upward push.
								StopCoroutine ("throwingbombdown");
								
								StartCoroutine ("throwingbombdown", bombtarget);
								break;
							}
							
						} 
					}
					break;
				case 10:// no power
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					// Removal indexes playerI4 + 1 because the row is only advanced afterwards.
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					
					movedown = true;
					break;
				case 11:// Speed
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						// Same 0.03 reduction as stepping up.
						speedconstant -= 0.03f;
						
					}
					
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					
					movedown = true;
					break;
				case 12:// Bomb_pow
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						Bombpower = Bombpower + 1;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					
					movedown = true;
					break;
				case 13:// protection
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						ProtectionShieldBool = true;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					
					movedown = true;
					break;
				case 14:// fire
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 14;
						
						PowerCounter = 0;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					movedown = true;
					break;
				case 15:// mine
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 15;
						
						PowerCounter = 0;
						
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
						switch(cellAhead) {
						case 12:
						case 13:
						case 18:
						case 19:
							Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
							
							Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
							break;
						default:
							break;
						}}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					movedown = true;
					break;
				case 16:// rocket
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 16;
						
						PowerCounter = 0;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					
					movedown = true;
					break;
				case 17:// gun
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 17;
						
						PowerCounter = 0;
						
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					
					movedown = true;
					break;
				case 18:// push
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						PushBomb = true;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					movedown = true;
					break;
				case 19:// More Bombs
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						NumberOfBomb++;
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					movedown = true;
					break;
				case 20:// fire ball
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 20;
						
						PowerCounter = 0;
						
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					movedown = true;
					break;
				case 21:// ice
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 21;
						
						PowerCounter = 0;
						
						
					}
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					switch (Category.LevelCategory) {
						
					case 1:
						break;
					case 2:
						{
							switch(cellAhead) {
							case 12:
							case 13:
							case 18:
							case 19:
								Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
								
								Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
								break;
							default:
								break;
							}
						}
						break;
					case 3:
						Allref.ScriptOfRandomLevel.matrix[playerI4+1,playerJ4]=7;
						
						Allref.ScriptOfRandomLevel.matrixGO[playerI4+1,playerJ4].SetActive(false);
						break;
						
					}
					
					playerI4 = playerI4 + 1;
					movedown = true;
					break;
				case 30:// mine
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					// Advancing the row first makes matrixGO point at the mine cell just entered.
					playerI4 = playerI4 + 1;
					
					if(Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag != "Player4Mine")
					{
						
						MineScript  mineScript=Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4].GetComponent<MineScript>();
						
						mineScript.Blast();
						
					}
					
					
					movedown = true;
					
					break;
				case 34://gum
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					playerI4 = playerI4 + 1;
					
					// Gum tagged by this player is skipped. Other gum sticks.
					if(Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag != "player4_gum")
					{
						
						GumScript   gumScript=Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4].GetComponent<GumScript>();
						
						gumScript.GumStick();
						
					}
					
					
					movedown = true;
					
					break;
					
				case 41:// enemy 1
				case 42 :// enemy 2
				case 43 :// enemy 3
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					// Moves into the enemy cell, then reports the hit with the hitter number taken
					// from the cell value.
					playerI4 = playerI4 + 1;
					movedown = true;
					
					switch(cellAhead) {
					case 41:
						PlayerHit(1);
						
						break;
					case 42:
						PlayerHit(2);
						
						break;
					case 43:
						PlayerHit(3);
						
						break;
					}
					
					break;
				case 44:// explode
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					playerI4 = playerI4 + 1;
					movedown = true;
					
					break;
					
				}
				
				// After a downward step the previous cell is one row up. It is reset from 9000 to
				// 7.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] == 9000) {
					Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] = 7;
				}
				// The same stamp rule as the upward branch: no stamp over 30, 34 or 8.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 30 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 34 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 8 ) {
					
					playersetting();
				}
				
			}
		}
		else if ( moveleft && !Player.GamePause && PlayerPause4==false ) {
			// Stepping left: x - 0.6, column - 1, animator direction 3. Pickups go through
			// LeftCommonMethod instead of inline code.
			if (mytransform != TargetLocation) {
				mytransform = transform.localPosition;
				
				animator.SetInteger ("Direction", 3);
				
				animator.enabled = true;
				
				
			} else {
				DirectionOfRocket = animator.GetInteger ("Direction");
				
				cellAhead = Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1]; 
				
				switch(cellAhead)
				{
				case 7:
					
				case 9:
				case 90:
				case 900:
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					// Example: x 1.45 becomes 0.85, and the column goes from 13 to 12.
					TargetLocation = new Vector3 (mytransform.x - 0.6f, mytransform.y, mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0,ac,speedconstant,new Vector3(1, 1, 1));
					
					
					playerJ4 = playerJ4 - 1;
					moveleft = true;
					break;
				case 8:
					int finaltarget=0;
					int bombtarget=0;
					
					
					// Leftward push scans from two columns left toward column 0 and stops at the
					// first blocker.
					if(Allref.ScriptOfRandomLevel.matrix[playerI4,playerJ4-2]==7 && PushBomb)
					{
						for(int i=playerJ4-2;i>=0;i--)
						{
							
							if(Allref.ScriptOfRandomLevel.matrix[playerI4,i]==7 || Allref.ScriptOfRandomLevel.matrix[playerI4,i]==10 || 
							   
							   Allref.ScriptOfRandomLevel.matrix[playerI4,i]==11 || Allref.ScriptOfRandomLevel.matrix[playerI4,i]==12 ||
							   
							   Allref.ScriptOfRandomLevel.matrix[playerI4,i]==13 || Allref.ScriptOfRandomLevel.matrix[playerI4,i]==14 ||
							   
							   Allref.ScriptOfRandomLevel.matrix[playerI4,i]==15 || Allref.ScriptOfRandomLevel.matrix[playerI4,i]==16 ||
							   
							   Allref.ScriptOfRandomLevel.matrix[playerI4,i]==17 || Allref.ScriptOfRandomLevel.matrix[playerI4,i]==18 ||
							   
							   Allref.ScriptOfRandomLevel.matrix[playerI4,i]==19 || Allref.ScriptOfRandomLevel.matrix[playerI4,i]==20 ||
							   
							   Allref.ScriptOfRandomLevel.matrix[playerI4,i]==21 || Allref.ScriptOfRandomLevel.matrix[playerI4,i]==30 ||
							   
							   Allref.ScriptOfRandomLevel.matrix[playerI4,i]==34)
								finaltarget=i;
							
							else
							{
								bombtarget=finaltarget;
								
								StopCoroutine("throwingbombleft");
								
								StartCoroutine("throwingbombleft",bombtarget);
								break;
								
							}
							
							
							
							
						}
						
						
					}
					
					break;
				case 10:// no power
					// LeftCommonMethod does the snap, the tween, the category removal and the
					// column decrement. It reads cellAhead, which was set just above.
					LeftCommonMethod();
					break;
				case 11:// Speed
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						// Applied before LeftCommonMethod so that the tween started there already
						// uses the reduced value.
						speedconstant -= 0.03f;
						
					}
					
					LeftCommonMethod();
					
					break;
				case 12:// Bomb_pow
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						Bombpower = Bombpower + 1;
						
					}
					
					LeftCommonMethod();
					
					break;
				case 13:// protection
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						ProtectionShieldBool = true;
						
					}
					
					LeftCommonMethod();
					
					break;
				case 14:// fire
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 14;
						
						PowerCounter = 0;
						
						
					}
					
					LeftCommonMethod();
					
					break;
				case 15:// mine
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 15;
						
						PowerCounter = 0;
						
						
					}
					
					LeftCommonMethod();
					
					
					
					break;
				case 16:// rocket
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 16;
						
						PowerCounter = 0;
						
					}
					
					LeftCommonMethod();
					
					
					
					break;
				case 17:// gun
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 17;
						
						PowerCounter = 0;
						
						
					}
					
					LeftCommonMethod();
					break;
				case 18:// push
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						PushBomb = true;
						
					}
					LeftCommonMethod();
					
					break;
				case 19:// More Bombs
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						NumberOfBomb++;
					}
					LeftCommonMethod();
					break;
				case 20:// fire ball
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 20;
						
						PowerCounter = 0;
						
						
					}
					LeftCommonMethod();
					break;
				case 21:// ice
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 21;
						
						PowerCounter = 0;
						
						
					}
					LeftCommonMethod();
					break;
				case 30:// mine
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x - 0.6f, mytransform.y, mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0,ac,speedconstant,new Vector3(1, 1, 1));
					
					// Column updated first so that the tag check reads the entered mine's object.
					playerJ4 = playerJ4 - 1;
					if(Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag != "Player4Mine")
					{
						
						MineScript  mineScript=Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4].GetComponent<MineScript>();
						
						mineScript.Blast();
						
					}
					
					moveleft = true;
					
					break;
				case 34://gum
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x - 0.6f, mytransform.y, mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0,ac,speedconstant,new Vector3(1, 1, 1));
					
					playerJ4 = playerJ4 - 1;
					if(Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag != "player4_gum")
					{
						
						GumScript  gumScript=Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4].GetComponent<GumScript>();
						
						gumScript.GumStick();
						
						
					}
					
					moveleft = true;
					
					break;
				case 41:// enemy 1
				case 42 :// enemy 2
				case 43 :// enemy 3
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x - 0.6f, mytransform.y, mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0,ac,speedconstant,new Vector3(1, 1, 1));
					
					// Moves into the enemy cell before PlayerHit, so the death is recorded at the
					// new column.
					playerJ4 = playerJ4 - 1;
					
					moveleft = true;
					
					switch(cellAhead) {
					case 41:
						PlayerHit(1);
						
						break;
					case 42:
						PlayerHit(2);
						
						break;
					case 43:
						PlayerHit(3);
						
						break;
					}
					
					break;
				case 44:// explode
					
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x - 0.6f, mytransform.y, mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0,ac,speedconstant,new Vector3(1, 1, 1));
					
					playerJ4 = playerJ4 - 1;
					moveleft = true;
					
					break;
				}
				
				// The cell left behind is one column to the right. Its 9000 marker is cleared back
				// to 7.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] == 9000) {
					Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] = 7;
				}
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 30 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 34 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 8 ) {
					
					playersetting();
				}
				
				
				
				
			}
			
		}
		else if ( moveright && !Player.GamePause && PlayerPause4==false ) {
			// Stepping right: x + 0.6, column + 1, animator direction 1. Pickups go through
			// RightCommonMethod.
			if (mytransform != TargetLocation) {
				mytransform = transform.localPosition;
				
				animator.SetInteger ("Direction", 1);
				
				animator.enabled = true;
				
				
			} else {
				DirectionOfRocket = animator.GetInteger ("Direction");
				cellAhead = Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1]; 
				
				switch(cellAhead) {
				case 7:
				case 9:
				case 90:
				case 900:
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					mytransform = transform.localPosition;
					// Example: x 1.45 becomes 2.05, and the column goes from 13 to 14.
					TargetLocation = new Vector3 (mytransform.x + 0.6f, mytransform.y, mytransform.z);
					
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));						    
					
					playerJ4 = playerJ4 + 1;
					moveright = true;
					break;
				case 8:
					int finaltarget = 0;
					int bombtarget = 0;
					
					
					if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 2] == 7 && PushBomb) {
						
						// Rightward push scans toward column 17. If every column up to that bound
						// is open, no push starts.
						for (int i = playerJ4 + 2; i < 18; i++) {
							
							if (Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 7 || Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 10 || 
							    
							    Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 11 || Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 12 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 13 || Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 14 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 15 || Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 16 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 17 || Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 18 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 19 || Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 20 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 21 || Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 30 ||
							    
							    Allref.ScriptOfRandomLevel.matrix [playerI4, i] == 34)
								finaltarget = i;
							else {
								bombtarget = finaltarget;
								
								StopCoroutine ("throwingbombright");
								
								StartCoroutine ("throwingbombright", bombtarget);
								break;
							}
							
						}
					} 
					break;
				case 10:// no power
					// RightCommonMethod relies on cellAhead, which was read at the top of this
					// step.
					RightCommonMethod();
					break;
				case 11:// Speed
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						// The reduction comes before RightCommonMethod, so this step's tween
						// already uses it.
						speedconstant -= 0.03f;
						
					}
					RightCommonMethod();
					break;
				case 12:// Bomb_pow
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						Bombpower = Bombpower + 1;
						
					}
					RightCommonMethod();
					break;
				case 13:// protection
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						ProtectionShieldBool = true;
						
					}
					RightCommonMethod();
					break;
				case 14:// fire
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 14;
						
						PowerCounter = 0;
						
						
					}
					RightCommonMethod();
					break;
				case 15:// mine
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 15;
						
						PowerCounter = 0;
						
						
					}
					RightCommonMethod();
					break;
				case 16:// rocket
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 16;
						
						PowerCounter = 0;
						
					}
					RightCommonMethod();
					break;
				case 17:// gun
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 17;
						
						PowerCounter = 0;
						
						
					}
					RightCommonMethod();
					break;
				case 18:// push
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						PushBomb = true;
						
					}
					RightCommonMethod();
					break;
				case 19:// More Bombs
					if (Category.LevelCategory == 3 || Category.LevelCategory == 2) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						NumberOfBomb++;
						
					}
					RightCommonMethod();
					break;
				case 20:// fire ball
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						PowerNumber = 20;
						
						PowerCounter = 0;
						
						
					}
					RightCommonMethod();
					break;
				case 21:// ice 
					if (Category.LevelCategory == 3) {
						
						if (HomeScript.SoundCount)
							audio.PlayOneShot (PowerGettingSound, 1);
						
						HasPower = true;
						
						
						PowerNumber = 21;
						
						PowerCounter = 0;
						
						
					}
					RightCommonMethod();
					break;
				case 30:// mine
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x + 0.6f, mytransform.y, mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					// Column advanced first so that matrixGO reads the entered mine's cell.
					playerJ4 = playerJ4 + 1;
					if(Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag != "Player4Mine")
					{
						
						MineScript  mineScript=Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4].GetComponent<MineScript>();
						
						mineScript.Blast();
						
					}
					
					moveright = true;
					
					break;
				case 34://gum
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x + 0.6f, mytransform.y, mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					playerJ4 = playerJ4 + 1;
					if(Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag != "player4_gum")
					{
						
						GumScript  gumScript=Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4].GetComponent<GumScript>();
						
						gumScript.GumStick();
						
						
					}
					
					moveright = true;
					
					break;
				case 41:// enemy 1
				case 42 :// enemy 2
				case 43 :// enemy 3
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x + 0.6f, mytransform.y, mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					// Enters the enemy's cell, then calls PlayerHit with 1, 2 or 3.
					playerJ4 = playerJ4 + 1;
					
					moveright = true;
					
					switch(cellAhead) {
					case 41:
						PlayerHit(1);
						
						break;
					case 42:
						PlayerHit(2);
						
						break;
					case 43:
						PlayerHit(3);
						
						break;
					}
					
					break;
				case 44:// explode
					
					
					AIS.Animation2D.StopAndRemoveAllAnimations (transform);
					
					transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
					
					mytransform = transform.localPosition;
					
					TargetLocation = new Vector3 (mytransform.x + 0.6f, mytransform.y, mytransform.z);
					OldTarget = TargetLocation;
					
					AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
					
					playerJ4 = playerJ4 + 1;
					moveright = true;
					
					break;
				}
				
				// After a rightward step the cell left behind is one column to the left. It is
				// reset from 9000 to 7.
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] == 9000) {
					Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] = 7;
				}
				if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 30 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 34 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 8 ) {
					
					playersetting();
				}
				
			}
			
			
			
		}
		
		
		
		
		
	}
	
	
	/// <summary>
	/// Places a bomb or spends a power at the player's cell. It acts only when the cell holds the
	/// 9000 marker and not a bomb, mine or gum value, the player is alive and neither pause gate is
	/// set. With a power held, no plain bomb is placed even if the power use is refused. Each power
	/// allows two successful uses: PowerCounter goes 0, 1, 2, and reaching 2 clears HasPower. A
	/// refused use undoes its increment, so it does not count.
	/// </summary>
	void BombButtonCall ()
	{
		if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 8 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 30 && Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] != 34  && PlayerHitBool == false  && !Player.GamePause && PlayerPause4==false) {
			// The 9000 marker is written by OnEnable, playersetting and a shielded PlayerHit, so
			// this gate fails while the cell holds anything else.
			if (Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] == 9000) {
				
				if (HasPower == true) {
					
					
					// Counted before the attempt. Every refusal branch below subtracts the 1
					// again. Example: 0 becomes 1 on a success, and a refusal goes 0 to 1 and back
					// to 0.
					PowerCounter = PowerCounter + 1;
					
					if (PowerCounter < 3) {
						switch (PowerNumber) {
							
						case 14:
							
							// Refused when facing down at row 13, left at column 1, up at row 1 or
							// right at column 14. The increment is undone.
							if (playerI4 == 13 && DirectionOfRocket == 0)
								
								PowerCounter = PowerCounter - 1;
							
							else if (playerJ4 == 1 && DirectionOfRocket == 3)
								
								PowerCounter = PowerCounter - 1;
							
							else if (playerI4 == 1 && DirectionOfRocket == 2)
								
								PowerCounter = PowerCounter - 1;
							
							else if (playerJ4 == 14 && DirectionOfRocket == 1)
								
								PowerCounter = PowerCounter - 1;
							
							else {
							
							// The check cell is two cells in the facing direction, for example row
							// + 2 when facing down.
							switch (DirectionOfRocket) {
								
							case 0:
								
								playerii = playerI4 + 2;
								
								playerjj = playerJ4;
								
								break;
								
							case 1:
								
								playerii = playerI4;
								
								playerjj = playerJ4 + 2;
								
								break;
								
							case 2:
								
								playerii = playerI4 - 2;
								
								playerjj = playerJ4;
								
								break;
								
							case 3:
								
								playerii = playerI4;
								
								playerjj = playerJ4 - 2;
								
								break;
								
							}
							
							// Refused when the cell two ahead holds 1, 4 or 6. Otherwise a
							// GrenadeOrg clone is created at the player's own cell and handed the
							// player's cell, the facing and player number 4.
							if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] != 1 && Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] != 4 && Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] != 6) {
								
								GameObject clone_grenade;
								
								clone_grenade = Instantiate (GrenadeOrg, Allref.ScriptOfRandomLevel.matrixposition [playerI4, playerJ4], Quaternion.identity)as GameObject;
								
								Transform newclone_grenade = clone_grenade.transform;
								
								// Names join row, column and a suffix. Row 10, column 13 gives
								// "1013gbomb".
								clone_grenade.name = playerI4.ToString () + playerJ4.ToString () + "gbomb";
	
		clone_grenade.SetActive (true);
								
								newclone_grenade.parent = BombOrgT.transform;
								
								
								grenaderotate  grenadeScript = clone_grenade.gameObject.GetComponent<grenaderotate>();
								
								grenadeScript.GrenadeFire (playerI4, playerJ4, DirectionOfRocket, 4);
								
								
								if (HomeScript.SoundCount)
									audio.PlayOneShot (RocketGrenateSound, 1);
								
								
							} else {
								
								PowerCounter = PowerCounter - 1;
								
							}
							
							}
							
							break;
							
						// Places a MineBombOrg clone at the player's cell and writes 30 there with
						// the clone in matrixGO. The "Player4Mine" tag is what lets Update's mine
						// case skip this player's own mines.
						case 15:
							
							GameObject clone_mine;
							
							clone_mine = Instantiate (MineBombOrg, Allref.ScriptOfRandomLevel.matrixposition [playerI4, playerJ4], Quaternion.identity)as GameObject;
							
							Transform newclone_mine = clone_mine.transform;
							
							
							clone_mine.name = playerI4.ToString () + playerJ4.ToString () + "mbomb";
							
							
		clone_mine.SetActive (true);
							
							newclone_mine.parent = BombOrgT.transform;
							
		
							Allref.ScriptOfRandomLevel.matrix[playerI4,playerJ4]=30;
		
							Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4]=clone_mine;
							
							Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag = "Player4Mine";
							
							
							MineScript  mineScript=clone_mine.gameObject.GetComponent<MineScript>();
							
							mineScript.BombPlanted (playerI4, playerJ4, 4);
							
							
							if (HomeScript.SoundCount)
								audio.PlayOneShot (GumMineSound, 1);
							
							
							break;
							
						// Fires a RocketOrg clone from the player's cell in the facing direction.
						// Unlike the mine and gum, the grid cell is not changed.
						case 16:
							
							GameObject clone_rocket;
							
							clone_rocket = Instantiate (RocketOrg, Allref.ScriptOfRandomLevel.matrixposition [playerI4, playerJ4], Quaternion.identity)as GameObject;
							
							Transform newclone_rocket = clone_rocket.transform;
							
							
							clone_rocket.name = playerI4.ToString () + playerJ4.ToString () + "rbomb";
							
							
		clone_rocket.SetActive (true);
							
							newclone_rocket.parent = BombOrgT.transform;
							
							
							
							
							RocketScript  rocketScript=clone_rocket.gameObject.GetComponent<RocketScript>();
							
							rocketScript.RocketFire (playerI4, playerJ4, DirectionOfRocket, 4);
							
							
							if (HomeScript.SoundCount)
								audio.PlayOneShot (RocketGrenateSound, 1);
							
							
							
							break;
							
						// Puts a GumOrg clone at the player's cell, writes 34 and tags it
						// "player4_gum", which Update's gum case checks to pass over this player's
						// own gum.
						case 17:
							
							GameObject clone_gb_gum;
							
							clone_gb_gum = Instantiate (GumOrg, Allref.ScriptOfRandomLevel.matrixposition [playerI4, playerJ4], Quaternion.identity)as GameObject;
							
							
							Transform newclone_gb_gum = clone_gb_gum.transform;
							
							clone_gb_gum.name = playerI4.ToString () + playerJ4.ToString () + "gum";
							
							
		clone_gb_gum.SetActive (true);
							
							newclone_gb_gum.parent = BombOrgT.transform;
							
	
							Allref.ScriptOfRandomLevel.matrix[playerI4,playerJ4]=34;
	
							Allref.ScriptOfRandomLevel.matrixGO[playerI4,playerJ4]=clone_gb_gum;
							
							Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4].tag = "player4_gum";
							
							GumScript  gumScript=clone_gb_gum.gameObject.GetComponent<GumScript>();
							
							gumScript.GumPlanted (playerI4, playerJ4);
							
							if (HomeScript.SoundCount)
								audio.PlayOneShot (GumMineSound, 1);
							
							break;
							
						// Fire-ball use checks the cell one step in the facing direction.
						case 20:
							
							switch (DirectionOfRocket) {
								
							case 0:
								
								playerii = playerI4 + 1;
								
								playerjj = playerJ4;
								
								break;
								
							case 1:
								
								playerii = playerI4;
								
								playerjj = playerJ4 + 1;
								
								break;
								
							case 2:
								playerii = playerI4 - 1;
								
								
								playerjj = playerJ4;
								
								break;
								
							case 3:
								
								playerii = playerI4;
								
								playerjj = playerJ4 - 1;
								
								break;
								
							}
							
							// Refused, and the count undone, when that cell holds 1, 2, 3, 4, 5, 6
							// or 8. Otherwise an IceOrg clone is created on that cell and given
							// the player's cell and facing.
							if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 1) {
								PowerCounter = PowerCounter - 1;
								
								
							} else  if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 2) {
								
								PowerCounter = PowerCounter - 1;
								
							} else  if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 3) {
								PowerCounter = PowerCounter - 1;
								
								
							} else  if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 4) {
								PowerCounter = PowerCounter - 1;
								
								
							} else if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 5) {
								PowerCounter = PowerCounter - 1;
								
								
							} else  if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 6) {
								PowerCounter = PowerCounter - 1;
								
								
							} else  if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 8) {
								PowerCounter = PowerCounter - 1;
								
								
							} else {
								
								GameObject clone_fire_ice;
								
								clone_fire_ice = Instantiate (IceOrg, Allref.ScriptOfRandomLevel.matrixposition [playerii, playerjj], Quaternion.identity)as GameObject;
								
								Transform newclone_fire_ice = clone_fire_ice.transform;
								
								clone_fire_ice.name = playerI4.ToString () + playerJ4.ToString () + "ices";
								
								
		clone_fire_ice.SetActive (true);
								
								newclone_fire_ice.parent = BombOrgT.transform;
								
								IceScript  iceScript=clone_fire_ice.gameObject.GetComponent<IceScript>();
								
								
								iceScript.FireFire (playerI4, playerJ4, DirectionOfRocket);
								
								
								if (HomeScript.SoundCount)
									audio.PlayOneShot (FireIceSound, 1);
							}
							break;
							
							
						// Ice use also checks one cell ahead, but refuses only on 1, 4, 6 or 8. It
						// then creates a FireOrg clone on that cell with player number 4.
						case 21:
							
							switch (DirectionOfRocket) {
								
							case 0:
								
								playerii = playerI4 + 1;
								
								playerjj = playerJ4;
								
								break;
								
							case 1:
								
								playerii = playerI4;
								
								playerjj = playerJ4 + 1;
								
								break;
								
							case 2:
								playerii = playerI4 - 1;
								
								
								playerjj = playerJ4;
								
								break;
								
							case 3:
								
								playerii = playerI4;
								
								playerjj = playerJ4 - 1;
								
								break;
								
							}
							
							if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 1) {
								PowerCounter = PowerCounter - 1;
								
								
							} else  if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 4) {
								PowerCounter = PowerCounter - 1;
								
							} else  if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 6) {
								PowerCounter = PowerCounter - 1;
								
								
							} else  if (Allref.ScriptOfRandomLevel.matrix [playerii, playerjj] == 8) {
								PowerCounter = PowerCounter - 1;
								
								
							} else {
								
								GameObject clone_fire_fire;
								
								clone_fire_fire = Instantiate (FireOrg, Allref.ScriptOfRandomLevel.matrixposition [playerii, playerjj], Quaternion.identity)as GameObject;
								
								Transform newclone_fire_fire = clone_fire_fire.transform;
								
								
								clone_fire_fire.name = playerI4.ToString () + playerJ4.ToString () + "fir";
								
								
		clone_fire_fire.SetActive (true);
								
								newclone_fire_fire.parent = BombOrgT.transform;
								
								
								FireScript  fireScript=clone_fire_fire.gameObject.GetComponent<FireScript>();
								
								
								fireScript.FireFire (playerI4, playerJ4, DirectionOfRocket, 4);
								
								
								if (HomeScript.SoundCount)
									audio.PlayOneShot (FireIceSound, 1);
							}
							break;
						}
						// The second successful use ends the power. Example: counter 0, use gives
						// 1, use gives 2, HasPower is cleared and the next call places a plain
						// bomb again.
						if (PowerCounter == 2) {
							
							
							HasPower = false;
							
							
						}
					}
				}
				
				else if (NumberOfBomb > 0) {
					
					
					NumberOfBomb--;
					
					GameObject clone;
					
					clone = Instantiate (BombOrg, Allref.ScriptOfRandomLevel.matrixposition [playerI4, playerJ4], Quaternion.identity)as GameObject;
					
					// The tag names the owner. throwmethodscombine turns it back into 4 when the
					// bomb is pushed.
					clone.tag = "player4_bomb";
					
					Transform newclone = clone.transform;
					var vv = clone.transform.position;
					// The z of the bomb clone is raised by 0.1 before it is named and parented.
					vv.z += 0.1f;
					clone.transform.position = vv;
		
					clone.name = playerI4.ToString () + playerJ4.ToString () + "bomb";
					
					
		clone.SetActive (true);
					
					newclone.parent = BombOrgT.transform;
					
					
					
					
					// Writing 8 under the player is what Playermoves sees next tick as a bomb
					// under it, which starts the flee choice.
					Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] = 8;
		
					
					Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4] = clone;
					
					
					BombScript  bombScript = clone.gameObject.GetComponent<BombScript>();
					
					
					// CheckBombPowers is called before BombPlanted, which gets the cell and player
					// number 4.
					bombScript.CheckBombPowers ();
					
					bombScript.BombPlanted (playerI4, playerJ4, 4);
					
					
					
					if (HomeScript.SoundCount)
						audio.PlayOneShot (GumMineSound, 1);
					

				}  
				
			}
		} 
	}
	
	/// <summary>
	/// Maps a bomb's owner tag to a player number from 1 to 4. A tag that matches no case returns
	/// whatever returnvalue held from the previous call, or 0 before any match.
	/// </summary>
	int  throwmethodscombine (string  tags)
	{
		
		switch (tags) {
			
		case "player1_bomb":
			
			returnvalue = 1;
			
			break;
		case "player2_bomb":
			
			returnvalue = 2;
			
			break;
		case "player3_bomb":
			
			returnvalue = 3;
			
			break;
		case "player4_bomb":
			
			returnvalue = 4;
			
			break;
			
		}
		
		return returnvalue;
		
	}
	
	/// <summary>
	/// Pushes the bomb one column right of the player to column finaltarget1 of the same row.
	/// Before its first yield it clears the bomb cell to 7, starts the bomb's tween, looks up the
	/// owner and stops the bomb's Blast. After 0.22 seconds, a little longer than the 0.2 tween
	/// value, it re-plants the bomb at the target for the same owner and restarts Blast with 0.
	/// </summary>
	IEnumerator throwingbombright (int finaltarget1)
	{
		
		// Done before the first yield, so the player's next frame already sees an open cell ahead.
		Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] = 7;
		
		AIS.Animation2D.DoAnimate (Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 + 1].transform, Allref.ScriptOfRandomLevel.matrixposition [playerI4, finaltarget1], Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, 0.2f, new Vector3 (1, 1, 1));
		
		
		BombScript  clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 + 1].gameObject.GetComponent<BombScript>();
		int  valueofthrow = throwmethodscombine (Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 + 1].gameObject.tag);
		// The line is read now: the player may turn during the wait.
		int rowofthrow = playerI4;
		
		// The pending blast from the first planting is halted so that the bomb goes off from its
		// new cell.
		clonescriptbb.StopCoroutine ("Blast");
		
		
		yield return new WaitForSeconds(0.22f);
		
		clonescriptbb.BombPlanted (rowofthrow, finaltarget1, valueofthrow);
		
		
		clonescriptbb.StartCoroutine ("Blast", 0);
		
		
		
	}   
	
	/// <summary>
	/// Same push toward smaller columns: the bomb one column left travels to column finaltarget1 on
	/// the player's row.
	/// </summary>
	IEnumerator throwingbombleft (int finaltarget1)
	{
		
		Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] = 7;
		
		AIS.Animation2D.DoAnimate (Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 - 1].transform, Allref.ScriptOfRandomLevel.matrixposition [playerI4, finaltarget1], Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, 0.2f, new Vector3 (1, 1, 1));
		
		
		BombScript  clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 - 1].gameObject.GetComponent<BombScript>();
		
		int  valueofthrow = throwmethodscombine (Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 - 1].gameObject.tag);
		// Row captured before the wait.
		int rowofthrow = playerI4;
		
		clonescriptbb.StopCoroutine ("Blast");
		
		
		yield return new WaitForSeconds(0.22f);
		
		clonescriptbb.BombPlanted (rowofthrow, finaltarget1, valueofthrow);
		
		
		clonescriptbb.StartCoroutine ("Blast", 0);
		
		
		
	}    
	
	/// <summary>
	/// Push down a column: the bomb one row below moves to row finaltarget1 in the player's column.
	/// </summary>
	IEnumerator throwingbombdown (int finaltarget1)
	{
		Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] = 7;
		
		AIS.Animation2D.DoAnimate (Allref.ScriptOfRandomLevel.matrixGO [playerI4 + 1, playerJ4].transform, Allref.ScriptOfRandomLevel.matrixposition [finaltarget1, playerJ4], Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, 0.2f, new Vector3 (1, 1, 1));
		
		
		BombScript  clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO [playerI4 + 1, playerJ4].gameObject.GetComponent<BombScript>();
		int  valueofthrow = throwmethodscombine (Allref.ScriptOfRandomLevel.matrixGO [playerI4 + 1, playerJ4].gameObject.tag);
		// Column captured before the wait.
		int columnofthrow = playerJ4;
		clonescriptbb.StopCoroutine ("Blast");
		
		
		yield return new WaitForSeconds(0.22f);
		
		// Row comes from the scan and column from the value saved before the wait.
		clonescriptbb.BombPlanted (finaltarget1, columnofthrow, valueofthrow);
		
		
		clonescriptbb.StartCoroutine ("Blast", 0);
		
		
		
	}    
	
	
	/// <summary>
	/// Push up a column: the bomb one row above moves to row finaltarget1 in the player's column,
	/// with the same stop, wait and re-plant order as the other three.
	/// </summary>
	IEnumerator throwingbombup (int finaltarget1)
	{
		
		Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] = 7;
		AIS.Animation2D.DoAnimate (Allref.ScriptOfRandomLevel.matrixGO [playerI4 - 1, playerJ4].transform, Allref.ScriptOfRandomLevel.matrixposition [finaltarget1, playerJ4],Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, 0.2f, new Vector3 (1,1,1));
		
		
		
		BombScript  clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO [playerI4 - 1, playerJ4].gameObject.GetComponent<BombScript>();
		
		int  valueofthrow = throwmethodscombine (Allref.ScriptOfRandomLevel.matrixGO [playerI4 - 1, playerJ4].gameObject.tag);
		// Column captured before the wait.
		int columnofthrow = playerJ4;
		clonescriptbb.StopCoroutine ("Blast");
		
		
		yield return new WaitForSeconds(0.22f);
		
		clonescriptbb.BombPlanted (finaltarget1, columnofthrow, valueofthrow);
		
		
		clonescriptbb.StartCoroutine ("Blast", 0);
		
		
		
	}    
	
	
	
	/// <summary>
	/// A shared right step onto a pickup: snap, tween 0.6 in x, consume the pickup per level
	/// category, then advance the column. It relies on cellAhead holding the value of the cell
	/// being entered.
	/// </summary>
	void RightCommonMethod ()
	{
		AIS.Animation2D.StopAndRemoveAllAnimations (transform);
		
		
		transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
		
		mytransform = transform.localPosition;
		TargetLocation = new Vector3 (mytransform.x + 0.6f, mytransform.y, mytransform.z);
		
		OldTarget = TargetLocation;
		
		AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
		
		switch (Category.LevelCategory) {
			
		case 1:
			break;
		case 2:
		{
			switch(cellAhead) {
			case 12:
			case 13:
			case 18:
			case 19:
				Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] = 7;
				Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 + 1].SetActive (false);
				break;
			default:
				break;
				
			}}
			break;
		case 3:
			Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 + 1] = 7;
			Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 + 1].SetActive (false);
			break;
			
		}
		
		
		playerJ4 = playerJ4 + 1;
		moveright = true;  
		
	}
	
	/// <summary>
	/// Shared left step onto a pickup: snap, tween 0.6 in negative x, remove the pickup by level
	/// category, then lower the column. Like RightCommonMethod, it reads cellAhead for the value
	/// being entered.
	/// </summary>
	void LeftCommonMethod ()
	{
		
		AIS.Animation2D.StopAndRemoveAllAnimations (transform);
		
		
		transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
		
		mytransform = transform.localPosition;
		
		TargetLocation = new Vector3 (mytransform.x - 0.6f, mytransform.y, mytransform.z);
		OldTarget = TargetLocation;
		
		AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
		
		switch (Category.LevelCategory) {
			
		case 1:
			break;
		case 2:
		{
			switch(cellAhead) {
			case 12:
			case 13:
			case 18:
			case 19:
				// The index is playerJ4 - 1 because the column is only lowered at the end.
				Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] = 7;
				Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 - 1].SetActive (false);
				break;
			default:
				break;
				
			}}
			break;
		case 3:
			Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4 - 1] = 7;
			Allref.ScriptOfRandomLevel.matrixGO [playerI4, playerJ4 - 1].SetActive (false);
			break;
			
		}
		
		
		playerJ4 = playerJ4 - 1;
		moveleft = true;
		
	}
	
	
	/// <summary>
	/// Downward counterpart: tween -0.6 in y, remove the pickup one row below according to
	/// category, then raise the row. It relies on cellAhead holding the entered cell's value.
	/// </summary>
	void DownCommonMethod ()
	{
		
		AIS.Animation2D.StopAndRemoveAllAnimations (transform);
		
		transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
		
		mytransform = transform.localPosition;
		TargetLocation = new Vector3 (mytransform.x, mytransform.y - 0.6f, mytransform.z);
		
		OldTarget = TargetLocation;
		
		AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
		
		switch (Category.LevelCategory) {
			
		case 1:
			break;
		case 2:
		{
			switch(cellAhead) {
			case 12:
			case 13:
			case 18:
			case 19:
				// Removal happens before the row increment, so + 1 still points at the cell being
				// entered.
				Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] = 7;
				Allref.ScriptOfRandomLevel.matrixGO [playerI4 + 1, playerJ4].SetActive (false);
				break;
			default:
				break;
				
			}}
			break;
		case 3:
			Allref.ScriptOfRandomLevel.matrix [playerI4 + 1, playerJ4] = 7;
			Allref.ScriptOfRandomLevel.matrixGO [playerI4 + 1, playerJ4].SetActive (false);
			break;
			
		}
		
		
		playerI4 = playerI4 + 1;
		
		movedown = true;
		
		
	}
	
	/// <summary>
	/// Upward counterpart: tween +0.6 in y, remove the pickup one row above by category, then lower
	/// the row.
	/// </summary>
	void UpCommonMethod ()
	{
		
		AIS.Animation2D.StopAndRemoveAllAnimations (transform);
		
		
		transform.localPosition = new Vector3 (OldTarget.x, OldTarget.y, transform.localPosition.z);
		
		mytransform = transform.localPosition;
		TargetLocation = new Vector3 (mytransform.x, mytransform.y + 0.6f, mytransform.z);
		
		OldTarget = TargetLocation;
		
		AIS.Animation2D.DoAnimate (transform, TargetLocation, Animation2D.AnimationMode.MoveFromGivenPos, false, 0, ac, speedconstant, new Vector3 (1, 1, 1));
		
		switch (Category.LevelCategory) {
			
		case 1:
			break;
		case 2:
		{
			switch(cellAhead) {
			case 12:
			case 13:
			case 18:
			case 19:
				Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] = 7;
				Allref.ScriptOfRandomLevel.matrixGO [playerI4 - 1, playerJ4].SetActive (false);
				break;
			default:
				break;
				
			}}
			break;
		case 3:
			Allref.ScriptOfRandomLevel.matrix [playerI4 - 1, playerJ4] = 7;
			Allref.ScriptOfRandomLevel.matrixGO [playerI4 - 1, playerJ4].SetActive (false);
			break;
			
		}
		
		
		playerI4 = playerI4 - 1;
		
		moveup = true;
		
		
	}
	
	/// <summary>
	/// Handles a hit at the player's current cell. With a shield, the shield is used up, the cell
	/// is re-marked 9000 and the sprite flashes. Without one, the player dies: the cell is cleared
	/// to 7, movement and the move timer stop, the death animation runs and score is applied. Only
	/// hitter number 1 scores here. Callers in Update pass 1, 2 or 3, taken from the enemy cell
	/// value.
	/// </summary>
	public void PlayerHit (int HiterplayerNO)
	{
		
		if (ProtectionShieldBool) {
			
			ProtectionShieldBool = false;
			
			// Re-stamping keeps BombButtonCall usable at the cell where the hit happened.
			Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] = 9000;
			
			StartCoroutine (playerHitAnimation ());
			
		} else {
			
			
			
			
			Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] = 7;
			
			
			
			// Both flags are set at once, so BombButtonCall and Update stop acting on this same
			// frame.
			PlayerHitBool = true;
			
			PlayerPause4 = true;
			
			moveup = false;
			
			moveright = false;
			
			moveleft = false;
			
			movedown = false;
			
			// Stops new move choices. OnDisable later cancels the timer again.
			CancelInvoke ("Playermoves");
			
			StartCoroutine (playerDeadAnimation ());
			
			switch (HiterplayerNO) {
				
			case 1:
				// Hitter 1 adds 1000 to EnemyKilled_Score and recalculates. Cases 2 to 5 do
				// nothing.
				Allref.ScriptOfPlayer.EnemyKilled_Score+=1000;
				Allref.ScriptOfPlayer.ScoreCalculator();
				
				
				
				break;
				
			case 2:
				
				
				break;
				
			case 3:
				
				
				break;
			case 4:
				
				
				break;
				
			case 5:
				
				
				break;
			}
			
			
			// Cleared before the check below, so the last of players 2, 3 and 4 to die sees all
			// three flags false.
			Player4Live = false;
			
			// When players 2, 3 and 4 are all down, Extra_Score is set to 1000, the score is
			// recalculated and the level completes.
			if (!Player2.Player2Live && !Player3.Player3Live && !Player4Live) {
				Allref.ScriptOfPlayer.Extra_Score=1000;
				Allref.ScriptOfPlayer.ScoreCalculator();
				
				Allref.ScriptOfPlayer.LevelComplete();
				
				
			}
			
			
			
			
			if (HomeScript.SoundCount)
				audio.PlayOneShot (PlayerHitSound, 1);

			// Writes 7 again at the end, so the cell reads as empty after the death.
			Allref.ScriptOfRandomLevel.matrix [playerI4, playerJ4] = 7;
			
			
		}
		
		
	}
	
	/// <summary>
	/// Blinks the renderer: seven hide and show pairs, 0.1 seconds apart, 1.3 seconds in all,
	/// ending visible. Movement is not paused during it.
	/// </summary>
	IEnumerator playerHitAnimation ()
	{
		
		gameObject.renderer.enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.renderer.enabled = true;
		
	}   
	
	/// <summary>
	/// Alternates sprites 4 and 5 fourteen times at 0.1-second steps, 1.4 seconds in all, then
	/// hides the renderer and disables this component, which runs OnDisable.
	/// </summary>
	IEnumerator playerDeadAnimation ()
	{
		PlayerHitBool = true;
		moveup = false;
		moveright = false;
		moveleft = false;
		
		movedown = false;
		
		// The animator is switched off so that it does not overwrite the sprite frames set below.
		animator.enabled = false;
		player.sprite = idelimg [4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg [5];
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled = false;
		// Disabling ends the run. Enabling the component again goes through OnEnable and starts a
		// new one.
		this.enabled = false;
		
	}
	


}
