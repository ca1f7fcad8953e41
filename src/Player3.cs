/*
 * Drives a computer-controlled player on the level grid shared through Allref.ScriptOfRandomLevel.
 * In that grid, matrix holds an integer code per cell, matrixGO the object in that cell and
 * matrixposition its world position. OnEnable resets all state, puts the player on cell [10,4] and
 * one second later schedules Playermoves every 0.2 s; Playermoves only sets the four direction
 * flags and the moves state, and sometimes calls BombButtonCall. Update does the walking: once the
 * previous 0.6-unit tween has arrived, it reads the cell ahead and steps, takes a pickup, kicks a
 * bomb, sets off a foreign mine or gum, or dies through PlayerHit. The cell the player stands on
 * is marked 900 where playersetting allows and goes back to 7 when left, and a death ends with the
 * component disabled, which cancels the repeating AI.
 */
using System.Collections;
using AIS;
using UnityEngine;

public class Player3 : MonoBehaviour
{
	public Camera maincam;

	/// <summary>
	/// Easing curve handed to every Animation2D tween this class starts, both for the player's
	/// steps and for kicked bombs.
	/// </summary>
	public AISAnimationCurve ac;

	public Animator animator;

	public SpriteRenderer player;

	/// <summary>
	/// Sprites: index 0 is shown on enable, and 4 and 5 alternate in playerDeadAnimation, so the
	/// array needs at least six entries.
	/// </summary>
	public Sprite[] idelimg;

	/// <summary>
	/// Gives access to the level script (matrix, matrixGO, matrixposition) and to ScriptOfPlayer,
	/// which keeps the score and completes the level.
	/// </summary>
	public AllRefrence Allref;

	/// <summary>
	/// Direction flags set by the AI and read by Update. When several are true at once, Update
	/// serves only the first of up, down, left and right, in that order.
	/// </summary>
	private bool movedown;

	private bool moveup;

	private bool moveright;

	private bool moveleft;

	/// <summary>
	/// Prefabs cloned by BombButtonCall: the plain bomb, then mine, gum, rocket, grenade, fire and
	/// ice for the held powers 15, 17, 16, 14, 21 and 20.
	/// </summary>
	public GameObject BombOrg;

	public GameObject MineBombOrg;

	public GameObject GumOrg;

	public GameObject RocketOrg;

	public GameObject GrenadeOrg;

	public GameObject FireOrg;

	public GameObject IceOrg;

	/// <summary>
	/// Parent transform for every bomb and power object spawned here.
	/// </summary>
	public Transform BombOrgT;

	/// <summary>
	/// Row of the player's cell in the grid. Rows grow downward: a step up adds 0.6 to y and
	/// subtracts 1 from the row.
	/// </summary>
	public int playerI3;

	/// <summary>
	/// Column of the player's cell; a step right adds 0.6 to x and 1 to the column.
	/// </summary>
	public int playerJ3;

	/// <summary>
	/// Target cell worked out by BombButtonCall: two cells ahead for the grenade, one cell ahead
	/// for fire and ice.
	/// </summary>
	private int playerii;

	private int playerjj;

	/// <summary>
	/// Local position as last read in Update. While it differs from TargetLocation the step tween
	/// is still running and no new step starts; Unity's Vector3 comparison tolerates tiny float
	/// differences, so arrival is detected despite rounding.
	/// </summary>
	public Vector3 mytransform;

	public Vector3 TargetLocation;

	/// <summary>
	/// Target of the last step. Each new step first snaps the transform's x and y to it, so every
	/// step starts from the exact point the previous one aimed at, whatever drift the tween left.
	/// </summary>
	public Vector3 OldTarget;

	/// <summary>
	/// Plain bombs that can still be placed: 1 on enable, one more per pickup 19 in categories 2
	/// and 3, one less for each bomb placed by BombButtonCall.
	/// </summary>
	public int NumberOfBomb;

	/// <summary>
	/// Timing value passed to each step tween: 0.2 on enable and 0.03 lower per pickup 11 in
	/// category 3, so five such pickups give 0.05.
	/// </summary>
	public float speedconstant;

	/// <summary>
	/// Shield from pickup 13; PlayerHit spends it instead of killing the player.
	/// </summary>
	public bool ProtectionShieldBool;

	/// <summary>
	/// True while a power from pickups 14-17, 20 or 21 is held. BombButtonCall then uses the power
	/// instead of a plain bomb and clears this flag after the second use that goes through.
	/// </summary>
	public bool HasPower;

	/// <summary>
	/// Set by pickup 18; lets Update kick a bomb that lies directly ahead along the line of
	/// movement.
	/// </summary>
	public bool PushBomb;

	/// <summary>
	/// Set once the player is killed; BombButtonCall and playersetting do nothing while it is true.
	/// </summary>
	public bool PlayerHitBool;

	/// <summary>
	/// Blocks all movement in Update and bomb placement while true; PlayerHit sets it on death.
	/// </summary>
	public bool PlayerPause3;

	/// <summary>
	/// Code of the held power, the same number as the pickup cell it came from.
	/// </summary>
	public int PowerNumber;

	/// <summary>
	/// Uses of the held power so far; each power pickup resets it to 0.
	/// </summary>
	public int PowerCounter;

	/// <summary>
	/// Facing as the animator's Direction value: 0 down, 1 right, 2 up, 3 left. Read when a step
	/// starts, and used to aim rockets, grenades, fire and ice.
	/// </summary>
	public int DirectionOfRocket;

	/// <summary>
	/// Raised by one for each pickup 12 taken in categories 2 and 3.
	/// </summary>
	public int Bombpower;

	/// <summary>
	/// AI state for Playermoves: 1 look up, 2 look down, 3 look left, 4 look right, 5 place a bomb.
	/// </summary>
	public int moves;

	/// <summary>
	/// Code of the cell the current step heads into; set in Update and read by the four
	/// CommonMethod helpers to decide whether to remove the pickup there.
	/// </summary>
	private int cellAhead;

	/// <summary>
	/// Static flag that PlayerHit reads together with Player2.Player2Live and Player4.Player4Live
	/// to decide when the level is complete.
	/// </summary>
	public static bool Player3Live;

	/// <summary>
	/// Every sound in this class is played only while HomeScript.SoundCount is true.
	/// </summary>
	public AudioClip PowerGettingSound;

	public AudioClip FireIceSound;

	public AudioClip GumMineSound;

	public AudioClip RocketGrenateSound;

	public AudioClip PlayerHitSound;

	public AudioClip BtnSound;

	/// <summary>
	/// Keeps its value between calls of throwmethodscombine, so an unrecognised tag returns the
	/// last owner found, or 0 before any call matched.
	/// </summary>
	private int returnvalue;

	/// <summary>
	/// Stops the repeating AI whenever the component is disabled, which playerDeadAnimation does at
	/// the end of a death.
	/// </summary>
	void OnDisable()
	{
		CancelInvoke("Playermoves");
	}

