/*
 * Moves one avatar over a shared integer grid, one .6-unit step per cell, and runs its level:
 * pickups, bombs, special weapons, a countdown and the end screen with scores. Its bombs carry the
 * tag player1_bomb and its weapons get owner number 1. While a direction flag is set, Update reads
 * the grid code of the next cell and then walks, collects, pushes a bomb or takes a hit, changing
 * the grid index (playerI, playerJ) together with the tween. BombButtonCall places a bomb or
 * spends a power charge. Hits, time-out and completion set GameOver and, one second later, run
 * EndPlay and scoring; OnEnable resets everything for a new round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AIS;

public class Player : MonoBehaviour
{
	public Camera maincam;
	/// <summary>
	/// Curve handed to every Animation2D.DoAnimate call below, both for the avatar's steps and for
	/// thrown bombs.
	/// </summary>
	public AISAnimationCurve ac;
	public Animator animator;
	public SpriteRenderer player;
	/// <summary>
	/// Sprite slots as used here: 0 idle facing down, 1 right, 2 up, 3 left; 4 and 5 alternate in
	/// the death flicker. The array needs at least six entries.
	/// </summary>
	public Sprite[] idelimg;
	public AllRefrence Allref;
	/// <summary>
	/// Set from outside this class; Update acts on at most one of them per frame, testing up, down,
	/// left, right in that order, and a mouse-button release clears them.
	/// </summary>
	public bool movedown;
	public bool moveup;
	public bool moveright;
	public bool moveleft;
	public GameObject ReplayButtonGO;
	/// <summary>
	/// Slot 0 is put on the replay button by OnEnable and slot 1 by LevelComplete2.
	/// </summary>
	public Texture2D[] replayandnext;
	public GameObject BombOrg;
	public GameObject MineBombOrg;
	public GameObject GumOrg;
	public GameObject RocketOrg;
	public GameObject GrenadeOrg;
	public GameObject FireOrg;
	public GameObject IceOrg;
	/// <summary>
	/// EndPlay destroys every child of this object; spawned weapons are parented under BombOrgT
	/// instead.
	/// </summary>
	public GameObject BombParent;
	public Transform BombOrgT;
	/// <summary>
	/// Row and column of the avatar in the level grid. Rows grow as the avatar moves down on screen
	/// (y falls .6 per row) and columns grow to the right (x rises .6 per column).
	/// </summary>
	public int playerI;
	public int playerJ;
	/// <summary>
	/// Scratch target cell for the grenade, ice and fire checks in BombButtonCall, filled from
	/// DirectionOfRocket each press.
	/// </summary>
	private int playerii;
	private int playerjj;
	/// <summary>
	/// Static, so the life count outlives a disabled or re-enabled Player; OnEnable only shows it
	/// and never resets it.
	/// </summary>
	public static int NumOfLife;
	/// <summary>
	/// Last sampled local position. Update refreshes it every frame until it equals TargetLocation,
	/// and only then allows the next step.
	/// </summary>
	public Vector3 mytransform;
	/// <summary>
	/// End point of the step in progress. Unity's Vector3 equality is approximate, so a tween that
	/// lands within a tiny distance counts as arrived.
	/// </summary>
	public Vector3 TargetLocation;
	/// <summary>
	/// Target of the latest step. A new step first snaps the avatar to this x and y, so rounding
	/// during a tween cannot pile up across cells.
	/// </summary>
	public Vector3 OldTarget;
	/// <summary>
	/// Bombs the player may still place; BombButtonCall takes one per bomb and pickup code 19 adds
	/// one.
	/// </summary>
	public int NumberOfBomb;
	public TextMesh LifeText;
	public TextMesh GameStateText;
	public TextMesh GameStateTextShdw;
	/// <summary>
	/// Passed as the tween parameter for each step; starts at .2 and drops by .03 per code 11
	/// pickup, e.g. .14 after two pickups.
	/// </summary>
	public float speedconstant;
	/// <summary>
	/// When true, the next PlayerHit is absorbed and this flag is cleared.
	/// </summary>
	public bool ProtectionShieldBool;
	public bool HasPower;
	/// <summary>
	/// Enables pushing a bomb (grid code 8) that the avatar walks into, granted by pickup code 18.
	/// </summary>
	public bool PushBomb;
	/// <summary>
	/// Set on a fatal hit. It blocks new bombs, keeps the release handler from changing sprites and
	/// stops Update from writing the player mark.
	/// </summary>
	public bool PlayerHitBool;
	public bool PlayerPause;
	/// <summary>
	/// Static and shared with any other reader of Player.GamePause; true halts every movement
	/// branch of Update, while the countdown keeps running.
	/// </summary>
	public static bool GamePause;
	/// <summary>
	/// Static; set on death, time-out or completion and read by Update so that TimesUp is started
	/// only once.
	/// </summary>
	public static bool GameOver;
	/// <summary>
	/// Grid code of the held power pickup (14, 15, 16, 17, 20 or 21). BombButtonCall switches on it
	/// and hintpowermethod loads the matching texture.
	/// </summary>
	public int PowerNumber;
	/// <summary>
	/// Charges used since the power was picked up; reaching 2 removes the power, so each power
	/// gives two uses.
	/// </summary>
	public int PowerCounter;
	/// <summary>
	/// Copied from the animator's "Direction" integer at the start of each step. 0 adds rows, 1
	/// adds columns, 2 removes rows, 3 removes columns.
	/// </summary>
	public int DirectionOfRocket;
	/// <summary>
	/// Raised by one per pickup code 12 and reset to 1 in OnEnable.
	/// </summary>
	public int Bombpower;
	public GameObject PauseButton;
	public bool started_the_timer;
	/// <summary>
	/// Seconds left in the level; OnEnable sets 180 and Update counts it down.
	/// </summary>
	float Timer_value;
	public int EnemyKilled_Score;
	public int LevelDistruction_Score;
	public int LeftOverTime_Score;
	public int Extra_Score;
	public int Total_Score;
	public int Final_Score;
	/// <summary>
	/// Running sum of the Total_Score of finished rounds. Each end routine adds the current total
	/// to it, and ScoreCalculator adds it to the shown final score.
	/// </summary>
	public int OldTotal_Score;
	public TextMesh Score_Text;
	public TextMesh Timer_Text;
	public TextMesh EnemyKilled_Text;
	public TextMesh LevelDistruction_Text;
	public TextMesh LeftOverTime_Text;
	public TextMesh Extra_Text;
	public TextMesh Total_Text;
	public TextMesh Final_Text;
	/// <summary>
	/// Static copy of Final_Score, refreshed by every ScoreCalculator call.
	/// </summary>
	public static int scoretoshare;
	public AudioClip PowerGettingSound;
	public AudioClip FireIceSound;
	public AudioClip GumMineSound;
	public AudioClip LifeIncreaseSound;
	public AudioClip RocketGrenateSound;
	public AudioClip PlayerHitSound;
	public AudioClip BtnSound;
	public AudioClip LevelFailedSound;
	public AudioClip LevelCompleteSound;
	public AudioClip TimesUpSound;
	public AudioClip GameOverSound;
	public GameObject replaybutn;
	public GameObject hintofpower;
	public GameObject panelpower1;
	public GameObject panelpower2;
	/// <summary>
	/// Kept as a field by throwmethodscombine, so a tag that matches no case returns the value from
	/// the previous call (0 before any call).
	/// </summary>
	private int returnvalue;




	/// <summary>
	/// Runs each time the component is enabled and puts the round into its start state: the scores
	/// of this round, the start cell (4,4), movement, powers, pause flags and a 180-second timer.
	/// OldTotal_Score and NumOfLife are not reset here, so they carry over between rounds.
	/// </summary>
	void OnEnable()
	{
		// Sets the static live flags of the other three player classes, so each new round starts
		// with all of them marked live.
		Player2.Player2Live = true;
		Player3.Player3Live = true;
		Player4.Player4Live = true;
		// Undoes the game-over look from LevelFailed: full alpha, a clickable collider and the
		// replay texture.
		replaybutn.renderer.material.color = new Color(1, 1, 1, 1);
		ReplayButtonGO.collider.enabled = true;
		replaybutn.renderer.material.mainTexture = replayandnext[0];
		EnemyKilled_Score = 0;
		LevelDistruction_Score = 0;
		LeftOverTime_Score = 0;
		Extra_Score = 0;
		Total_Score = 0;
		Score_Text.text = Total_Score.ToString();
		// Called after the parts are zeroed, so the panels show 0 and the final score equals
		// OldTotal_Score alone.
		ScoreCalculator();
		gameObject.renderer.enabled = true;
		player.sprite = idelimg[0];
		// This world position and grid cell (4,4) must match; every later step moves both by one
		// cell together.
		transform.position = new Vector3(-3.953187f, 2.308171f, -1.1f);
		playerI = 4;
		playerJ = 4;
		// Writes 9, the code the movement code uses for the avatar's own cell, into the grid at
		// the start cell.
		Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 9;
		// Turns the camera-facing tilt into the angle used for the height correction below. For
		// example, x = 300 gives 300 − 360 + 90 = 30.
		float angle = (transform.localEulerAngles.x);
		if (angle > 180)
		{
			angle = angle - 360;
			angle = 90 + angle;
		}
		// Stretches the sprite to make up for the tilt. With 30 degrees, sin 30° = .5 and scaleY =
		// .7 / .5 = 1.4; with x = 60, sin 60° ≈ .866 and scaleY ≈ .81.
		float scaleY = (.7f / Mathf.Sin((angle) * Mathf.Deg2Rad));
		transform.localScale = new Vector3(1, scaleY, 1.024107f);
		GamePause = false;
		PlayerPause = false;
		// Resets the pause button picture, since a round can end while it shows another state.
		PauseButton.renderer.material.mainTexture = Resources.Load("UI/pause") as Texture2D;
		GameOver = false;
		NumberOfBomb = 1;
		PushBomb = false;
		panelpower1.SetActive(false);
		Bombpower = 1;
		PlayerHitBool = false;
		ProtectionShieldBool = false;
		panelpower2.SetActive(false);
		speedconstant = .2f;
		HasPower = false;
		// Hides the power hint, since HasPower was just cleared.
		hintpowermethod();
		LifeText.text = NumOfLife.ToString();
		animator = GetComponent<Animator>();
		// The animator stays off until movement starts elsewhere, so the idle sprite set above is
		// what shows.
		animator.enabled = false;
		// All three step vectors start equal, so the first movement request can begin a step at
		// once.
		mytransform = transform.localPosition;
		TargetLocation = mytransform;
		OldTarget = mytransform;
		movedown = false;
		moveup = false;
		moveright = false;
		moveleft = false;
		// Starts the countdown that Update runs; EndPlay turns it off again.
		started_the_timer = true;
		Timer_value = 180;
	}

	/// <summary>
	/// Keeps the hint icon in line with HasPower. When a power is held it shows the texture
	/// "Power/" plus PowerNumber, e.g. "Power/16", loaded from Resources.
	/// </summary>
	void hintpowermethod()
	{
		if (HasPower)
		{
			hintofpower.SetActive(true);
			hintofpower.renderer.material.mainTexture = Resources.Load("Power/" + PowerNumber) as Texture2D;
		}
		else
		{
			hintofpower.SetActive(false);
		}
	}

	/// <summary>
	/// Each frame: run the countdown, then at most one movement branch, then the mouse-release
	/// handler. A step starts only when the previous tween has arrived, so holding a direction
	/// walks cell by cell. A cell whose code the switch does not list blocks the step, and the flag
	/// stays set so the next frame tries again.
	/// </summary>
	void Update()
	{
		// The countdown looks only at started_the_timer, so pausing the game does not stop it.
		if (started_the_timer && Timer_value >= 0)
		{
			Timer_value -= Time.deltaTime;
			// "f0" rounds to whole seconds, e.g. 12.6 shows as 13.
			Timer_Text.text = Timer_value.ToString("f0");
		}
		// The decrement can overshoot below zero, so this clamps the value to 0. GameOver is set
		// inside TimesUp at once, so this block runs a single time.
		if (Timer_value <= 0 && !GameOver)
		{
			Timer_value = 0;
			Timer_Text.text = Timer_value.ToString("f0");
			TimesUp();
		}

		// Upward step: the row index falls by one and y rises by .6.
		if (moveup && !GamePause && !PlayerPause)
		{
			// Until the tween lands, the else branch only samples the position; the step logic
			// runs once per arrival.
			if (mytransform == TargetLocation)
			{
				// Read at each step start, so the last direction walked is the direction special
				// weapons are fired in.
				DirectionOfRocket = animator.GetInteger("Direction");

				// The code of the cell above decides the action. Codes 7, 90, 900 and 9000 are
				// walked onto; 8 is a bomb that may be pushed; 10 to 21 are pickups; 30 and 34 are
				// mines and gum; 41 to 44 walk and then hit the player.
				switch (Allref.ScriptOfRandomLevel.matrix[playerI - 1, playerJ])
				{
					case 7:
					case 90:
					case 900:
					case 9000:
						{
							// Each step in this block, and in the other branches and the common
							// methods, follows the same order. It stops the old tween, snaps to
							// OldTarget, aims .6 further, stores that as OldTarget, starts the
							// tween and then changes the grid index. Changing the order would let
							// the grid index and the tween drift apart.
							Animation2D.StopAndRemoveAllAnimations(transform);
							transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
							mytransform = transform.localPosition;
							TargetLocation = new Vector3(mytransform.x, mytransform.y + .6f, mytransform.z);
							OldTarget = TargetLocation;
							Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
							playerI--;
							moveup = true;
						}
						break;
					// The avatar does not move into a bomb cell. With PushBomb held and an open
					// cell (7) beyond the bomb, the bomb is thrown along the column instead.
					case 8:

						int finaltarget = 0;
						int bombtarget = 0;
						// Pushing requires code 7 two cells away. That makes the first scanned
						// cell passable, so finaltarget is set before any blocking cell is met.
						if (Allref.ScriptOfRandomLevel.matrix[playerI - 2, playerJ] == 7 && PushBomb)
						{
							// Scans away from the player. Codes 7, 10 to 21, 30 and 34 are
							// passable and move finaltarget on; the first other code ends the scan
							// and throws to the last passable cell. Example: player at row 8, bomb
							// at 7, rows 6 and 5 hold 7 and row 4 holds 1, so the throw goes to
							// row 5. If the scan reaches row 0 without a blocking cell, nothing is
							// thrown.
							for (int a = playerI - 2; a >= 0; a--)
							{
								if (Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 7 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 10
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 11 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 12
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 13 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 14
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 15 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 16
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 17 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 18
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 19 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 20
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 21 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 30
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 34)
								{
									finaltarget = a;
								}
								else
								{
									bombtarget = finaltarget;
									// Stops an earlier throw of the same direction before starting
									// a new one.
									StopCoroutine("throwingbombup");
									StartCoroutine("throwingbombup", bombtarget);
									break;
								}
							}
						}
						break;


					// Every pickup case plays its sound when HomeScript.SoundCount is set, adds
					// 100 points, applies its effect and then steps onto the cell through
					// UpCommonMethod. That method clears the cell to 7 and hides the pickup
					// object.
					case 10:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(LifeIncreaseSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						NumOfLife++;
						LifeText.text = NumOfLife.ToString();
						UpCommonMethod();
						break;
					case 11:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						// Each speed pickup lowers the tween parameter by .03, from the starting
						// .2.
						speedconstant -= .03f;
						UpCommonMethod();
						break;
					case 12:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						Bombpower = Bombpower + 1;
						UpCommonMethod();
						break;
					case 13:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						// Arms a single hit absorb and shows its panel; PlayerHit clears both.
						ProtectionShieldBool = true;
						UpCommonMethod();
						panelpower2.SetActive(true);
						break;
					case 14:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						// Codes 14, 15, 16, 17, 20 and 21 replace any held power and reset its
						// charge count to 0, so a new pickup always gives two fresh uses.
						HasPower = true;
						PowerNumber = 14;
						PowerCounter = 0;
						UpCommonMethod();
						hintpowermethod();
						break;
					case 15:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 15;
						PowerCounter = 0;
						UpCommonMethod();
						hintpowermethod();
						break;
					case 16:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 16;
						PowerCounter = 0;
						UpCommonMethod();
						hintpowermethod();
						break;
					case 17:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 17;
						PowerCounter = 0;
						UpCommonMethod();
						hintpowermethod();
						break;
					case 18:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						// The push ability has no counter and stays until OnEnable resets it.
						PushBomb = true;
						panelpower1.SetActive(true);
						UpCommonMethod();
						break;
					case 19:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						// Adds one bomb to the count that BombButtonCall spends.
						NumberOfBomb++;
						UpCommonMethod();
						break;
					case 20:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 20;
						PowerCounter = 0;
						UpCommonMethod();
						hintpowermethod();
						break;
					case 21:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 21;
						PowerCounter = 0;
						UpCommonMethod();
						hintpowermethod();
						break;

					// Steps onto a mine cell. If the mine object there is not tagged Player1Mine,
					// its Blast is called; a mine tagged Player1Mine is walked over without a
					// call.
					case 30:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x, mytransform.y + .6f, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerI--;
						// The tag is read after playerI has moved, so it is the mine in the cell
						// just entered.
						if (Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag != "Player1Mine")
						{
							MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].GetComponent<MineScript>();
							mineScript.Blast();
						}
						moveup = true;
						break;
					case 34:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x, mytransform.y + .6f, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerI--;
						// Same as the mine case, for gum: gum not tagged player1_gum gets GumStick
						// once the avatar is on its cell.
						if (Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag != "player1_gum")
						{
							GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].GetComponent<GumScript>();
							gumScript.GumStick();
						}
						moveup = true;
						break;

					// These codes let the step happen and then call PlayerHit with 5; the avatar
					// ends the step on that cell.
					case 41:
					case 42:
					case 43:
					case 44:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x, mytransform.y + .6f, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerI--;
						moveup = true;
						// Without a shield, PlayerHit clears all movement flags and sets
						// GamePause, so no further step starts.
						PlayerHit(5);
						break;
				}

				// Gives the cell behind back as open ground, but only if it still holds the player
				// mark.
				if (Allref.ScriptOfRandomLevel.matrix[playerI + 1, playerJ] == 9)
				{
					Allref.ScriptOfRandomLevel.matrix[playerI + 1, playerJ] = 7;
				}
				// The player's own mark must not overwrite a bomb, mine, gum or the 90-series
				// codes. If it did, those objects would vanish from the grid while their scene
				// objects lived on. A player killed by the step keeps the 7 that PlayerHit wrote.
				if (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 34
					&& Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 90
					&& Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 900 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 9000 && !PlayerHitBool)
				{
					Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 9;
				}
			}
			else
			{
				// Keeps sampling the tween's position until it reaches TargetLocation.
				mytransform = transform.localPosition;
			}
		}
		else if (movedown && !GamePause && !PlayerPause)
		{
			// Downward step: mirrors the upward branch with the row index rising and y falling by
			// .6.
			if (mytransform == TargetLocation)
			{
				DirectionOfRocket = animator.GetInteger("Direction");

				switch (Allref.ScriptOfRandomLevel.matrix[playerI + 1, playerJ])
				{
					case 7:
					case 90:
					case 900:
					case 9000:
						{
							Animation2D.StopAndRemoveAllAnimations(transform);
							transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
							mytransform = transform.localPosition;
							TargetLocation = new Vector3(mytransform.x, mytransform.y - .6f, mytransform.z);
							OldTarget = TargetLocation;
							Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
							playerI++;
							movedown = true;
						}
						break;
					case 8:
						int finaltarget = 0;
						int bombtarget = 0;
						// Pushing down needs code 7 two rows below; the scan then runs down to row
						// 14 at most.
						if (Allref.ScriptOfRandomLevel.matrix[playerI + 2, playerJ] == 7 && PushBomb)
						{
							// The scan stops before row 15. If every scanned row is passable, the
							// loop ends without a throw.
							for (int a = playerI + 2; a < 15; a++)
							{


								if (Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 7 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 10
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 11 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 12
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 13 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 14
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 15 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 16
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 17 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 18
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 19 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 20
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 21 || Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 30
										|| Allref.ScriptOfRandomLevel.matrix[a, playerJ] == 34)
								{
									finaltarget = a;
								}
								else
								{
									bombtarget = finaltarget;
									StopCoroutine("throwingbombdown");
									StartCoroutine("throwingbombdown", bombtarget);
									break;
								}
							}
						}
						break;


					// The pickup cases match the upward ones, using DownCommonMethod to step and
					// clear the cell below.
					case 10:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(LifeIncreaseSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						NumOfLife++;
						LifeText.text = NumOfLife.ToString();
						DownCommonMethod();
						break;
					case 11:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						speedconstant -= .03f;
						DownCommonMethod();
						break;
					case 12:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						Bombpower = Bombpower + 1;
						DownCommonMethod();
						break;
					case 13:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						ProtectionShieldBool = true;
						panelpower2.SetActive(true);
						DownCommonMethod();
						break;
					case 14:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 14;
						PowerCounter = 0;
						DownCommonMethod();
						hintpowermethod();
						break;
					case 15:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 15;
						PowerCounter = 0;
						DownCommonMethod();
						hintpowermethod();
						break;
					case 16:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 16;
						PowerCounter = 0;
						DownCommonMethod();
						hintpowermethod();
						break;
					case 17:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 17;
						PowerCounter = 0;
						DownCommonMethod();
						hintpowermethod();
						break;
					case 18:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						PushBomb = true;
						panelpower1.SetActive(true);
						DownCommonMethod();
						break;
					case 19:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						NumberOfBomb++;
						DownCommonMethod();
						break;
					case 20:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 20;
						PowerCounter = 0;
						DownCommonMethod();
						hintpowermethod();
						break;
					case 21:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 21;
						PowerCounter = 0;
						DownCommonMethod();
						hintpowermethod();
						break;
					case 30:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x, mytransform.y - .6f, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerI++;
						if (Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag != "Player1Mine")
						{

							MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].GetComponent<MineScript>();
							mineScript.Blast();
						}
						movedown = true;
						break;
					case 34:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x, mytransform.y - .6f, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerI++;
						if (Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag != "player1_gum")
						{
							GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].GetComponent<GumScript>();
							gumScript.GumStick();
						}
						movedown = true;
						break;


					case 41:
					case 42:
					case 43:
					case 44:

						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x, mytransform.y - .6f, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerI++;
						movedown = true;
						PlayerHit(5);
						break;
				}
				// Clears the mark in the row the avatar just left, which is above it after a
				// downward step.
				if (Allref.ScriptOfRandomLevel.matrix[playerI - 1, playerJ] == 9)
				{
					Allref.ScriptOfRandomLevel.matrix[playerI - 1, playerJ] = 7;
				}
				if (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 34
					&& Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 90
					&& Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 900 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 9000 && !PlayerHitBool)
				{
					Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 9;
				}
			}
			else
			{
				mytransform = transform.localPosition;
			}
		}

		else if (moveleft && !GamePause && !PlayerPause)
		{
			// Leftward step: the column index falls by one and x falls by .6.
			if (mytransform == TargetLocation)
			{
				DirectionOfRocket = animator.GetInteger("Direction");
				switch (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ - 1])
				{
					case 7:
					case 90:
					case 900:
					case 9000:
						{
							Animation2D.StopAndRemoveAllAnimations(transform);
							transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
							mytransform = transform.localPosition;
							TargetLocation = new Vector3(mytransform.x - .6f, mytransform.y, mytransform.z);
							OldTarget = TargetLocation;
							Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
							playerJ--;
							moveleft = true;
						}
						break;
					case 8:
						int finaltarget = 0;
						int bombtarget = 0;
						// Pushing left needs code 7 two columns over; the scan then runs toward
						// column 0.
						if (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ - 2] == 7 && PushBomb)
						{
							for (int a = playerJ - 2; a >= 0; a--)
							{


								if (Allref.ScriptOfRandomLevel.matrix[playerI, a] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 10
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 12
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 14
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 16
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 18
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 20
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 30
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 34)
								{
									finaltarget = a;
								}
								else
								{
									bombtarget = finaltarget;
									StopCoroutine("throwingbombleft");
									StartCoroutine("throwingbombleft", bombtarget);
									break;
								}
							}
						}
						break;



					case 10:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(LifeIncreaseSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						NumOfLife++;
						LifeText.text = NumOfLife.ToString();
						LeftCommonMethod();
						break;
					case 11:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						speedconstant -= .03f;
						LeftCommonMethod();
						break;
					case 12:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						Bombpower = Bombpower + 1;
						LeftCommonMethod();
						break;
					case 13:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						ProtectionShieldBool = true;
						panelpower2.SetActive(true);
						LeftCommonMethod();
						break;
					case 14:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 14;
						PowerCounter = 0;
						LeftCommonMethod();
						hintpowermethod();
						break;
					case 15:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 15;
						PowerCounter = 0;
						LeftCommonMethod();
						hintpowermethod();
						break;
					case 16:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 16;
						PowerCounter = 0;
						LeftCommonMethod();
						hintpowermethod();
						break;
					case 17:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 17;
						PowerCounter = 0;
						LeftCommonMethod();
						hintpowermethod();
						break;
					case 18:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						PushBomb = true;
						panelpower1.SetActive(true);
						LeftCommonMethod();
						break;
					case 19:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						NumberOfBomb++;
						LeftCommonMethod();
						break;
					case 20:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 20;
						PowerCounter = 0;
						LeftCommonMethod();
						hintpowermethod();
						break;
					case 21:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 21;
						PowerCounter = 0;
						LeftCommonMethod();
						hintpowermethod();
						break;
					case 30:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x - .6f, mytransform.y, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerJ--;
						if (Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag != "Player1Mine")
						{

							MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].GetComponent<MineScript>();
							mineScript.Blast();
						}
						moveleft = true;
						break;
					case 34:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x - .6f, mytransform.y, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerJ--;
						if (Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag != "player1_gum")
						{
							GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].GetComponent<GumScript>();
							gumScript.GumStick();
						}
						moveleft = true;
						break;


					case 41:
					case 42:
					case 43:
					case 44:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x - .6f, mytransform.y, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerJ--;
						moveleft = true;
						PlayerHit(5);
						break;
				}

				// After a left step the cell just left is one column to the right.
				if (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ + 1] == 9)
				{
					Allref.ScriptOfRandomLevel.matrix[playerI, playerJ + 1] = 7;
				}
				if (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 34
					&& Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 90
					&& Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 900 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 9000 && !PlayerHitBool)
				{
					Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 9;
				}
			}
			else
			{
				mytransform = transform.localPosition;
			}
		}

		else if (moveright && !GamePause && !PlayerPause)
		{
			// Rightward step: the column index rises by one and x rises by .6.
			if (mytransform == TargetLocation)
			{
				DirectionOfRocket = animator.GetInteger("Direction");
				switch (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ + 1])
				{
					case 7:
					case 90:
					case 900:
					case 9000:
						{
							Animation2D.StopAndRemoveAllAnimations(transform);
							transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
							mytransform = transform.localPosition;
							TargetLocation = new Vector3(mytransform.x + .6f, mytransform.y, mytransform.z);
							OldTarget = TargetLocation;
							Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
							playerJ++;
							moveright = true;
						}
						break;
					case 8:
						int finaltarget = 0;
						int bombtarget = 0;
						if (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ + 2] == 7 && PushBomb)
						{
							// The rightward scan stops before column 18, a wider limit than the
							// row limit of 15 used when pushing down.
							for (int a = playerJ + 2; a < 18; a++)
							{

								if (Allref.ScriptOfRandomLevel.matrix[playerI, a] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 10
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 12
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 14
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 16
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 18
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 20
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI, a] == 30
										|| Allref.ScriptOfRandomLevel.matrix[playerI, a] == 34)
								{
									finaltarget = a;
								}
								else
								{
									bombtarget = finaltarget;
									StopCoroutine("throwingbombright");
									StartCoroutine("throwingbombright", bombtarget);
									break;
								}
							}
						}
						break;



					case 10:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(LifeIncreaseSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						NumOfLife++;
						LifeText.text = NumOfLife.ToString();
						RightCommonMethod();
						break;
					case 11:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						speedconstant -= .03f;
						RightCommonMethod();
						break;
					case 12:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						Bombpower = Bombpower + 1;
						RightCommonMethod();
						break;
					case 13:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						ProtectionShieldBool = true;
						panelpower2.SetActive(true);
						RightCommonMethod();
						break;
					case 14:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 14;
						PowerCounter = 0;
						RightCommonMethod();
						hintpowermethod();
						break;
					case 15:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 15;
						PowerCounter = 0;
						RightCommonMethod();
						hintpowermethod();
						break;
					case 16:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 16;
						PowerCounter = 0;
						RightCommonMethod();
						hintpowermethod();
						break;
					case 17:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 17;
						PowerCounter = 0;
						RightCommonMethod();
						hintpowermethod();
						break;
					case 18:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						PushBomb = true;
						panelpower1.SetActive(true);
						RightCommonMethod();
						break;
					case 19:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						NumberOfBomb++;
						RightCommonMethod();
						break;
					case 20:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 20;
						PowerCounter = 0;
						RightCommonMethod();
						hintpowermethod();
						break;
					case 21:
						if (HomeScript.SoundCount)
							audio.PlayOneShot(PowerGettingSound, 1);
						LevelDistruction_Score += 100;
						ScoreCalculator();
						HasPower = true;
						PowerNumber = 21;
						PowerCounter = 0;
						RightCommonMethod();
						hintpowermethod();
						break;
					case 30:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x + .6f, mytransform.y, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerJ++;
						if (Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag != "Player1Mine")
						{

							MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].GetComponent<MineScript>();
							mineScript.Blast();
						}
						moveright = true;
						break;
					case 34:
						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x + .6f, mytransform.y, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerJ++;
						if (Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag != "player1_gum")
						{
							GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].GetComponent<GumScript>();
							gumScript.GumStick();
						}
						moveright = true;
						break;

					case 41:
					case 42:
					case 43:
					case 44:

						Animation2D.StopAndRemoveAllAnimations(transform);
						transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
						mytransform = transform.localPosition;
						TargetLocation = new Vector3(mytransform.x + .6f, mytransform.y, mytransform.z);
						OldTarget = TargetLocation;
						Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
						playerJ++;
						moveright = true;
						PlayerHit(5);
						break;
				}
				// After a right step the cell just left is one column to the left.
				if (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ - 1] == 9)
				{
					Allref.ScriptOfRandomLevel.matrix[playerI, playerJ - 1] = 7;
				}
				if (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 34
					&& Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 90
					&& Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 900 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 9000 && !PlayerHitBool)
				{
					Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 9;
				}
			}
			else
			{
				mytransform = transform.localPosition;
			}
		}

		// Releasing the button clears only the first active flag in the order up, down, right,
		// left. It stops the animator and shows the idle sprite for that facing. The step already
		// in flight still finishes, because its tween was started earlier.
		if (AIS.InputX.GetMouseButtonUp(0))
		{
			if (moveup && !PlayerHitBool && !GamePause)
			{
				moveup = false;
				animator.enabled = false;
				player.sprite = idelimg[2];
			}
			else if (movedown && !PlayerHitBool && !GamePause)
			{
				movedown = false;
				animator.enabled = false;
				player.sprite = idelimg[0];
			}
			else if (moveright && !PlayerHitBool && !GamePause)
			{
				moveright = false;
				animator.enabled = false;
				player.sprite = idelimg[1];
			}
			else if (moveleft && !PlayerHitBool && !GamePause)
			{
				moveleft = false;
				animator.enabled = false;
				player.sprite = idelimg[3];
			}
		}

	}

	/// <summary>
	/// Action button. It refuses while the current cell holds a bomb (8), mine (30) or gum (34), or
	/// after a fatal hit, so each cell holds at most one placed object. With a held power it spends
	/// a charge; otherwise it places a plain bomb if any are left. The power hint is refreshed at
	/// the end in every case.
	/// </summary>
	public void BombButtonCall()
	{
		if (Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 30 &&
				Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] != 34 && !PlayerHitBool)
		{
			// A held power takes the place of the plain bomb entirely; NumberOfBomb is not touched
			// while HasPower is true.
			if (HasPower)
			{
				// The charge is counted before the attempt. Each blocked attempt below subtracts
				// it again, so only real launches use a charge.
				PowerCounter++;
				// Launches happen at counts 1 and 2 only. Example: pickup sets 0, the first press
				// makes 1 and fires, the second makes 2, fires and clears HasPower.
				if (PowerCounter < 3)
				{
					switch (PowerNumber)
					{
						case 14:
							// The grenade lands two cells ahead. These four cases refund the press
							// when the player stands at row 13, row 1, column 1 or column 14 and
							// faces the edge next to it.
							if (playerI == 13 && DirectionOfRocket == 0)
							{
								PowerCounter--;
							}
							else if (playerJ == 1 && DirectionOfRocket == 3)
							{
								PowerCounter--;
							}
							else if (playerI == 1 && DirectionOfRocket == 2)
							{
								PowerCounter--;
							}
							else if (playerJ == 14 && DirectionOfRocket == 1)
							{
								PowerCounter--;
							}
							else
							{
								// Maps the facing to the landing cell two cells away, e.g. facing
								// 1 at (5,7) gives (5,9).
								switch (DirectionOfRocket)
								{
									case 0:
										playerii = playerI + 2;
										playerjj = playerJ;
										break;
									case 1:
										playerii = playerI;
										playerjj = playerJ + 2;
										break;
									case 2:
										playerii = playerI - 2;
										playerjj = playerJ;
										break;
									case 3:
										playerii = playerI;
										playerjj = playerJ - 2;
										break;
								}
								// Codes 1, 4 and 6 at the landing cell refund the press; any other
								// code lets the grenade fly.
								if (Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] != 1 && Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] != 4
								&& Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] != 6)
								{
									// The grenade starts at the player's cell position and gets
									// the player's cell, facing and owner 1 through GrenadeFire.
									GameObject grenade = (GameObject)Instantiate(GrenadeOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI, playerJ], Quaternion.identity);
									Transform grenadeTransform;
									grenadeTransform = grenade.transform;
									// Object names join row, column and a kind suffix, e.g. row 5,
									// column 7 gives "57gbomb".
									grenade.name = playerI + "" + playerJ + "gbomb";
									grenade.SetActive(true);
									grenadeTransform.parent = BombOrgT.transform;

									grenaderotate grenadeScript = grenade.GetComponent<grenaderotate>();
									grenadeScript.GrenadeFire(playerI, playerJ, DirectionOfRocket, 1);
									if (HomeScript.SoundCount)
										audio.PlayOneShot(RocketGrenateSound, 1);
								}
								else
								{
									PowerCounter--;
								}
							}
							break;
						// The mine occupies the player's own cell: grid code 30, the object in
						// matrixGO and the tag Player1Mine, which the walking code checks before
						// calling Blast.
						case 15:
							GameObject mine = (GameObject)Instantiate(MineBombOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI, playerJ], Quaternion.identity);
							Transform mineTransform;
							mineTransform = mine.transform;
							mine.name = playerI + "" + playerJ + "mbomb";
							mine.SetActive(true);
							mineTransform.parent = BombOrgT.transform;
							Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 30;
							Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ] = mine;
							Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag = "Player1Mine";
							MineScript mineScript = mine.GetComponent<MineScript>();
							mineScript.BombPlanted(playerI, playerJ, 1);
							if (HomeScript.SoundCount)
								audio.PlayOneShot(GumMineSound, 1);
							break;
						// The rocket starts at the player's cell and gets the facing; unlike the
						// mine and gum, it writes nothing into the grid here.
						case 16:
							GameObject rocket = (GameObject)Instantiate(RocketOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI, playerJ], Quaternion.identity);
							Transform rocketTransform;
							rocketTransform = rocket.transform;
							rocket.name = playerI + "" + playerJ + "rbomb";
							rocket.SetActive(true);
							rocketTransform.parent = BombOrgT.transform;
							RocketScript rocketScript = rocket.GetComponent<RocketScript>();
							rocketScript.RocketFire(playerI, playerJ, DirectionOfRocket, 1);
							if (HomeScript.SoundCount)
								audio.PlayOneShot(RocketGrenateSound, 1);
							break;
						// Gum works like the mine with code 34 and tag player1_gum, which the
						// walking code checks before calling GumStick.
						case 17:
							GameObject gum = (GameObject)Instantiate(GumOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI, playerJ], Quaternion.identity);
							Transform gumTransform;
							gumTransform = gum.transform;
							gum.name = playerI + "" + playerJ + "gum";
							gum.SetActive(true);
							gumTransform.parent = BombOrgT.transform;
							Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 34;
							Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ] = gum;
							Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ].tag = "player1_gum";
							GumScript gumScript = gum.GetComponent<GumScript>();
							gumScript.GumPlanted(playerI, playerJ);
							if (HomeScript.SoundCount)
								audio.PlayOneShot(GumMineSound, 1);
							break;
						// Ice appears in the adjacent cell in the facing direction.
						case 20:
							switch (DirectionOfRocket)
							{
								case 0:
									playerii = playerI + 1;
									playerjj = playerJ;
									break;
								case 1:
									playerii = playerI;
									playerjj = playerJ + 1;
									break;
								case 2:
									playerii = playerI - 1;
									playerjj = playerJ;
									break;
								case 3:
									playerii = playerI;
									playerjj = playerJ - 1;
									break;
							}
							// Codes 1 to 6 or a bomb (8) in that cell refund the press. Fire below
							// is blocked only by 1, 4, 6 and 8, so codes 2, 3 and 5 stop ice but
							// not fire.
							if (Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 1 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 2
									|| Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 3 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 4
									|| Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 5 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 6
									|| Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 8)
							{
								PowerCounter--;
							}
							else
							{
								// Unlike the grenade and rocket, ice and fire are created at the
								// adjacent cell, while their names and setup calls use the
								// player's own cell.
								GameObject ice = (GameObject)Instantiate(IceOrg, Allref.ScriptOfRandomLevel.matrixposition[playerii, playerjj], Quaternion.identity);
								Transform iceTransform;
								iceTransform = ice.transform;
								ice.name = playerI + "" + playerJ + "ices";
								ice.SetActive(true);
								iceTransform.parent = BombOrgT.transform;
								IceScript iceScript = ice.GetComponent<IceScript>();
								iceScript.FireFire(playerI, playerJ, DirectionOfRocket);
								if (HomeScript.SoundCount)
									audio.PlayOneShot(FireIceSound, 1);
							}
							break;
						case 21:
							switch (DirectionOfRocket)
							{
								case 0:
									playerii = playerI + 1;
									playerjj = playerJ;
									break;
								case 1:
									playerii = playerI;
									playerjj = playerJ + 1;
									break;
								case 2:
									playerii = playerI - 1;
									playerjj = playerJ;
									break;
								case 3:
									playerii = playerI;
									playerjj = playerJ - 1;
									break;
							}
							if (Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 1 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 4
									|| Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 6 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 8)
							{
								PowerCounter--;
							}
							else
							{
								GameObject fire = (GameObject)Instantiate(FireOrg, Allref.ScriptOfRandomLevel.matrixposition[playerii, playerjj], Quaternion.identity);
								Transform fireTransform;
								fireTransform = fire.transform;
								fire.name = playerI + "" + playerJ + "fir";
								fire.SetActive(true);
								fireTransform.parent = BombOrgT.transform;
								FireScript fireScript = fire.GetComponent<FireScript>();
								fireScript.FireFire(playerI, playerJ, DirectionOfRocket, 1);
								if (HomeScript.SoundCount)
									audio.PlayOneShot(FireIceSound, 1);
							}
							break;


					}
					// Runs after any refund, so a blocked second press (2 back down to 1) keeps
					// the power.
					if (PowerCounter == 2)
					{
						HasPower = false;
						hintpowermethod();
					}
				}
			}
			else
			{
				// With no bombs left the press does nothing apart from the hint refresh below.
				if (NumberOfBomb > 0)
				{
					NumberOfBomb--;
					GameObject bomb = (GameObject)Instantiate(BombOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI, playerJ], Quaternion.identity);
					// This tag is what throwmethodscombine maps back to owner 1 when the bomb is
					// pushed.
					bomb.tag = "player1_bomb";
					Transform bombTransform;
					bombTransform = bomb.transform;
					Vector3 positionset = bomb.transform.position;
					// Moves the bomb .1 further along z than the cell position.
					positionset.z = positionset.z + .1f;
					bomb.transform.position = positionset;
					bomb.name = playerI + "" + playerJ + "bomb";
					bomb.SetActive(true);
					bombTransform.parent = BombOrgT.transform;
					// Grid code 8 marks the bomb cell. It blocks walking, blocks a second
					// placement here and is the code the push logic looks for.
					Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 8;
					Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ] = bomb;
					BombScript bombScript = bomb.GetComponent<BombScript>();
					// CheckBombPowers is called before BombPlanted gives the bomb its cell and
					// owner 1.
					bombScript.CheckBombPowers();
					bombScript.BombPlanted(playerI, playerJ, 1);
					if (HomeScript.SoundCount)
						audio.PlayOneShot(GumMineSound, 1);
				}
			}
		}
		// Runs on every press, including refused ones, so the hint always matches HasPower.
		hintpowermethod();
	}
	/// <summary>
	/// Maps a bomb's tag to its owner number: player1_bomb gives 1 through player4_bomb giving 4.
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
	/// Pushes the bomb on the right to column finaltarget1 of the current row. It frees the bomb's
	/// old cell, tweens it there in .2, holds its blast, and after .22 s re-plants it at the target
	/// and starts Blast with 0. The owner comes from the bomb's tag, so a pushed bomb keeps its
	/// owner.
	/// </summary>
	IEnumerator throwingbombright(int finaltarget1)
	{
		// The old cell is opened right away, so the player can walk in while the bomb is still
		// flying.
		Allref.ScriptOfRandomLevel.matrix[playerI, playerJ + 1] = 7;
		Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ + 1].transform,
				Allref.ScriptOfRandomLevel.matrixposition[playerI, finaltarget1], Animation2D.AnimationMode.MoveToPosition,
				false, 0, ac, .2f, new Vector3(1f, 1f, 1f));
		// The script reference is taken before the wait, while matrixGO still points to this bomb
		// at its old cell.
		BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ + 1].gameObject.GetComponent<BombScript>();
		int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ + 1].gameObject.tag);
		// The line is read now: the player may turn during the wait.
		int rowofthrow = playerI;
		// Stops the bomb's running Blast so it cannot go off mid-flight; the restart below uses
		// the new cell.
		clonescriptbb.StopCoroutine("Blast");
		// Set just longer than the .2 tween, so BombPlanted records the new cell after the bomb
		// has arrived.
		yield return new WaitForSeconds(.22f);
		clonescriptbb.BombPlanted(rowofthrow, finaltarget1, valueofthrow);
		clonescriptbb.StartCoroutine("Blast", 0);
	}
	/// <summary>
	/// Same as throwingbombright toward lower columns: frees the left neighbour and re-plants at
	/// (row, finaltarget1).
	/// </summary>
	IEnumerator throwingbombleft(int finaltarget1)
	{
		Allref.ScriptOfRandomLevel.matrix[playerI, playerJ - 1] = 7;
		Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ - 1].transform,
				Allref.ScriptOfRandomLevel.matrixposition[playerI, finaltarget1], Animation2D.AnimationMode.MoveToPosition,
				false, 0, ac, .2f, new Vector3(1f, 1f, 1f));
		BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ - 1].gameObject.GetComponent<BombScript>();
		int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ - 1].gameObject.tag);
		int rowofthrow = playerI;
		clonescriptbb.StopCoroutine("Blast");
		yield return new WaitForSeconds(.22f);
		clonescriptbb.BombPlanted(rowofthrow, finaltarget1, valueofthrow);
		clonescriptbb.StartCoroutine("Blast", 0);
	}
	/// <summary>
	/// Column version: the bomb in the row below moves to row finaltarget1 of the same column and
	/// is re-planted there.
	/// </summary>
	IEnumerator throwingbombdown(int finaltarget1)
	{
		Allref.ScriptOfRandomLevel.matrix[playerI + 1, playerJ] = 7;
		Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI + 1, playerJ].transform,
				Allref.ScriptOfRandomLevel.matrixposition[finaltarget1, playerJ], Animation2D.AnimationMode.MoveToPosition,
				false, 0, ac, .2f, new Vector3(1f, 1f, 1f));
		BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI + 1, playerJ].gameObject.GetComponent<BombScript>();
		int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI + 1, playerJ].gameObject.tag);
		// The column is stored for the same reason as the row in the horizontal throws.
		int columnofthrow = playerJ;
		clonescriptbb.StopCoroutine("Blast");
		yield return new WaitForSeconds(.22f);
		clonescriptbb.BombPlanted(finaltarget1, columnofthrow, valueofthrow);
		clonescriptbb.StartCoroutine("Blast", 0);
	}
	/// <summary>
	/// Same as throwingbombdown toward lower rows: frees the cell above and re-plants at
	/// (finaltarget1, column).
	/// </summary>
	IEnumerator throwingbombup(int finaltarget1)
	{
		Allref.ScriptOfRandomLevel.matrix[playerI - 1, playerJ] = 7;
		Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI - 1, playerJ].transform,
				Allref.ScriptOfRandomLevel.matrixposition[finaltarget1, playerJ], Animation2D.AnimationMode.MoveToPosition,
				false, 0, ac, .2f, new Vector3(1f, 1f, 1f));
		BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI - 1, playerJ].gameObject.GetComponent<BombScript>();
		int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI - 1, playerJ].gameObject.tag);
		int columnofthrow = playerJ;
		clonescriptbb.StopCoroutine("Blast");
		yield return new WaitForSeconds(.22f);
		clonescriptbb.BombPlanted(finaltarget1, columnofthrow, valueofthrow);
		clonescriptbb.StartCoroutine("Blast", 0);
	}

	/// <summary>
	/// Step used by every pickup case to the right. It moves as a plain step does, then writes 7
	/// into the entered cell and hides its pickup object before changing playerJ. The order
	/// matters: the grid and matrixGO are read with the old index.
	/// </summary>
	void RightCommonMethod()
	{
		Animation2D.StopAndRemoveAllAnimations(transform);
		transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
		mytransform = transform.localPosition;
		TargetLocation = new Vector3(mytransform.x + .6f, mytransform.y, mytransform.z);
		OldTarget = TargetLocation;
		Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
		Allref.ScriptOfRandomLevel.matrix[playerI, playerJ + 1] = 7;
		Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ + 1].SetActive(false);
		playerJ++;
		moveright = true;
	}
	/// <summary>
	/// Left version of the pickup step; clears and hides the cell at column playerJ − 1 before
	/// lowering playerJ.
	/// </summary>
	void LeftCommonMethod()
	{
		Animation2D.StopAndRemoveAllAnimations(transform);
		transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
		mytransform = transform.localPosition;
		TargetLocation = new Vector3(mytransform.x - .6f, mytransform.y, mytransform.z);
		OldTarget = TargetLocation;
		Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
		Allref.ScriptOfRandomLevel.matrix[playerI, playerJ - 1] = 7;
		Allref.ScriptOfRandomLevel.matrixGO[playerI, playerJ - 1].SetActive(false);
		playerJ--;
		moveleft = true;
	}
	/// <summary>
	/// Downward version; clears and hides the cell at row playerI + 1 before raising playerI.
	/// </summary>
	void DownCommonMethod()
	{
		Animation2D.StopAndRemoveAllAnimations(transform);
		transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
		mytransform = transform.localPosition;
		TargetLocation = new Vector3(mytransform.x, mytransform.y - .6f, mytransform.z);
		OldTarget = TargetLocation;
		Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
		Allref.ScriptOfRandomLevel.matrix[playerI + 1, playerJ] = 7;
		Allref.ScriptOfRandomLevel.matrixGO[playerI + 1, playerJ].SetActive(false);
		playerI++;
		movedown = true;
	}
	/// <summary>
	/// Upward version; clears and hides the cell at row playerI − 1 before lowering playerI.
	/// </summary>
	void UpCommonMethod()
	{
		Animation2D.StopAndRemoveAllAnimations(transform);
		transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z);
		mytransform = transform.localPosition;
		TargetLocation = new Vector3(mytransform.x, mytransform.y + .6f, mytransform.z);
		OldTarget = TargetLocation;
		Animation2D.DoAnimate(transform, TargetLocation, Animation2D.AnimationMode.MoveToPosition, false, 0, ac, speedconstant, new Vector3(1f, 1f, 1f));
		Allref.ScriptOfRandomLevel.matrix[playerI - 1, playerJ] = 7;
		Allref.ScriptOfRandomLevel.matrixGO[playerI - 1, playerJ].SetActive(false);
		playerI--;
		moveup = true;
	}
	/// <summary>
	/// Handles a hit on the avatar. A held shield absorbs the hit: the shield is used up, the
	/// player mark 9 is restored on the cell and the sprite blinks. Otherwise the hit ends the
	/// round: movement stops, the cell reverts to 7, GameOver is set and LevelFailed runs one
	/// second later.
	/// </summary>
	public void PlayerHit(int HiterplayerNO)
	{
		if (ProtectionShieldBool)
		{
			ProtectionShieldBool = false;
			panelpower2.SetActive(false);
			// Puts the player mark back on the current cell after an absorbed hit.
			Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 9;
			StartCoroutine(playerHitAnimation());
		}
		else
		{
			// Set before the death animation starts, so Update makes no further steps while it
			// plays.
			GamePause = true;
			PlayerHitBool = true;
			moveup = false;
			moveright = false;
			moveleft = false;
			movedown = false;
			StartCoroutine(playerDeadAnimation());
			// The avatar's cell goes back to open ground at once; the after-step code in Update
			// then leaves it, because PlayerHitBool is true.
			Allref.ScriptOfRandomLevel.matrix[playerI, playerJ] = 7;
			GameOver = true;
			// The one-second delay lets the death flicker show before EndPlay and the result
			// screen.
			Invoke("LevelFailed", 1);

			switch (HiterplayerNO)
			{
				case 1:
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

			if (HomeScript.SoundCount)
				audio.PlayOneShot(PlayerHitSound, 1);
		}
	}
	/// <summary>
	/// Blinks the renderer seven times, toggling every .1 s over about 1.3 s, and leaves it visible
	/// at the end.
	/// </summary>
	IEnumerator playerHitAnimation()
	{
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = true;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = true;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = true;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = true;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = true;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = true;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = true;
	}
	/// <summary>
	/// Alternates the sprites in slots 4 and 5 seven times at .1 s each, about 1.4 s, then hides
	/// the avatar and disables this script. Disabling a MonoBehaviour does not stop its running
	/// coroutines, so the sequence can finish after scripts are turned off.
	/// </summary>
	IEnumerator playerDeadAnimation()
	{
		animator.enabled = false;
		PlayerHitBool = true;
		moveup = false;
		moveright = false;
		moveleft = false;
		movedown = false;
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[4];
		yield return new WaitForSeconds(.1f);
		player.sprite = idelimg[5];
		yield return new WaitForSeconds(.1f);
		gameObject.renderer.enabled = false;
		// Disabling the component stops Update, and so the timer and movement, until OnEnable runs
		// again.
		this.enabled = false;
	}
	/// <summary>
	/// Entry point for a won round; the work is done one second later in LevelComplete2.
	/// </summary>
	public void LevelComplete()
	{
		HomeScript.EscapeNumber = 6;
		Invoke("LevelComplete2", 1);
	}
	/// <summary>
	/// Ends a won round: stops play, turns the time left into score and shows the result with the
	/// next-level texture on the replay button.
	/// </summary>
	void LevelComplete2()
	{

		GameOver = true;
		if (HomeScript.SoundCount)
			audio.PlayOneShot(LevelCompleteSound, 1);
		EndPlay();
		// Ten points per second left, truncated: 42.7 s gives 427. It must be set before
		// ScoreCalculator so the total includes it.
		LeftOverTime_Score = (int)(Timer_value * 10);
		ScoreCalculator();
		// Runs after ScoreCalculator, so the final score shown is the old sum plus this round.
		// Example: old 1500 plus this round's 800 shows 2300, and 2300 is carried into the next
		// round.
		OldTotal_Score += Total_Score;
		// Slot 1 replaces the replay picture; OnEnable restores slot 0.
		replaybutn.renderer.material.mainTexture = replayandnext[1];
		GameStateText.text = AIS.AISLocalizationExtended.TranslateIfAvailable("Level Completed");
		GameStateTextShdw.text = AIS.AISLocalizationExtended.TranslateIfAvailable("Level Completed");
		AISAdManager.LoadGoogleInterstisialDelay();
		// The result screen is reached by moving the main camera to (30, 0, -10).
		maincam.transform.position = new Vector3(30, 0, -10);
		// Disables the level script that owns the grid, so the board stops once the round is over.
		Allref.ScriptOfRandomLevel.enabled = false;
	}
	/// <summary>
	/// Ends a lost round one second after a fatal hit. While more than one life is left, a life is
	/// taken and "level failed" shows; at one life or fewer, "game over" shows and the replay
	/// button is dimmed to half alpha with its collider off.
	/// </summary>
	void LevelFailed()
	{
		HomeScript.EscapeNumber = 6;
		GameOver = true;
		EndPlay();
		OldTotal_Score += Total_Score;
		// Example: with 3 lives this leaves 2 and allows a replay; with 1 life no life is taken
		// and the game is over.
		if (NumOfLife > 1)
		{
			if (HomeScript.SoundCount)
				audio.PlayOneShot(LevelFailedSound, 1);
			NumOfLife--;
			LifeText.text = NumOfLife.ToString();
			GameStateText.text = AIS.AISLocalizationExtended.TranslateIfAvailable("level failed");
			GameStateTextShdw.text = AIS.AISLocalizationExtended.TranslateIfAvailable("level failed");
		}
		else
		{
			if (HomeScript.SoundCount)
				audio.PlayOneShot(GameOverSound, 1);
			// OnEnable restores full alpha and the collider for the next round.
			replaybutn.renderer.material.color = new Color(1, 1, 1, .5f);
			ReplayButtonGO.collider.enabled = false;
			GameStateText.text = AIS.AISLocalizationExtended.TranslateIfAvailable("game over");
			GameStateTextShdw.text = AIS.AISLocalizationExtended.TranslateIfAvailable("game over");
		}
		AISAdManager.LoadGoogleInterstisialDelay();
		maincam.transform.position = new Vector3(30, 0, -10);
		Allref.ScriptOfRandomLevel.enabled = false;
		// Only the failed path calls waitmethod on the button controller.
		Allref.ScriptOfButtonController.waitmethod();
	}
	/// <summary>
	/// Called once from Update when the timer hits 0. GameOver is set at once to block further
	/// calls, and the end screen follows one second later.
	/// </summary>
	void TimesUp()
	{
		HomeScript.EscapeNumber = 6;
		GameOver = true;
		Invoke("TimesUp2", 1);
	}
	/// <summary>
	/// Ends a timed-out round: stops play, banks the total and shows "times up". No time bonus is
	/// added, since the timer is 0.
	/// </summary>
	void TimesUp2()
	{
		AISAdManager.LoadGoogleInterstisialDelay();
		if (HomeScript.SoundCount)
			audio.PlayOneShot(TimesUpSound, 1);
		EndPlay();
		OldTotal_Score += Total_Score;
		GameStateText.text = AIS.AISLocalizationExtended.TranslateIfAvailable("times up");
		GameStateTextShdw.text = AIS.AISLocalizationExtended.TranslateIfAvailable("times up");
		maincam.transform.position = new Vector3(30, 0, -10);
		Allref.ScriptOfRandomLevel.enabled = false;
	}
	/// <summary>
	/// Stops all play: removes all objects under BombParent, halts the countdown and disables the
	/// four player scripts.
	/// </summary>
	void EndPlay()
	{
		int numofbomb = BombParent.transform.childCount;
		// Destroy takes effect at the end of the frame, so childCount stays the same during this
		// loop; it walks from the last child down to the first.
		for (int i = numofbomb - 1; i >= 0; i--)
		{
			Destroy(BombParent.transform.GetChild(i).gameObject);
		}
		started_the_timer = false;
		Allref.ScriptOfPlayer.enabled = false;
		Allref.ScriptOfPlayer2.enabled = false;
		Allref.ScriptOfPlayer3.enabled = false;
		Allref.ScriptOfPlayer4.enabled = false;
	}
	/// <summary>
	/// Rebuilds every score panel from the four parts, so it must be called after any part changes.
	/// Total_Score is this round only; Final_Score adds OldTotal_Score, and the static scoretoshare
	/// copies it.
	/// </summary>
	public void ScoreCalculator()
	{
		EnemyKilled_Text.text = EnemyKilled_Score.ToString();
		LevelDistruction_Text.text = LevelDistruction_Score.ToString();
		LeftOverTime_Text.text = LeftOverTime_Score.ToString();
		Extra_Text.text = Extra_Score.ToString();
		// Example: 300 for enemies, 500 for pickups, 427 for time left and 0 extra give 1227.
		Total_Score = EnemyKilled_Score + LevelDistruction_Score + LeftOverTime_Score + Extra_Score;
		Total_Text.text = Total_Score.ToString();
		Score_Text.text = Total_Score.ToString();
		// OldTotal_Score is not updated here; the end routines add Total_Score to it after their
		// last call to this method.
		Final_Score = Total_Score + OldTotal_Score;
		Final_Text.text = Final_Score.ToString();
		scoretoshare = Final_Score;
	}

}