	/// <summary>
	/// Marks the player's new cell as 900 wherever the level category lets the pickup there be
	/// consumed. In category 1 only open floor (7) is overwritten; in category 2 the pickups 12,
	/// 13, 18 and 19 are overwritten as well; category 3 always overwrites. A player that the
	/// step has killed marks nothing and keeps the 7 that PlayerHit wrote.
	/// </summary>
	private void playersetting()
	{
		if (PlayerHitBool)
		{
			return;
		}
		switch (Category.LevelCategory)
		{
		case 1:
		{
			int cell = Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3];
			if (cell == 7)
			{
				Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 900;
			}
			break;
		}
		case 2:
		{
			switch (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3])
			{
			case 12:
			case 13:
			case 18:
			case 19:
			case 7:
				Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 900;
				break;
			}
			break;
		}
		case 3:
			Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 900;
			break;
		}
	}

	/// <summary>
	/// Resets the player for a new round. The flags and positions are set before the AI is
	/// scheduled, and both invokes are cancelled first, so enabling again does not stack a second
	/// repeating Playermoves.
	/// </summary>
	private void OnEnable()
	{
		Player3Live = true;
		PlayerPause3 = false;
		gameObject.renderer.enabled = true;
		player.sprite = idelimg[0];
		// The start position and the start cell [10,4] belong together; changing one means
		// changing the other. The start cell is then marked 900 as occupied.
		transform.position = new Vector3(-3.953187f, -1.291829f, -1.1f);
		playerI3 = 10;
		playerJ3 = 4;
		Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 900;
		moves = 1;
		// Stretches y from the x rotation. localEulerAngles.x comes back in 0 to 360: an angle of
		// 300 becomes -60, then 30, sin 30 = 0.5 and scaleY = 0.7 / 0.5 = 1.4; an angle of 60 is
		// kept as it is and gives 0.7 / 0.866, about 0.81.
		float angle = transform.localEulerAngles.x;
		if (angle > 180f)
		{
			angle -= 360f;
			angle = 90f + angle;
		}
		float scaleY = 0.7f / Mathf.Sin(angle * Mathf.Deg2Rad);
		transform.localScale = new Vector3(1f, scaleY, 1.024107f);
		NumberOfBomb = 1;
		PushBomb = false;
		Bombpower = 1;
		PlayerHitBool = false;
		ProtectionShieldBool = false;
		speedconstant = 0.2f;
		HasPower = false;
		// The animator stays off until Update starts a step, so the idle sprite set above shows
		// first.
		animator = GetComponent<Animator>();
		animator.enabled = false;
		// All three positions start equal, so on Update's first frame the player counts as arrived
		// and can start a step at once.
		mytransform = transform.localPosition;
		TargetLocation = mytransform;
		OldTarget = mytransform;
		movedown = false;
		moveup = false;
		moveright = false;
		moveleft = false;
		CancelInvoke("callAI");
		CancelInvoke("Playermoves");
		// The AI starts one second after enabling; callAI then runs Playermoves first 0.1 s later
		// and every 0.2 s after that, so the first decision comes at 1.1 s.
		Invoke("callAI", 1f);
	}

	/// <summary>
	/// Starts the repeating AI tick; it runs until CancelInvoke in PlayerHit or OnDisable.
	/// </summary>
	private void callAI()
	{
		InvokeRepeating("Playermoves", 0.1f, 0.2f);
	}

	/// <summary>
	/// Makes one random decision and ends after a 0.2 s wait, because the while loop repeats only
	/// through continue, when the chosen neighbour is neither open floor (7) nor one of 41-44. A
	/// roll of 0-3 sets the matching direction flag if that neighbour is 7 and clears it if the
	/// neighbour is 41-44. A roll of 4 places a bomb and then sets the first open direction,
	/// checked up, down, left, right. If no neighbour is 7 or 41-44, only a roll of 4 leaves the
	/// loop.
	/// </summary>
	private IEnumerator player3AI()
	{
		while (true)
		{
			switch (Random.Range(0, 5))
			{
			case 0:
				if (Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 41 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 42 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 43 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 44)
				{
					moveup = false;
				}
				else if (Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 7)
				{
					moveup = true;
				}
				else
				{
					// continue re-rolls the direction; the break after the switch is reached only
					// by cases that made a decision.
					continue;
				}
				break;
			case 1:
				if (Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 41 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 42 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 43 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 44)
				{
					movedown = false;
				}
				else if (Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 7)
				{
					movedown = true;
				}
				else
				{
					continue;
				}
				break;
			case 2:
				if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 41 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 42 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 43 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 44)
				{
					moveleft = false;
				}
				else if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 7)
				{
					moveleft = true;
				}
				else
				{
					continue;
				}
				break;
			case 3:
				if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 41 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 42 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 43 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 44)
				{
					moveright = false;
				}
				else if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 7)
				{
					moveright = true;
				}
				else
				{
					continue;
				}
				break;
			case 4:
				BombButtonCall();
				if (Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 7)
				{
					moveup = true;
				}
				else if (Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 7)
				{
					movedown = true;
				}
				else if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 7)
				{
					moveleft = true;
				}
				else if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 7)
				{
					moveright = true;
				}
				break;
			}
			break;
		}
		yield return new WaitForSeconds(0.2f);
	}

	/// <summary>
	/// Runs every 0.2 s and only sets flags and the next state; Update does the moving. States 1-4
	/// look at the cell in their direction. On a bomb of its own (8) the player flees that way if
	/// the next cell is 7 and the one after is not 8, and the opposite way otherwise. A bomb right
	/// ahead clears that direction, and a walkable cell ahead sets that direction alone, or the
	/// opposite one if a bomb waits two ahead. Anything else clears all four flags.
	/// </summary>
	private void Playermoves()
	{
		switch (moves)
		{
		case 1:
			// Example: the player has just dropped a bomb, so its cell is 8. If the cell above is
			// 7 and the one above that is not 8, it walks up; otherwise it turns down, whatever
			// lies below.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] == 8)
			{
				if (Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 7 && Allref.ScriptOfRandomLevel.matrix[playerI3 - 2, playerJ3] != 8)
				{
					moveright = false;
					moveup = false;
					movedown = false;
					moveleft = false;
					moveup = true;
					moves = Random.Range(1, 5);
				}
				else
				{
					moveright = false;
					moveup = false;
					movedown = false;
					moveleft = false;
					movedown = true;
					moves = Random.Range(1, 5);
				}
			}
			else if (Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 8)
			{
				moveup = false;
				moves = Random.Range(1, 5);
			}
			else if (Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 34)
			{
				if (Allref.ScriptOfRandomLevel.matrix[playerI3 - 2, playerJ3] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] != 8)
				{
					movedown = false;
					moveleft = false;
					moveright = false;
					moveup = true;
					moves = Random.Range(1, 5);
				}
				else
				{
					movedown = true;
					moveleft = false;
					moveright = false;
					moveup = false;
					moves = Random.Range(1, 5);
				}
			}
			else
			{
				moveup = false;
				movedown = false;
				moveleft = false;
				moveright = false;
				// Random.Range with ints excludes its maximum, so this draw gives 1-5 and every
				// other draw 1-4. State 5, the bomb, therefore follows only a look that found the
				// way blocked.
				moves = Random.Range(1, 6);
			}
			break;
		case 2:
			// Mirror of state 1 for the row below: flee down from a bomb when the next two rows
			// allow it, otherwise go up.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] == 8)
			{
				if (Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 7 && Allref.ScriptOfRandomLevel.matrix[playerI3 + 2, playerJ3] != 8)
				{
					moveright = false;
					moveup = false;
					movedown = false;
					moveleft = false;
					movedown = true;
					moves = Random.Range(1, 5);
				}
				else
				{
					moveright = false;
					moveup = false;
					movedown = false;
					moveleft = false;
					moveup = true;
					moves = Random.Range(1, 5);
				}
			}
			else if (Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 8)
			{
				movedown = false;
				moves = Random.Range(1, 5);
			}
			else if (Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 34)
			{
				if (Allref.ScriptOfRandomLevel.matrix[playerI3 + 2, playerJ3] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] != 8)
				{
					moveleft = false;
					moveright = false;
					moveup = false;
					movedown = true;
					moves = Random.Range(1, 5);
				}
				else
				{
					moveleft = false;
					moveright = false;
					moveup = true;
					movedown = false;
					moves = Random.Range(1, 5);
				}
			}
			else
			{
				moveup = false;
				movedown = false;
				moveleft = false;
				moveright = false;
				moves = Random.Range(1, 6);
			}
			break;
		case 3:
			// Mirror of state 1 for the column to the left, with right as the opposite way.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] == 8)
			{
				if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 7 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 2] != 8)
				{
					moveright = false;
					moveup = false;
					movedown = false;
					moveleft = false;
					moveleft = true;
					moves = Random.Range(1, 5);
				}
				else
				{
					moveright = false;
					moveup = false;
					movedown = false;
					moveleft = false;
					moveright = true;
					moves = Random.Range(1, 5);
				}
			}
			else if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 8)
			{
				moveleft = false;
				moves = Random.Range(1, 5);
			}
			else if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 34)
			{
				if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 2] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] != 8)
				{
					moveright = false;
					moveup = false;
					movedown = false;
					moveleft = true;
					moves = Random.Range(1, 5);
				}
				else
				{
					moveright = true;
					moveup = false;
					movedown = false;
					moveleft = false;
					moves = Random.Range(1, 5);
				}
			}
			else
			{
				moveup = false;
				movedown = false;
				moveleft = false;
				moveright = false;
				moves = Random.Range(1, 6);
			}
			break;
		case 4:
			// Mirror of state 1 for the column to the right, with left as the opposite way.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] == 8)
			{
				if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 7 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 2] != 8)
				{
					moveright = false;
					moveup = false;
					movedown = false;
					moveleft = false;
					moveright = true;
					moves = Random.Range(1, 5);
				}
				else
				{
					moveright = false;
					moveup = false;
					movedown = false;
					moveleft = false;
					moveleft = true;
					moves = Random.Range(1, 5);
				}
			}
			else if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 8)
			{
				moveright = false;
				moves = Random.Range(1, 5);
			}
			else if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 34)
			{
				if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 2] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] != 8)
				{
					moveup = false;
					movedown = false;
					moveleft = false;
					moveright = true;
					moves = Random.Range(1, 5);
				}
				else
				{
					moveup = false;
					movedown = false;
					moveleft = true;
					moveright = false;
					moves = Random.Range(1, 5);
				}
			}
			else
			{
				moveup = false;
				movedown = false;
				moveleft = false;
				moveright = false;
				moves = Random.Range(1, 6);
			}
			break;
		case 5:
			// State 5 tries a bomb and always returns to a random direction; BombButtonCall does
			// nothing when its conditions are not met.
			BombButtonCall();
			moves = Random.Range(1, 5);
			break;
		}
	}

	/// <summary>
	/// Walks the player one cell per finished tween, in the direction of the first set flag. While
	/// a tween runs it only keeps the animator on with that direction's Direction value (2 up, 0
	/// down, 3 left, 1 right) and returns. Once arrived, it handles the cell ahead by its code; a
	/// code not listed, such as a wall, leaves the player standing with the flag still set, so the
	/// check repeats every frame. Afterwards it frees the cell just left if it holds 900 and marks
	/// the new cell through playersetting.
	/// </summary>
	private void Update()
	{
		if (moveup && !Player.GamePause && !PlayerPause3)
		{
			// mytransform is refreshed only in this branch, so it matches TargetLocation on the
			// first frame after the tween lands.
			if (mytransform != TargetLocation)
			{
				mytransform = transform.localPosition;
				animator.SetInteger("Direction", 2);
				animator.enabled = true;
				return;
			}
			// Read before the new step sets the animator, so it holds the direction of the last
			// step that moved. A player turning from up to right still faces up here for one step.
			DirectionOfRocket = animator.GetInteger("Direction");
			cellAhead = Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3];
			switch (cellAhead)
			{
			case 7:
			case 9:
			case 90:
			case 9000:
				// Every step does the same four things: stop any running tween, snap x and y to
				// OldTarget, aim 0.6 units ahead and record that aim in OldTarget, then start the
				// tween. The row changes at once, so the grid shows the player in the new cell
				// while the sprite is still moving.
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3--;
				moveup = true;
				break;
			// A bomb ahead. Without PushBomb, or when the cell past the bomb is not 7, nothing
			// happens and the player waits in front of the bomb.
			case 8:
			{
				// finaltarget ends as the last walkable row before the first blocking one.
				// Example: player on row 6, bomb on row 5, rows 4 and 3 are 7 and row 2 is a 1.
				// Rows 4 and 3 pass, row 2 blocks, and the bomb is sent to row 3. If every row up
				// to 0 is walkable, the loop ends without kicking.
				int finaltarget = 0;
				int bombtarget = 0;
				if (Allref.ScriptOfRandomLevel.matrix[playerI3 - 2, playerJ3] == 7 && PushBomb)
				{
					// The scan starts two rows above and goes up. The last walkable row seen
					// before the first blocking cell becomes the landing row. If the very first
					// cell blocks, finaltarget stays 0.
					for (int i = playerI3 - 2; i >= 0; i--)
					{
						if (Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 7 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 10 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 11 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 12 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 13 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 14 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 15 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 16 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 17 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 18 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 19 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 20 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 21 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 30 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 34)
						{
							bombtarget = finaltarget;
							// Restarting by name cancels an upward kick still waiting. The
							// coroutine clears the bomb's cell to 7 before its first yield, during
							// this call, so on the next frame the player, still flagged up, steps
							// into the freed cell.
							StopCoroutine("throwingbombup");
							StartCoroutine("throwingbombup", bombtarget);
							break;
						}
						finaltarget = i;
					}
				}
				break;
			}
			// Code 10 has no effect of its own; the step and the clean-up by category happen in
			// UpCommonMethod.
			case 10:
				UpCommonMethod();
				break;
			// Pickup effects depend on Category.LevelCategory. Code 11 works only in category 3;
			// in other categories the step still happens but nothing is gained.
			case 11:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					speedconstant -= 0.03f;
				}
				UpCommonMethod();
				break;
			// Codes 12, 13, 18 and 19 take effect in categories 2 and 3, the same categories in
			// which UpCommonMethod removes them. Each pickup in 11-21 is thus removed exactly
			// where it takes effect.
			case 12:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					Bombpower++;
				}
				UpCommonMethod();
				break;
			case 13:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					ProtectionShieldBool = true;
				}
				UpCommonMethod();
				break;
			// Codes 14-17, 20 and 21 give a held power good for two uses. Taking one while another
			// is held replaces it and restarts the count.
			case 14:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 14;
					PowerCounter = 0;
				}
				UpCommonMethod();
				break;
			case 15:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 15;
					PowerCounter = 0;
				}
				UpCommonMethod();
				break;
			case 16:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 16;
					PowerCounter = 0;
				}
				UpCommonMethod();
				break;
			case 17:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 17;
					PowerCounter = 0;
				}
				UpCommonMethod();
				break;
			case 18:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					PushBomb = true;
				}
				UpCommonMethod();
				break;
			case 19:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					NumberOfBomb++;
				}
				UpCommonMethod();
				break;
			case 20:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 20;
					PowerCounter = 0;
				}
				UpCommonMethod();
				break;
			case 21:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 21;
					PowerCounter = 0;
				}
				UpCommonMethod();
				break;
			// A placed mine. The player steps onto it, and the mine is set off only when it lacks
			// the tag Player3Mine, which BombButtonCall gives this player's own mines. The tag is
			// read after the row has changed, so it belongs to the object in the cell just
			// entered.
			case 30:
			{
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3--;
				if (Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag != "Player3Mine")
				{
					MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].GetComponent<MineScript>();
					mineScript.Blast();
				}
				moveup = true;
				break;
			}
			// Placed gum, handled the same way: GumStick is called only for gum not tagged
			// player3_gum.
			case 34:
			{
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3--;
				if (Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag != "player3_gum")
				{
					GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].GetComponent<GumScript>();
					gumScript.GumStick();
				}
				moveup = true;
				break;
			}
			// Codes 41, 42 and 44 move the player in and then call PlayerHit with hitter 1, 2 or
			// 4. Code 43, the value left out of that pattern, only moves the player.
			case 41:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3--;
				moveup = true;
				PlayerHit(1);
				break;
			case 42:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3--;
				moveup = true;
				PlayerHit(2);
				break;
			case 44:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3--;
				moveup = true;
				PlayerHit(4);
				break;
			case 43:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3--;
				moveup = true;
				break;
			}
			// Frees the cell just left, but only when it holds the 900 mark; a bomb, mine or gum
			// placed under the player keeps its code after the player walks off.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] == 900)
			{
				Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] = 7;
			}
			// playersetting is skipped on 30, 34 and 8 so it cannot overwrite a mine, gum or bomb
			// in the player's cell; in category 3 it would set any code to 900. Code 8 is met here
			// when the player has placed a bomb and could not move.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 34 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 8)
			{
				playersetting();
			}
		}
		else if (movedown && !Player.GamePause && !PlayerPause3)
		{
			if (mytransform != TargetLocation)
			{
				mytransform = transform.localPosition;
				animator.SetInteger("Direction", 0);
				animator.enabled = true;
				return;
			}
			// As in the up branch, this holds the direction of the previous step, not of the step
			// about to start.
			DirectionOfRocket = animator.GetInteger("Direction");
			cellAhead = Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3];
			switch (cellAhead)
			{
			case 7:
			case 9:
			case 90:
			case 9000:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3++;
				movedown = true;
				break;
			case 8:
			{
				int finaltarget = 0;
				int bombtarget = 0;
				// The kick needs both PushBomb and open floor directly past the bomb.
				if (Allref.ScriptOfRandomLevel.matrix[playerI3 + 2, playerJ3] == 7 && PushBomb)
				{
					// The downward scan stops after row 14. Example: player on row 7, bomb on row
					// 8, rows 9 to 11 are 7 and row 12 holds another bomb (8): the bomb is sent to
					// row 11.
					for (int i = playerI3 + 2; i < 15; i++)
					{
						if (Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 7 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 10 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 11 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 12 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 13 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 14 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 15 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 16 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 17 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 18 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 19 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 20 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 21 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 30 && Allref.ScriptOfRandomLevel.matrix[i, playerJ3] != 34)
						{
							bombtarget = finaltarget;
							StopCoroutine("throwingbombdown");
							StartCoroutine("throwingbombdown", bombtarget);
							break;
						}
						finaltarget = i;
					}
				}
				break;
			}
			case 10:
				DownCommonMethod();
				break;
			case 11:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					// Pickup 11 in category 3 shortens later step tweens by lowering speedconstant
					// by 0.03 each time.
					speedconstant -= 0.03f;
				}
				DownCommonMethod();
				break;
			case 12:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					Bombpower++;
				}
				DownCommonMethod();
				break;
			case 13:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					ProtectionShieldBool = true;
				}
				DownCommonMethod();
				break;
			case 14:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 14;
					PowerCounter = 0;
				}
				DownCommonMethod();
				break;
			case 15:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 15;
					PowerCounter = 0;
				}
				DownCommonMethod();
				break;
			case 16:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 16;
					PowerCounter = 0;
				}
				DownCommonMethod();
				break;
			case 17:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 17;
					PowerCounter = 0;
				}
				DownCommonMethod();
				break;
			case 18:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					PushBomb = true;
				}
				DownCommonMethod();
				break;
			case 19:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					NumberOfBomb++;
				}
				DownCommonMethod();
				break;
			case 20:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 20;
					PowerCounter = 0;
				}
				DownCommonMethod();
				break;
			case 21:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 21;
					PowerCounter = 0;
				}
				DownCommonMethod();
				break;
			case 30:
			{
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3++;
				// Own mines tagged Player3Mine are walked over without being set off, in this
				// direction as in the others.
				if (Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag != "Player3Mine")
				{
					MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].GetComponent<MineScript>();
					mineScript.Blast();
				}
				movedown = true;
				break;
			}
			case 34:
			{
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3++;
				if (Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag != "player3_gum")
				{
					GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].GetComponent<GumScript>();
					gumScript.GumStick();
				}
				movedown = true;
				break;
			}
			case 41:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3++;
				movedown = true;
				PlayerHit(1);
				break;
			case 42:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3++;
				movedown = true;
				PlayerHit(2);
				break;
			case 44:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3++;
				movedown = true;
				PlayerHit(4);
				break;
			case 43:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerI3++;
				movedown = true;
				break;
			}
			// Mirror of the up branch: the cell above the new position is the one just left.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] == 900)
			{
				Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] = 7;
			}
			// Same guard as in the up branch, keeping codes 30, 34 and 8 in the player's cell.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 34 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 8)
			{
				playersetting();
			}
		}
		else if (moveleft && !Player.GamePause && !PlayerPause3)
		{
			if (mytransform != TargetLocation)
			{
				mytransform = transform.localPosition;
				animator.SetInteger("Direction", 3);
				animator.enabled = true;
				return;
			}
			DirectionOfRocket = animator.GetInteger("Direction");
			cellAhead = Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1];
			switch (cellAhead)
			{
			case 7:
			case 9:
			case 90:
			case 9000:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3--;
				moveleft = true;
				break;
			case 8:
			{
				int finaltarget = 0;
				int bombtarget = 0;
				if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 2] == 7 && PushBomb)
				{
					// Scans leftward from two columns away down to column 0. As with the other
					// scans, reaching column 0 with no blocking cell kicks nothing.
					for (int j = playerJ3 - 2; j >= 0; j--)
					{
						if (Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 7 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 10 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 11 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 12 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 13 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 14 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 15 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 16 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 17 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 18 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 19 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 20 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 21 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI3, j] != 34)
						{
							bombtarget = finaltarget;
							StopCoroutine("throwingbombleft");
							StartCoroutine("throwingbombleft", bombtarget);
							break;
						}
						finaltarget = j;
					}
				}
				break;
			}
			case 10:
				LeftCommonMethod();
				break;
			case 11:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					speedconstant -= 0.03f;
				}
				LeftCommonMethod();
				break;
			case 12:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					Bombpower++;
				}
				LeftCommonMethod();
				break;
			case 13:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					ProtectionShieldBool = true;
				}
				LeftCommonMethod();
				break;
			case 14:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 14;
					PowerCounter = 0;
				}
				LeftCommonMethod();
				break;
			case 15:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 15;
					PowerCounter = 0;
				}
				LeftCommonMethod();
				break;
			case 16:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 16;
					PowerCounter = 0;
				}
				LeftCommonMethod();
				break;
			case 17:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 17;
					PowerCounter = 0;
				}
				LeftCommonMethod();
				break;
			case 18:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					PushBomb = true;
				}
				LeftCommonMethod();
				break;
			case 19:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					NumberOfBomb++;
				}
				LeftCommonMethod();
				break;
			case 20:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 20;
					PowerCounter = 0;
				}
				LeftCommonMethod();
				break;
			case 21:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 21;
					PowerCounter = 0;
				}
				LeftCommonMethod();
				break;
			case 30:
			{
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				// The column is moved before the tag check, so matrixGO is read at the mine just
				// stepped on.
				playerJ3--;
				if (Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag != "Player3Mine")
				{
					MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].GetComponent<MineScript>();
					mineScript.Blast();
				}
				moveleft = true;
				break;
			}
			case 34:
			{
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3--;
				if (Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag != "player3_gum")
				{
					GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].GetComponent<GumScript>();
					gumScript.GumStick();
				}
				moveleft = true;
				break;
			}
			case 41:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3--;
				moveleft = true;
				PlayerHit(1);
				break;
			case 42:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3--;
				moveleft = true;
				PlayerHit(2);
				break;
			case 44:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3--;
				moveleft = true;
				PlayerHit(4);
				break;
			case 43:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3--;
				moveleft = true;
				break;
			}
			// The cell to the right of the new position is the one just left.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] == 900)
			{
				Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] = 7;
			}
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 34 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 8)
			{
				playersetting();
			}
		}
		else
		{
			// The last branch tests its own flag and the pause state, so a frame with no flag set,
			// or with the game paused, does nothing at all.
			if (!moveright || Player.GamePause || PlayerPause3)
			{
				return;
			}
			if (mytransform != TargetLocation)
			{
				mytransform = transform.localPosition;
				animator.SetInteger("Direction", 1);
				animator.enabled = true;
				return;
			}
			// Right steps use Direction 1, add 0.6 to x and 1 to the column.
			DirectionOfRocket = animator.GetInteger("Direction");
			cellAhead = Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1];
			switch (cellAhead)
			{
			case 7:
			case 9:
			case 90:
			case 9000:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3++;
				moveright = true;
				break;
			case 8:
			{
				int finaltarget = 0;
				int bombtarget = 0;
				if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 2] == 7 && PushBomb)
				{
					// Example: player in column 3, bomb in column 4, columns 5 and 6 are 7 and
					// column 7 is a 1: the bomb lands in column 6. The scan stops after column 17.
					for (int k = playerJ3 + 2; k < 18; k++)
					{
						if (Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 7 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 10 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 11 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 12 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 13 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 14 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 15 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 16 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 17 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 18 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 19 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 20 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 21 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI3, k] != 34)
						{
							bombtarget = finaltarget;
							StopCoroutine("throwingbombright");
							StartCoroutine("throwingbombright", bombtarget);
							break;
						}
						finaltarget = k;
					}
				}
				break;
			}
			case 10:
				RightCommonMethod();
				break;
			case 11:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					speedconstant -= 0.03f;
				}
				RightCommonMethod();
				break;
			case 12:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					Bombpower++;
				}
				RightCommonMethod();
				break;
			case 13:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					ProtectionShieldBool = true;
				}
				RightCommonMethod();
				break;
			case 14:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 14;
					PowerCounter = 0;
				}
				RightCommonMethod();
				break;
			case 15:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 15;
					PowerCounter = 0;
				}
				RightCommonMethod();
				break;
			case 16:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 16;
					PowerCounter = 0;
				}
				RightCommonMethod();
				break;
			case 17:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 17;
					PowerCounter = 0;
				}
				RightCommonMethod();
				break;
			case 18:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					PushBomb = true;
				}
				RightCommonMethod();
				break;
			case 19:
				if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					NumberOfBomb++;
				}
				RightCommonMethod();
				break;
			case 20:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 20;
					PowerCounter = 0;
				}
				RightCommonMethod();
				break;
			case 21:
				if (Category.LevelCategory == 3)
				{
					if (HomeScript.SoundCount)
					{
						audio.PlayOneShot(PowerGettingSound);
					}
					HasPower = true;
					PowerNumber = 21;
					PowerCounter = 0;
				}
				RightCommonMethod();
				break;
			case 30:
			{
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3++;
				if (Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag != "Player3Mine")
				{
					MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].GetComponent<MineScript>();
					mineScript.Blast();
				}
				moveright = true;
				break;
			}
			case 34:
			{
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3++;
				if (Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag != "player3_gum")
				{
					GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].GetComponent<GumScript>();
					gumScript.GumStick();
				}
				moveright = true;
				break;
			}
			case 41:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3++;
				moveright = true;
				PlayerHit(1);
				break;
			case 42:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3++;
				moveright = true;
				PlayerHit(2);
				break;
			case 44:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3++;
				moveright = true;
				PlayerHit(4);
				break;
			case 43:
				Animation2D.StopAndRemoveAllAnimations(transform);
				transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
				mytransform = transform.localPosition;
				TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z);
				OldTarget = TargetLocation;
				Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
				playerJ3++;
				moveright = true;
				break;
			}
			// Frees the cell to the left of the new position, the one just left, when it still
			// holds 900.
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] == 900)
			{
				Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] = 7;
			}
			if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 34 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 8)
			{
				playersetting();
			}
		}
	}

	/// <summary>
	/// Places a plain bomb or, while a power is held, uses the power. It acts only when the
	/// player's cell holds the 900 mark, which already rules out 8, 30 and 34, and the player is
	/// alive and not paused. In category 1, a player standing on a pickup it has not taken
	/// therefore cannot drop anything. A use that cannot be made is refunded by lowering
	/// PowerCounter again.
	/// </summary>
	private void BombButtonCall()
	{
		if (Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] != 34 && !PlayerHitBool && !Player.GamePause && !PlayerPause3 && Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] == 900)
		{
			if (HasPower)
			{
				// Two uses per power: the counter goes 0, 1, 2 and HasPower is cleared at 2. A
				// refunded use leaves the counter where it was, so a second use that fails keeps
				// the power for another try.
				PowerCounter++;
				if (PowerCounter < 3)
				{
					switch (PowerNumber)
					{
					case 14:
						// The grenade is refused at four edge positions when facing outward: row
						// 13 facing down, column 1 facing left, row 1 facing up and column 14
						// facing right.
						if (playerI3 == 13 && DirectionOfRocket == 0)
						{
							PowerCounter--;
						}
						else if (playerJ3 == 1 && DirectionOfRocket == 3)
						{
							PowerCounter--;
						}
						else if (playerI3 == 1 && DirectionOfRocket == 2)
						{
							PowerCounter--;
						}
						else if (playerJ3 == 14 && DirectionOfRocket == 1)
						{
							PowerCounter--;
						}
						else
						{
							// The grenade's landing cell is two cells in the facing direction.
							// Facing right (1) from [5,6], it is [5,8]; the throw is refused when
							// that cell holds code 1, 4 or 6.
							switch (DirectionOfRocket)
							{
							case 0:
								playerii = playerI3 + 2;
								playerjj = playerJ3;
								break;
							case 1:
								playerii = playerI3;
								playerjj = playerJ3 + 2;
								break;
							case 2:
								playerii = playerI3 - 2;
								playerjj = playerJ3;
								break;
							case 3:
								playerii = playerI3;
								playerjj = playerJ3 - 2;
								break;
							}
							if (Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] != 1 && Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] != 4 && Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] != 6)
							{
								// The grenade starts from the player's own cell, and the grid code
								// there is not changed.
								GameObject grenade = (GameObject)Instantiate(GrenadeOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI3, playerJ3], Quaternion.identity);
								Transform grenadeTransform = grenade.transform;
								// Names join row, column and a suffix as text; row 10, column 4
								// gives 104gbomb.
								grenade.name = playerI3.ToString() + playerJ3 + "gbomb";
								grenade.SetActive(true);
								grenadeTransform.parent = BombOrgT.transform;
								grenaderotate grenadeScript = grenade.GetComponent<grenaderotate>();
								grenadeScript.GrenadeFire(playerI3, playerJ3, DirectionOfRocket, 3);
								if (HomeScript.SoundCount)
								{
									audio.PlayOneShot(RocketGrenateSound);
								}
							}
							else
							{
								PowerCounter--;
							}
						}
						break;
					case 15:
					{
						// A mine takes over the player's cell: code 30, the object in matrixGO,
						// and the tag Player3Mine that Update checks so this player does not set
						// off its own mine.
						GameObject mine = (GameObject)Instantiate(MineBombOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI3, playerJ3], Quaternion.identity);
						Transform mineTransform = mine.transform;
						mine.name = playerI3.ToString() + playerJ3 + "mbomb";
						mine.SetActive(true);
						mineTransform.parent = BombOrgT.transform;
						Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 30;
						Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3] = mine;
						Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag = "Player3Mine";
						MineScript mineScript = mine.GetComponent<MineScript>();
						mineScript.BombPlanted(playerI3, playerJ3, 3);
						if (HomeScript.SoundCount)
						{
							audio.PlayOneShot(GumMineSound);
						}
						break;
					}
					case 16:
					{
						// The rocket is aimed by DirectionOfRocket and leaves the grid untouched
						// here; mine, rocket and gum are never refused.
						GameObject rocket = (GameObject)Instantiate(RocketOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI3, playerJ3], Quaternion.identity);
						Transform rocketTransform = rocket.transform;
						rocket.name = playerI3.ToString() + playerJ3 + "rbomb";
						rocket.SetActive(true);
						rocketTransform.parent = BombOrgT.transform;
						RocketScript rocketScript = rocket.GetComponent<RocketScript>();
						rocketScript.RocketFire(playerI3, playerJ3, DirectionOfRocket, 3);
						if (HomeScript.SoundCount)
						{
							audio.PlayOneShot(RocketGrenateSound);
						}
						break;
					}
					case 17:
					{
						// Gum works like the mine, with code 34 and the tag player3_gum.
						GameObject gum = (GameObject)Instantiate(GumOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI3, playerJ3], Quaternion.identity);
						Transform gumTransform = gum.transform;
						gum.name = playerI3.ToString() + playerJ3 + "gum";
						gum.SetActive(true);
						gumTransform.parent = BombOrgT.transform;
						Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 34;
						Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3] = gum;
						Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3].tag = "player3_gum";
						GumScript gumScript = gum.GetComponent<GumScript>();
						gumScript.GumPlanted(playerI3, playerJ3);
						if (HomeScript.SoundCount)
						{
							audio.PlayOneShot(GumMineSound);
						}
						break;
					}
					case 20:
						// Ice and fire appear in the adjacent cell in the facing direction; facing
						// up (2) from [5,6] that cell is [4,6].
						switch (DirectionOfRocket)
						{
						case 0:
							playerii = playerI3 + 1;
							playerjj = playerJ3;
							break;
						case 1:
							playerii = playerI3;
							playerjj = playerJ3 + 1;
							break;
						case 2:
							playerii = playerI3 - 1;
							playerjj = playerJ3;
							break;
						case 3:
							playerii = playerI3;
							playerjj = playerJ3 - 1;
							break;
						}
						// Ice is refused on codes 1 to 6 and on a bomb (8).
						if (Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 1 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 2 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 3 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 4 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 5 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 6 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 8)
						{
							PowerCounter--;
						}
						else
						{
							GameObject ice = (GameObject)Instantiate(IceOrg, Allref.ScriptOfRandomLevel.matrixposition[playerii, playerjj], Quaternion.identity);
							Transform iceTransform = ice.transform;
							ice.name = playerI3.ToString() + playerJ3 + "ices";
							ice.SetActive(true);
							iceTransform.parent = BombOrgT.transform;
							IceScript iceScript = ice.GetComponent<IceScript>();
							// The ice call gets no player number, while the fire call below passes
							// 3.
							iceScript.FireFire(playerI3, playerJ3, DirectionOfRocket);
							if (HomeScript.SoundCount)
							{
								audio.PlayOneShot(FireIceSound);
							}
						}
						break;
					case 21:
						switch (DirectionOfRocket)
						{
						case 0:
							playerii = playerI3 + 1;
							playerjj = playerJ3;
							break;
						case 1:
							playerii = playerI3;
							playerjj = playerJ3 + 1;
							break;
						case 2:
							playerii = playerI3 - 1;
							playerjj = playerJ3;
							break;
						case 3:
							playerii = playerI3;
							playerjj = playerJ3 - 1;
							break;
						}
						// Fire is refused only on 1, 4, 6 and 8, so unlike ice it can be placed on
						// codes 2, 3 and 5.
						if (Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 1 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 4 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 6 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 8)
						{
							PowerCounter--;
						}
						else
						{
							GameObject fire = (GameObject)Instantiate(FireOrg, Allref.ScriptOfRandomLevel.matrixposition[playerii, playerjj], Quaternion.identity);
							Transform fireTransform = fire.transform;
							fire.name = playerI3.ToString() + playerJ3 + "fir";
							fire.SetActive(true);
							fireTransform.parent = BombOrgT.transform;
							FireScript fireScript = fire.GetComponent<FireScript>();
							fireScript.FireFire(playerI3, playerJ3, DirectionOfRocket, 3);
							if (HomeScript.SoundCount)
							{
								audio.PlayOneShot(FireIceSound);
							}
						}
						break;
					}
					// Reached after every attempt, refunded or not; the power ends only after two
					// uses that went through.
					if (PowerCounter == 2)
					{
						HasPower = false;
					}
				}
			}
			else
			{
				// Out of bombs: nothing happens and nothing is refunded.
				if (NumberOfBomb <= 0)
				{
					return;
				}
				NumberOfBomb--;
				GameObject bomb = (GameObject)Instantiate(BombOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI3, playerJ3], Quaternion.identity);
				// The tag records the owner; throwmethodscombine reads it back when the bomb is
				// kicked.
				bomb.tag = "player3_bomb";
				Transform bombTransform = bomb.transform;
				Vector3 position = bomb.transform.position;
				// The bomb is placed 0.1 further along z than the cell's stored position.
				position.z += 0.1f;
				bomb.transform.position = position;
				bomb.name = playerI3.ToString() + playerJ3 + "bomb";
				bomb.SetActive(true);
				bombTransform.parent = BombOrgT.transform;
				// Code 8 and the object in matrixGO let Update, Playermoves and the kick
				// coroutines find this bomb.
				Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 8;
				Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3] = bomb;
				BombScript bombScript = bomb.GetComponent<BombScript>();
				bombScript.CheckBombPowers();
				bombScript.BombPlanted(playerI3, playerJ3, 3);
				if (HomeScript.SoundCount)
				{
					audio.PlayOneShot(GumMineSound);
				}
			}
		}
	}

	/// <summary>
	/// Turns a bomb's owner tag into the player number 1 to 4. Any other tag leaves returnvalue as
	/// it was.
	/// </summary>
	private int throwmethodscombine(string tags)
	{
		switch (tags)
		{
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
	/// Kicks the bomb in the cell to the right to column finaltarget1 on the same row. The bomb's
	/// cell is cleared to 7 before the first yield, while StartCoroutine is still running. The
	/// bomb's Blast is stopped while it slides, and 0.22 s later it is planted again at the landing
	/// cell under its original owner, with Blast restarted with 0.
	/// </summary>
	private IEnumerator throwingbombright(int finaltarget1)
	{
		Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] = 7;
		// The tween gets 0.2 as its timing argument, and the replant waits 0.22 s.
		Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 + 1].transform, Allref.ScriptOfRandomLevel.matrixposition[playerI3, finaltarget1], Animation2D.AnimationMode.XY, false, 0f, ac, 0.2f, new Vector3(1f, 1f, 1f));
		// The bomb object is read from matrixGO at its old cell; this coroutine writes neither
		// matrixGO nor the landing cell's code.
		BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 + 1].gameObject.GetComponent<BombScript>();
		int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 + 1].gameObject.tag);
		// The line is read now: the player may turn during the wait.
		int rowofthrow = playerI3;
		clonescriptbb.StopCoroutine("Blast");
		yield return new WaitForSeconds(0.22f);
		clonescriptbb.BombPlanted(rowofthrow, finaltarget1, valueofthrow);
		clonescriptbb.StartCoroutine("Blast", 0);
	}

	/// <summary>
	/// Same as throwingbombright for the bomb to the left; the row is captured before the wait.
	/// </summary>
	private IEnumerator throwingbombleft(int finaltarget1)
	{
		Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] = 7;
		Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 - 1].transform, Allref.ScriptOfRandomLevel.matrixposition[playerI3, finaltarget1], Animation2D.AnimationMode.XY, false, 0f, ac, 0.2f, new Vector3(1f, 1f, 1f));
		BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 - 1].gameObject.GetComponent<BombScript>();
		int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 - 1].gameObject.tag);
		int rowofthrow = playerI3;
		clonescriptbb.StopCoroutine("Blast");
		yield return new WaitForSeconds(0.22f);
		clonescriptbb.BombPlanted(rowofthrow, finaltarget1, valueofthrow);
		clonescriptbb.StartCoroutine("Blast", 0);
	}

	/// <summary>
	/// Vertical kick downward: finaltarget1 is the landing row, and the column is captured before
	/// the wait.
	/// </summary>
	private IEnumerator throwingbombdown(int finaltarget1)
	{
		Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] = 7;
		Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI3 + 1, playerJ3].transform, Allref.ScriptOfRandomLevel.matrixposition[finaltarget1, playerJ3], Animation2D.AnimationMode.XY, false, 0f, ac, 0.2f, new Vector3(1f, 1f, 1f));
		BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI3 + 1, playerJ3].gameObject.GetComponent<BombScript>();
		int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI3 + 1, playerJ3].gameObject.tag);
		int columnofthrow = playerJ3;
		clonescriptbb.StopCoroutine("Blast");
		yield return new WaitForSeconds(0.22f);
		clonescriptbb.BombPlanted(finaltarget1, columnofthrow, valueofthrow);
		clonescriptbb.StartCoroutine("Blast", 0);
	}

	/// <summary>
	/// Upward kick, the same as throwingbombdown but for the bomb in the row above.
	/// </summary>
	private IEnumerator throwingbombup(int finaltarget1)
	{
		Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] = 7;
		Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI3 - 1, playerJ3].transform, Allref.ScriptOfRandomLevel.matrixposition[finaltarget1, playerJ3], Animation2D.AnimationMode.XY, false, 0f, ac, 0.2f, new Vector3(1f, 1f, 1f));
		BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI3 - 1, playerJ3].gameObject.GetComponent<BombScript>();
		int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI3 - 1, playerJ3].gameObject.tag);
		int columnofthrow = playerJ3;
		clonescriptbb.StopCoroutine("Blast");
		yield return new WaitForSeconds(0.22f);
		clonescriptbb.BombPlanted(finaltarget1, columnofthrow, valueofthrow);
		clonescriptbb.StartCoroutine("Blast", 0);
	}

	/// <summary>
	/// Steps right onto a pickup cell and removes the pickup where the level category says it is
	/// taken: in category 2 only codes 12, 13, 18 and 19, in category 3 any code, in category 1
	/// none. Removal writes 7 and hides the object at playerJ3 + 1 before the column is moved, so
	/// the order of these steps matters.
	/// </summary>
	private void RightCommonMethod()
	{
		Animation2D.StopAndRemoveAllAnimations(transform);
		transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
		mytransform = transform.localPosition;
		TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z);
		OldTarget = TargetLocation;
		Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
		switch (Category.LevelCategory)
		{
		case 2:
			// cellAhead holds the value of the target cell. It was set in Update just before this
			// method was called.
			switch (cellAhead)
			{
			case 12:
			case 13:
			case 18:
			case 19:
				Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] = 7;
				Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 + 1].SetActive(false);
				break;
			}
			break;
		case 3:
			Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 + 1] = 7;
			Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 + 1].SetActive(false);
			break;
		}
		playerJ3++;
		moveright = true;
	}

	/// <summary>
	/// Left version of RightCommonMethod; it clears playerJ3 - 1 before the column goes down.
	/// </summary>
	private void LeftCommonMethod()
	{
		Animation2D.StopAndRemoveAllAnimations(transform);
		transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
		mytransform = transform.localPosition;
		TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z);
		OldTarget = TargetLocation;
		Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
		switch (Category.LevelCategory)
		{
		case 2:
			switch (cellAhead)
			{
			case 12:
			case 13:
			case 18:
			case 19:
				Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] = 7;
				Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 - 1].SetActive(false);
				break;
			}
			break;
		case 3:
			Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3 - 1] = 7;
			Allref.ScriptOfRandomLevel.matrixGO[playerI3, playerJ3 - 1].SetActive(false);
			break;
		}
		playerJ3--;
		moveleft = true;
	}

	/// <summary>
	/// Down version of RightCommonMethod; it clears playerI3 + 1 before the row goes up.
	/// </summary>
	private void DownCommonMethod()
	{
		Animation2D.StopAndRemoveAllAnimations(transform);
		transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
		mytransform = transform.localPosition;
		TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z);
		OldTarget = TargetLocation;
		Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
		switch (Category.LevelCategory)
		{
		case 2:
			switch (cellAhead)
			{
			case 12:
			case 13:
			case 18:
			case 19:
				Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] = 7;
				Allref.ScriptOfRandomLevel.matrixGO[playerI3 + 1, playerJ3].SetActive(false);
				break;
			}
			break;
		case 3:
			Allref.ScriptOfRandomLevel.matrix[playerI3 + 1, playerJ3] = 7;
			Allref.ScriptOfRandomLevel.matrixGO[playerI3 + 1, playerJ3].SetActive(false);
			break;
		}
		playerI3++;
		movedown = true;
	}

	/// <summary>
	/// Up version of RightCommonMethod; it clears playerI3 - 1 before the row goes down.
	/// </summary>
	private void UpCommonMethod()
	{
		Animation2D.StopAndRemoveAllAnimations(transform);
		transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
		mytransform = transform.localPosition;
		TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z);
		OldTarget = TargetLocation;
		Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.XY, false, 0f, ac, speedconstant, new Vector3(1f, 1f, 1f));
		switch (Category.LevelCategory)
		{
		case 2:
			switch (cellAhead)
			{
			case 12:
			case 13:
			case 18:
			case 19:
				Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] = 7;
				Allref.ScriptOfRandomLevel.matrixGO[playerI3 - 1, playerJ3].SetActive(false);
				break;
			}
			break;
		case 3:
			Allref.ScriptOfRandomLevel.matrix[playerI3 - 1, playerJ3] = 7;
			Allref.ScriptOfRandomLevel.matrixGO[playerI3 - 1, playerJ3].SetActive(false);
			break;
		}
		playerI3--;
		moveup = true;
	}

	/// <summary>
	/// Handles a hit by player number HiterplayerNO. With the shield up, the shield is used, the
	/// cell is marked 900 again and the sprite blinks while the player goes on. Otherwise the
	/// player dies: its cell returns to 7, movement and the AI stop and the death animation starts.
	/// If Player2, Player3 and Player4 are then all dead, ScriptOfPlayer gets 1000 extra score and
	/// completes the level.
	/// </summary>
	public void PlayerHit(int HiterplayerNO)
	{
		if (ProtectionShieldBool)
		{
			ProtectionShieldBool = false;
			Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 900;
			StartCoroutine(playerHitAnimation());
			return;
		}
		// The cell is freed before the flags change, and written again at the end after the score
		// calls.
		Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 7;
		PlayerHitBool = true;
		PlayerPause3 = true;
		moveup = false;
		moveright = false;
		moveleft = false;
		movedown = false;
		// Stops the AI at once; Update also stops, because all flags are false and PlayerPause3 is
		// true.
		CancelInvoke("Playermoves");
		StartCoroutine(playerDeadAnimation());
		// Only hitter 1 scores here, adding 1000 enemy-kill points; hitters 2 to 5 add nothing.
		switch (HiterplayerNO)
		{
		case 1:
			Allref.ScriptOfPlayer.EnemyKilled_Score += 1000;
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
		// Cleared before the test below so that this death counts.
		Player3Live = false;
		if (!Player2.Player2Live && !Player3Live && !Player4.Player4Live)
		{
			Allref.ScriptOfPlayer.Extra_Score = 1000;
			Allref.ScriptOfPlayer.ScoreCalculator();
			Allref.ScriptOfPlayer.LevelComplete();
		}
		if (HomeScript.SoundCount)
		{
			audio.PlayOneShot(PlayerHitSound);
		}
		Allref.ScriptOfRandomLevel.matrix[playerI3, playerJ3] = 7;
	}

	/// <summary>
	/// Blinks for 1.4 s: fourteen waits of 0.1 s, with the renderer hidden seven times and visible
	/// at the end. The shield is already spent, so another hit during the blink kills the player.
	/// </summary>
	private IEnumerator playerHitAnimation()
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
	/// Flips between idelimg 4 and 5 fourteen times, 0.1 s each, with the animator off so it does
	/// not replace the sprites. It then hides the player and disables this component, which runs
	/// OnDisable and stops the repeating AI; a later OnEnable starts the player again from scratch.
	/// </summary>
	private IEnumerator playerDeadAnimation()
	{
		PlayerHitBool = true;
		moveup = false;
		moveright = false;
		moveleft = false;
		movedown = false;
		animator.enabled = false;
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(0.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(0.1f);
		gameObject.renderer.enabled = false;
		enabled = false;
	}
}
