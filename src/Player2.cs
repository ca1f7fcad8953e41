/*
 * Runs a computer-controlled player on the shared level grid Allref.ScriptOfRandomLevel.matrix. It
 * reads the grid's cell codes to steer and writes them to mark its own cell (90), its bombs (8),
 * its mines (30) and its gum (34). OnEnable resets the player, and one second later callAI starts
 * Playermoves on a 0.2 s timer. Playermoves only chooses which of four direction flags is set, or
 * drops a bomb; Update turns the set flag into one animated 0.6-unit step each time the previous
 * step has arrived. Each step reads the cell ahead and then applies a pickup, pushes a bomb, sets
 * off a foreign mine or gum, or takes a hit, after which it frees the cell left behind and calls
 * playersetting to claim the new one. BombButtonCall spends a held power or a plain bomb, and
 * PlayerHit either spends the shield or kills the player, stops the timer and completes the level
 * once Player3 and Player4 are also down.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Expects an Animator with an integer parameter named Direction on the same GameObject, a renderer
/// reached through gameObject.renderer and an audio source behind the audio shortcut. Allref must
/// reach the level script that owns matrix, matrixGO and matrixposition, and the player script that
/// keeps the score and completes the level.
/// </summary>
public class Player2 : MonoBehaviour
{
    public Camera maincam;

    /// <summary>
    /// Curve handed to every AIS.Animation2D.DoAnimate call in this class, both for this player's
    /// steps and for the bombs it pushes.
    /// </summary>
    public AIS.AISAnimationCurve ac;
    public Animator animator;
    /// <summary>
    /// Renderer whose sprite is set by hand while the animator is off: on enable and during the
    /// death sequence.
    /// </summary>
    public SpriteRenderer player;
    /// <summary>
    /// Index 0 is shown on enable while the animator is off, and indices 4 and 5 alternate in
    /// playerDeadAnimation, so the array needs at least six entries.
    /// </summary>
    public Sprite[] idelimg;
    /// <summary>
    /// Code of the neighbour in the current walking direction, stored by Update just before its
    /// switch. The four *CommonMethod helpers read this field instead of the matrix, so it must
    /// hold the code Update just read when they run.
    /// </summary>
    int cellAhead;
    public AllRefrence Allref;
    /// <summary>
    /// Direction requests written by Playermoves or player2AI and consumed by Update. Update tests
    /// them in the order up, down, left, right, so when more than one is true only the first of
    /// them moves the player.
    /// </summary>
    bool movedown, moveup, moveright, moveleft;

    /// <summary>
    /// Templates cloned by BombButtonCall: BombOrg for plain bombs, and the others for power codes
    /// 15 (MineBombOrg), 17 (GumOrg), 16 (RocketOrg), 14 (GrenadeOrg), 21 (FireOrg) and 20
    /// (IceOrg).
    /// </summary>
    public GameObject BombOrg;
    public GameObject MineBombOrg;
    public GameObject GumOrg;
    public GameObject RocketOrg;
    public GameObject GrenadeOrg;
    public GameObject FireOrg;
    public GameObject IceOrg;
    /// <summary>
    /// Parent under which every clone made by BombButtonCall is placed.
    /// </summary>
    public Transform BombOrgT;

    /// <summary>
    /// Row and column of this player's cell in the matrix. Rows grow downward, so an up step lowers
    /// playerI2, and columns grow to the right. OnEnable starts the player at row 4, column 13.
    /// </summary>
    public int playerI2, playerJ2;
    /// <summary>
    /// Scratch target cell for the grenade, ice and fire powers. It is refilled from
    /// DirectionOfRocket before each check.
    /// </summary>
    int playerii, playerjj;

    /// <summary>
    /// mytransform follows the local position while a step runs, and TargetLocation is where that
    /// step ends. OldTarget is the last step's target, so each new step starts exactly there even
    /// if the animation stopped a hair short.
    /// </summary>
    public Vector3 mytransform, TargetLocation, OldTarget;

    /// <summary>
    /// Plain bombs that can still be dropped. It is set to 1 on enable, lowered by each drop and
    /// raised by pickup 19 in categories 2 and 3.
    /// </summary>
    public int NumberOfBomb;
    /// <summary>
    /// Animation parameter passed to each step's DoAnimate. It starts at 0.2 and loses 0.03 per
    /// pickup 11 taken in category 3, so 0.2 becomes 0.17 and then 0.14.
    /// </summary>
    public float speedconstant;
    /// <summary>
    /// ProtectionShieldBool absorbs one PlayerHit. HasPower makes BombButtonCall use the power in
    /// PowerNumber instead of a bomb. PushBomb lets a step into a bomb slide that bomb away.
    /// </summary>
    public bool ProtectionShieldBool, HasPower, PushBomb;
    /// <summary>
    /// PlayerHitBool is set on death and blocks both playersetting and BombButtonCall. PlayerPause2
    /// stops Update from stepping and is set on death by PlayerHit.
    /// </summary>
    public bool PlayerHitBool, PlayerPause2;

    /// <summary>
    /// PowerNumber holds the code of the last power pickup taken (14 to 17, 20 or 21). PowerCounter
    /// counts the successful uses of that power, and reaching 2 ends it.
    /// </summary>
    public int PowerNumber, PowerCounter;
    /// <summary>
    /// Copy of the animator's Direction value, taken at each arrival: 0 down, 1 right, 2 up and 3
    /// left, as Update sets them. Every directional power fires along it.
    /// </summary>
    public int DirectionOfRocket;
    /// <summary>
    /// Starts at 1 and rises by one per pickup 12 taken in categories 2 and 3.
    /// </summary>
    public int Bombpower;
    /// <summary>
    /// Next choice for Playermoves: 1 up, 2 down, 3 left, 4 right, 5 drop. OnEnable sets it to 1,
    /// so the first decision tries up.
    /// </summary>
    public int moves;
    /// <summary>
    /// Set on enable and cleared on death. PlayerHit reads it together with Player3.Player3Live and
    /// Player4.Player4Live to tell when all three are down.
    /// </summary>
    public static bool Player2Live;

    /// <summary>
    /// Every clip here plays only while HomeScript.SoundCount is true.
    /// </summary>
    public AudioClip PowerGettingSound, FireIceSound, GumMineSound, RocketGrenateSound, PlayerHitSound, BtnSound;
    /// <summary>
    /// Kept between calls of throwmethodscombine, so a tag it does not recognise returns the
    /// previous call's value, which is 0 before any call.
    /// </summary>
    int returnvalue;

    /// <summary>
    /// Stops the repeating decision timer so a disabled player makes no more choices.
    /// playerDeadAnimation disables this component at its end, which leads here.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke("Playermoves");
    }
    /// <summary>
    /// This marks the rival's current cell as occupied (90), depending on the level category.
    /// Category 1 claims only plain floor (7). Category 2 also claims pickup cells 12, 13, 18 and
    /// 19, which RightCommonMethod and the others have already cleared. Category 3 claims any cell.
    /// A rival that the step has killed claims nothing and keeps the 7 that PlayerHit wrote.
    /// </summary>
    void playersetting()
    {
        if (PlayerHitBool)
        {
            return;
        }
        // A LevelCategory other than 1, 2 or 3 leaves the cell as it is.
        switch (Category.LevelCategory)
        {
            case 1:
                int i2 = Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2];
                if (i2 == 7)
                {
                    Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 90;
                }
                break;
            case 2:
                int i1 = Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2];
                switch (i1)
                {
                    case 12://fire area
                    case 13:
                    case 18://push bomb area
                    case 19://more bomb area
                    case 7:
                        Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 90;
                        break;
                }
                break;
            case 3:
                Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 90;
                break;
        }
    }
    /// <summary>
    /// Resets this player to its start state every time the component is enabled. Because of this,
    /// enabling it again after playerDeadAnimation has switched it off brings the player back at
    /// the start cell.
    /// </summary>
    void OnEnable()
    {
        // The player is marked alive and unpaused first, so Update and BombButtonCall can act as
        // soon as the timer starts.
        Player2Live = true;
        PlayerPause2 = false;

        // Undoes the hidden renderer that playerDeadAnimation leaves behind.
        gameObject.renderer.enabled = true;
        player.sprite = idelimg[0];
        // The world position and the grid cell set on the next line must name the same place.
        // Changing one without the other puts the sprite and the grid claim in different cells.
        transform.position = new Vector3(1.446813f, 2.308171f, -1.1f);
        playerI2 = 4; playerJ2 = 13;

        // Claims the start cell whatever code it holds, unlike playersetting, whose claim depends
        // on the category.
        Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 90;
        moves = 1;

        // Folds the x tilt. A value above 180 becomes angle - 270, so 330 gives 60, while values
        // up to 180 are used unchanged.
        float angle = transform.localEulerAngles.x;
        if (angle > 180)
        {
            angle = angle - 360;
            angle = 90 + angle;
        }

        // scaleY = 0.7 / sin(angle); for example, angle 60 gives 0.7 / 0.866, about 0.81. Raw
        // tilts of 0 and 270 both fold to 0, so the division is by zero and the scale is infinite.
        float scaleY = 0.7f / Mathf.Sin((angle) * Mathf.Deg2Rad);
        transform.localScale = new Vector3(1, scaleY, 1.024107f);
        
        // Base stats for a fresh life: one bomb, no push, power 1, no shield, step parameter 0.2
        // and no held power.
        NumberOfBomb = 1; PushBomb = false; Bombpower = 1;

        PlayerHitBool = false;
        ProtectionShieldBool = false;
        speedconstant = 0.2f;
        HasPower = false;
        // The animator stays off until Update starts a step, so the idle sprite idelimg[0] is what
        // shows.
        animator = GetComponent<Animator>();
        animator.enabled = false;

        // All three start equal, so the first Update with a direction flag goes straight to the
        // step branch instead of waiting for an animation.
        mytransform = transform.localPosition;
        TargetLocation = mytransform;
        OldTarget = mytransform;

        // Cleared so that no direction from an earlier life carries over.
        movedown = false;
        moveup = false;
        moveright = false;
        moveleft = false;

        // Both cancels keep a repeated enable from stacking a second timer. callAI then starts
        // Playermoves after one second, so the first decision comes at 1.1 s and later ones every
        // 0.2 s.
        CancelInvoke("callAI");
        CancelInvoke("Playermoves");
        Invoke("callAI", 1);
    }
    /// <summary>
    /// Runs once, from the delayed Invoke in OnEnable, and starts the repeating Playermoves timer.
    /// </summary>
    void callAI()
    {
        InvokeRepeating("Playermoves", 0.1f, 0.2f);
    }

    /// <summary>
    /// Makes one random decision as a coroutine. Inside the switch, break leaves only the switch
    /// and reaches the outer break at the bottom of the loop, while continue draws again. It
    /// therefore redraws until it gets a direction whose neighbour is 41 to 44 (that flag is
    /// cleared) or 7 (that flag is set), or until it draws 4. All draws happen in one frame; the
    /// 0.2 s wait comes after the decision, and then the coroutine ends.
    /// </summary>
    IEnumerator player2AI()
    {
        while (true)
        {
            // The integer form of Random.Range excludes the upper bound, so this draws 0 to 4: up,
            // down, left, right and drop.
            switch (Random.Range(0, 5))
            {
                case 0:
                    // A neighbour coded 41, 42, 43 or 44 clears the up request, and a neighbour of
                    // 7 sets it; any other code draws again.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 41 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 42 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 43 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 44)
                    {
                        moveup = false;
                        break;
                    }
                    else if (Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 7)
                    {
                        moveup = true;
                        break;
                    }
                    continue;
                case 1:
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 41 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 42 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 43 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 44)
                    {
                        movedown = false;
                        break;
                    }
                    else if (Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 7)
                    {
                        movedown = true;
                        break;
                    }
                    continue;
                case 2:
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 41 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 42 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 43 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 44)
                    {
                        moveleft = false;
                        break;
                    }
                    else if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 7)
                    {
                        moveleft = true;
                        break;
                    }
                    continue;
                case 3:
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 41 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 42 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 43 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 44)
                    {
                        moveright = false;
                        break;
                    }
                    else if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 7)
                    {
                        moveright = true;
                        break;
                    }
                    continue;
                case 4:
                    // Tries to drop first, then sets the first neighbour that is 7, checked in the
                    // order up, down, left, right, so the player walks off the drop. If no
                    // neighbour is 7, no flag is set and flags from before stay as they were.
                    BombButtonCall();
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 7)
                    {
                        moveup = true;
                    }
                    else if (Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 7)
                    {
                        movedown = true;
                    }
                    else if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 7)
                    {
                        moveleft = true;
                    }
                    else if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 7)
                    {
                        moveright = true;
                    }
                    break;
                default:
                    break;
            }
            break;
        }
        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// Called every 0.2 s by the timer. It only sets direction flags and the next value of moves,
    /// and Update does the walking. Cases 1 to 4 share one pattern for their own direction.
    /// Random.Range(1, 5) yields 1 to 4, so a drop (5) can only be drawn through Random.Range(1,
    /// 6), which appears only in the blocked branches.
    /// </summary>
    void Playermoves()
    {
        switch (moves)
        {
            case 1:
                // Own cell 8 means a bomb lies under the player, which is the code BombButtonCall
                // writes when it drops one. The player then leaves: up if that neighbour is 7 and
                // the cell beyond it is not a bomb, otherwise down, without checking down.
                if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] == 8)
                {
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 7 && Allref.ScriptOfRandomLevel.matrix[playerI2 - 2, playerJ2] != 8)
                    {
                        // All four flags are cleared before one is set, so only the fleeing
                        // direction remains.
                        moveright = false;
                        moveup = false;
                        movedown = false;
                        moveleft = false;
                        moveup = true;
                        moves = Random.Range(1, 5);
                    }
                    else
                    {
                        moveright = false; moveup = false; movedown = false; moveleft = false;
                        movedown = true;
                        moves = Random.Range(1, 5);
                    }
                }
                else if (Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 8)
                {
                    moveup = false;
                    moves = Random.Range(1, 5);
                }
                else if (Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 34)
                {
                    // Inside this branch the second test is always true. The first test keeps the
                    // player from walking next to a bomb two cells up, sending it down instead.
                    // Reading playerI2 - 2 stays inside the array only while row 0 holds none of
                    // the passable codes.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2 - 2, playerJ2] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] != 8)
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
                    // The way up is a wall or some other code, so the player stops and draws again
                    // from 1 to 5; these blocked branches are the only place a drop can be chosen.
                    moveup = false; movedown = false; moveleft = false; moveright = false;
                    moves = Random.Range(1, 6);
                }
                break;
            // Mirror of case 1 toward higher rows; when standing on a bomb, the player flees down
            // first and up otherwise.
            case 2:
                if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] == 8)
                {
                    // Reading playerI2 + 2 is reached only when the cell below is 7, so the row
                    // after it must exist whenever that holds.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 7 && Allref.ScriptOfRandomLevel.matrix[playerI2 + 2, playerJ2] != 8)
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
                        moveright = false; moveup = false; movedown = false; moveleft = false;
                        moveup = true;
                        moves = Random.Range(1, 5);
                    }
                }
                else if (Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 8)
                {
                    movedown = false;
                    moves = Random.Range(1, 5);
                }
                else if (Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 34)
                {
                    // Turns up instead of stepping next to a bomb two rows down.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2 + 2, playerJ2] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] != 8)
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
                    // Blocked below: stop, and let 5 (drop) be drawn.
                    moveup = false; movedown = false; moveleft = false; moveright = false;
                    moves = Random.Range(1, 6);
                }
                break;
            // Mirror of case 1 toward lower columns; when standing on a bomb, the player flees
            // left first and right otherwise.
            case 3:
                if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] == 8)
                {
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 7 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 2] != 8)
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
                        moveright = false; moveup = false; movedown = false; moveleft = false;
                        moveright = true;
                        moves = Random.Range(1, 5);
                    }
                }
                else if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 8)
                {
                    moveleft = false;
                    moves = Random.Range(1, 5);
                }
                else if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 34)
                {
                    // Turns right instead of stepping next to a bomb two columns to the left.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 2] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] != 8)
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
                    // Blocked on the left: stop, and let 5 (drop) be drawn.
                    moveup = false; movedown = false; moveleft = false; moveright = false;
                    moves = Random.Range(1, 6);
                }
                break;
            // Mirror of case 1 toward higher columns; when standing on a bomb, the player flees
            // right first and left otherwise.
            case 4:
                if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] == 8)
                {
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 7 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 2] != 8)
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
                        moveright = false; moveup = false; movedown = false; moveleft = false;
                        moveleft = true;
                        moves = Random.Range(1, 5);
                    }
                }
                else if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 8)
                {
                    moveright = false;
                    moves = Random.Range(1, 5);
                }
                else if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 34)
                {
                    // Turns left instead of stepping next to a bomb two columns to the right.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 2] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] != 8)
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
                { moveup = false; movedown = false; moveleft = false; moveright = false;
                // Blocked on the right: stop and redraw from 1 to 5.
                moves = Random.Range(1, 6); }
                break;
            case 5:
                // Drops or spends a power at the current cell. BombButtonCall ignores the call
                // unless the cell is claimed with 90, and the next move is drawn from 1 to 4
                // either way.
                BombButtonCall();
                moves = Random.Range(1, 5);
                break;
        }
    }
    /// <summary>
    /// Carries out the step for the first true flag among up, down, left and right. While a step is
    /// animating, it only tracks the position and keeps the walk animation on. Once mytransform has
    /// reached TargetLocation (Unity's Vector3 == tolerates tiny differences), it reads the cell
    /// ahead and starts the next step. If the code is not handled, nothing happens, and the check
    /// repeats every frame until Playermoves changes the flag.
    /// </summary>
    void Update()
    {
        // Player.GamePause pauses the whole game, and PlayerPause2 pauses only this player.
        if (moveup && !Player.GamePause)
        {
            if (!PlayerPause2)
            {
                if (mytransform != TargetLocation)
                {
                    // Direction 2 plays the up walk, and the next arrival copies this value into
                    // DirectionOfRocket.
                    mytransform = transform.localPosition; animator.SetInteger("Direction", 2); animator.enabled = true;
                }
                else
                {
                    // Read at arrival so that any power fired before the next step aims the way
                    // the player last walked.
                    DirectionOfRocket = animator.GetInteger("Direction");
                    // Kept in the field because UpCommonMethod reads cellAhead to decide which
                    // pickups to remove.
                    cellAhead = Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2];
                    switch (cellAhead)
                    {
                        // Open codes: the player steps with no side effect.
                        case 7:
                        case 9:
                        case 900:
                        case 9000:
                            // Every step stops any running animation, snaps to OldTarget while
                            // keeping z, and aims 0.6 units further on. For example, a local y of
                            // 2.308171 gets the target 2.908171 and playerI2 goes from 4 to 3.
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z); OldTarget = TargetLocation;
                            // moveup stays true, so each arrival takes another step up until
                            // Playermoves or a blocking code stops it.
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerI2--; moveup = true;
                            break;
                        // A bomb ahead blocks the step. With PushBomb and a 7 two rows up, the
                        // scan below finds how far the bomb can slide.
                        case 8:
                            int finaltarget = 0; int bombtarget = 0;
                            if (Allref.ScriptOfRandomLevel.matrix[playerI2 - 2, playerJ2] == 7 && PushBomb == true)
                            {
                                // Walks up from two rows above while cells are passable,
                                // remembering the last one; the first blocking cell ends the scan
                                // and starts the throw to the remembered row. For example, at row
                                // 6 with the bomb at 5, rows 4 and 3 open and row 2 blocked, the
                                // bomb goes to row 3. If row 0 is reached still passable, no throw
                                // starts.
                                for (int i = playerI2 - 2; i >= 0; i--)
                                {
                                    if (Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 7 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 10 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 11 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 12 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 13 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 14 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 15 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 16 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 17 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 18 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 19 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 20 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 21 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 30 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 34)
                                    {
                                        finaltarget = i;
                                    }
                                    else
                                    {
                                        bombtarget = finaltarget;
                                        // Stops any earlier up-push by name before starting a new
                                        // one, so two such throws never run at once. StopCoroutine
                                        // by name can only find coroutines started with the string
                                        // form.
                                        StopCoroutine("throwingbombup");
                                        // StartCoroutine runs throwingbombup up to its first wait
                                        // right away, so the bomb's cell is already 7 when this
                                        // returns. The next frame then walks into it while the
                                        // bomb slides.
                                        StartCoroutine("throwingbombup", bombtarget);
                                        break;
                                    }
                                }
                            }
                            break;
                        case 10:
                            // Pickup 10 adds nothing beyond the move; it is removed only in
                            // category 3.
                            UpCommonMethod();
                            break;
                        case 11:
                            // The speed pickup counts only in category 3. In categories 1 and 2
                            // the player crosses it and it stays on the board.
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                speedconstant = speedconstant - 0.03f;
                            }
                            UpCommonMethod();
                            break;
                        case 12:
                            #region
                            // Codes 12, 13, 18 and 19 are granted in categories 2 and 3, which is
                            // the same set UpCommonMethod removes in category 2.
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                Bombpower++;
                            }
                            UpCommonMethod();
                            break;
                        #endregion
                        case 13:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                ProtectionShieldBool = true;
                            }
                            UpCommonMethod();
                            break;
                        case 14:
                            // Codes 14, 15, 16, 17, 20 and 21 count only in category 3. Each one
                            // replaces any held power and resets its use count.
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 14; PowerCounter = 0;
                            }
                            UpCommonMethod();
                            break;
                        case 15:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 15; PowerCounter = 0;
                            }
                            UpCommonMethod();
                            break;
                        case 16:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 16; PowerCounter = 0;
                            }
                            UpCommonMethod();
                            break;
                        case 17:
                            if (Category.LevelCategory == 3)
                            {
                                HasPower = true; PowerNumber = 17; PowerCounter = 0;
                            }
                            UpCommonMethod();
                            break;
                        case 18:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                PushBomb = true;
                            }
                            UpCommonMethod();
                            break;
                        case 19:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                NumberOfBomb++;
                            }
                            UpCommonMethod();
                            break;
                        case 20:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 20; PowerCounter = 0;
                            }
                            UpCommonMethod();
                            break;
                        case 21:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 21; PowerCounter = 0;
                            }
                            UpCommonMethod();
                            break;
                        // The player steps onto the mine. The cell stays coded 30, and
                        // playersetting is skipped below, so the player never claims it.
                        case 30:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
                            // playerI2 is updated before matrixGO is read, so the lookup finds the
                            // mine in the cell just entered.
                            playerI2--;
                            // Only a mine without the Player2Mine tag is set off. BombButtonCall
                            // gives that tag to this player's own mines, so it never triggers
                            // them.
                            if(Allref.ScriptOfRandomLevel.matrixGO[playerI2,playerJ2].tag != "Player2Mine")
                            {
                            MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].GetComponent<MineScript>(); mineScript.Blast();
                            }
                            moveup = true;
                            break;
                        case 34:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
                            playerI2--;
                            // Gum tagged player2_gum, the tag BombButtonCall gives its own gum, is
                            // crossed without calling GumStick.
                            if (Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].tag != "player2_gum" )
                                {
                                    GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].GetComponent<GumScript>();
                                    gumScript.GumStick();
                                }
                            moveup = true;
                            break;
                        // Cells 41, 43 and 44 are entered and then hurt the player, with 1, 3 or 4
                        // passed as the hitter. moveup is set before PlayerHit, so PlayerHit's
                        // clearing of all flags on death has the last word.
                        case 41:
                        case 43:
                        case 44:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerI2--;
                            moveup = true;
                            switch (cellAhead)
                            {
                                case 41:
                                    PlayerHit(1);
                                    break;
                                case 43:
                                    PlayerHit(3);
                                    break;
                                case 44:
                                    PlayerHit(4);
                                    break;
                            }
                            break;
                        // Code 42 is entered like open floor, with no hit.
                        case 42:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerI2--;
                            moveup = true;
                            break;
                    }
                    // Frees the cell the step came from if it still holds the claim 90. When no
                    // step happened this frame, the row is unchanged, and this reads the cell on
                    // the other side of the player instead.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] == 90)
                    {
                        Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] = 7;
                    }
                    // Mines, gum and bombs keep their codes under the player. Any other cell goes
                    // to playersetting to be claimed, so a player standing on a mine or gum has no
                    // 90 and BombButtonCall does nothing there.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 34 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 8)
                    {
                        playersetting();
                    }
                }
            }
        }

        else if (movedown && !Player.GamePause)
        {
            // Mirror of the up branch toward higher rows and lower y, with animator Direction 0.
            if (!PlayerPause2)
            {
                if (mytransform != TargetLocation)
                {
                    mytransform = transform.localPosition; animator.SetInteger("Direction", 0); animator.enabled = true;
                }
                else
                {
                    DirectionOfRocket = animator.GetInteger("Direction");
                    // Stored for DownCommonMethod, which removes the pickup at playerI2 + 1.
                    cellAhead = Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2];
                    switch (cellAhead)
                    {
                        case 7:
                        case 9:
                        case 900:
                        case 9000:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            // A local y of 2.308171 gets the target 1.708171, and playerI2 goes
                            // from 4 to 5.
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerI2++; movedown = true;
                            break;
                        case 8:
                            int finaltarget = 0; int bombtarget = 0;
                            // The push needs PushBomb and a 7 two rows down before any scan
                            // starts.
                            if (Allref.ScriptOfRandomLevel.matrix[playerI2 + 2, playerJ2] == 7 && PushBomb == true)
                            {
                                // Scans down, stopping before row 15. If it is still passable on
                                // reaching that bound, no throw starts.
                                for (int i = playerI2 + 2; i < 15; i++)
                                {
                                    if (Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 7 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 10 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 11 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 12 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 13 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 14 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 15 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 16 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 17 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 18 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 19 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 20 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 21 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 30 || Allref.ScriptOfRandomLevel.matrix[i, playerJ2] == 34)
                                    {
                                        finaltarget = i;
                                    }
                                    else
                                    {
                                        bombtarget = finaltarget;
                                        // Restarting by name keeps a single downward push running
                                        // at a time.
                                        StopCoroutine("throwingbombdown");
                                        StartCoroutine("throwingbombdown", bombtarget);
                                        break;
                                    }
                                }
                            }
                            break;
                        case 10:
                            DownCommonMethod();
                            break;
                        case 11:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                // In category 3 each speed pickup shortens the step parameter by
                                // 0.03.
                                speedconstant = speedconstant - 0.03f;
                            }
                            DownCommonMethod();
                            break;
                        case 12:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                Bombpower++;
                            }
                            DownCommonMethod();
                            break;
                        case 13:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                ProtectionShieldBool = true;
                            }
                            DownCommonMethod();
                            break;
                        case 14:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 14; PowerCounter = 0;
                            }
                            DownCommonMethod();
                            break;
                        case 15:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 15; PowerCounter = 0;
                            }
                            DownCommonMethod();
                            break;
                        case 16:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 16; PowerCounter = 0;
                            }
                            DownCommonMethod();
                            break;
                        case 17:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 17; PowerCounter = 0;
                            }
                            DownCommonMethod();
                            break;
                        case 18:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                PushBomb = true;
                            }
                            DownCommonMethod();
                            break;
                        case 19:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                NumberOfBomb++;
                            }
                            DownCommonMethod();
                            break;
                        case 20:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 20; PowerCounter = 0;
                            }
                            DownCommonMethod();
                            break;
                        case 21:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 21; PowerCounter = 0;
                            }
                            DownCommonMethod();
                            break;
                        case 30:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
                            playerI2++;
                            // Only a mine without this player's Player2Mine tag goes off.
                            if(Allref.ScriptOfRandomLevel.matrixGO[playerI2,playerJ2].tag != "Player2Mine")
                            {
                            MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].GetComponent<MineScript>(); mineScript.Blast();
                            }
                            movedown = true;
                            break;
                        case 34:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
                            playerI2++;
                            // This player's own gum, tagged player2_gum, is crossed without
                            // effect.
                            if (Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].tag != "player2_gum" )
                                {GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].GetComponent<GumScript>(); gumScript.GumStick();
                            }
                            movedown = true;
                            break;
                        case 41:
                        case 43:
                        case 44:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerI2++;
                            movedown = true;
                            // The hit is applied after movedown is set, so PlayerHit's reset of
                            // the flags wins on death.
                            switch (cellAhead)
                            {
                                case 41:
                                    PlayerHit(1);
                                    break;
                                case 43:
                                    PlayerHit(3);
                                    break;
                                case 44:
                                    PlayerHit(4);
                                    break;
                            }
                            break;
                        case 42:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerI2++;
                            movedown = true;
                            break;
                    }
                    // Frees the row above if it still holds this player's claim.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] == 90)
                    {
                        Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] = 7;
                    }
                    // Cells coded 30, 34 and 8 keep their codes; anything else goes to
                    // playersetting.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 34 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 8)
                    {
                        playersetting();
                    }
                }
            }
        }

        else if (moveleft && !Player.GamePause)
        {

            // Mirror of the up branch toward lower columns and lower x, with animator Direction 3.
            if (!PlayerPause2)
            {
                if (mytransform != TargetLocation)
                {
                    mytransform = transform.localPosition; animator.SetInteger("Direction", 3); animator.enabled = true;
                }
                else
                {
                    DirectionOfRocket = animator.GetInteger("Direction");
                    // Stored for LeftCommonMethod, which removes the pickup at playerJ2 - 1.
                    cellAhead = Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1];
                    switch (cellAhead)
                    {
                        case 7:
                        case 9:
                        case 900:
                        case 9000:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            // A local x of 1.446813 gets the target 0.846813, and playerJ2 goes
                            // from 13 to 12.
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerJ2--; moveleft = true;
                            break;
                        case 8:
                            int finaltarget = 0; int bombtarget = 0;
                            if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 2] == 7 && PushBomb == true)
                            {
                                // Scans left down to column 0. If every cell down to column 0 is
                                // passable, no throw starts.
                                for (int i = playerJ2 - 2; i >= 0; i--)
                                {
                                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 34)
                                    {
                                        finaltarget = i;
                                    }
                                    else
                                    {
                                        bombtarget = finaltarget;
                                        // Restarting by name keeps a single leftward push running
                                        // at a time.
                                        StopCoroutine("throwingbombleft");
                                        StartCoroutine("throwingbombleft", bombtarget);
                                        break;
                                    }
                                }
                            }
                            break;
                        case 10:
                            LeftCommonMethod();
                            break;
                        case 11:
                            // Speed (11) is granted only in category 3, as in the other directions.
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                speedconstant = speedconstant - 0.03f;
                            }
                            LeftCommonMethod();
                            break;
                        case 12:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                Bombpower++;
                            }
                            LeftCommonMethod();
                            break;
                        case 13:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                ProtectionShieldBool = true;
                            }
                            LeftCommonMethod();
                            break;
                        case 14:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 14; PowerCounter = 0;
                            }
                            LeftCommonMethod();
                            break;
                        case 15:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 15; PowerCounter = 0;
                            }
                            LeftCommonMethod();
                            break;
                        case 16:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 16; PowerCounter = 0;
                            }
                            LeftCommonMethod();
                            break;
                        case 17:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 17; PowerCounter = 0;
                            }
                            LeftCommonMethod();
                            break;
                        case 18:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                PushBomb = true;
                            }
                            LeftCommonMethod();
                            break;
                        case 19:
                            if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                NumberOfBomb++;
                            }
                            LeftCommonMethod();
                            break;
                        case 20:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 20; PowerCounter = 0;
                            }
                            LeftCommonMethod();
                            break;
                        case 21:
                            if (Category.LevelCategory == 3)
                            {
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                                HasPower = true; PowerNumber = 21; PowerCounter = 0;
                            }
                            LeftCommonMethod();
                            break;
                        case 30:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
                            playerJ2--;
                            // Only foreign mines go off; this player's own are tagged Player2Mine.
                            if(Allref.ScriptOfRandomLevel.matrixGO[playerI2,playerJ2].tag != "Player2Mine" )
                                {
                                MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].GetComponent<MineScript>();
                                mineScript.Blast();
                            }
                            moveleft = true;
                            break;
                        case 34:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
                            playerJ2--;
                            // Gum tagged player2_gum is crossed without calling GumStick.
                            if (Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].tag != "player2_gum")
                            {
                                GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].GetComponent<GumScript>();
                                gumScript.GumStick();
                            }
                            moveleft = true;
                            break;
                        case 41:
                        case 43:
                        case 44:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerJ2--;
                            moveleft = true;
                            // PlayerHit comes after moveleft is set, so on death the flags end up
                            // cleared.
                            switch (cellAhead)
                            {
                                case 41:
                                    PlayerHit(1);
                                    break;
                                case 43:
                                    PlayerHit(3);
                                    break;
                                case 44:
                                    PlayerHit(4);
                                    break;
                            }
                            break;
                        case 42:
                            AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                            transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                            AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerJ2--;
                            moveleft = true;
                            break;
                    }
                    // Frees the column to the right if it still holds this player's claim.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] == 90)
                    {
                        Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] = 7;
                    }
                    // Mines, gum and bombs stay coded under the player; other cells are claimed
                    // through playersetting.
                    if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 34 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 8)
                    {
                        playersetting();
                    }
                }
            }
        }
        else if (moveright && !Player.GamePause && !PlayerPause2)
        {
            // Mirror of the up branch toward higher columns and higher x, with animator Direction
            // 1. The pause checks are folded into the branch condition here, which has the same
            // effect as the nested test used above.
            if (mytransform != TargetLocation)
            {
                mytransform = transform.localPosition; animator.SetInteger("Direction", 1); animator.enabled = true;
            }
            else
            {
                DirectionOfRocket = animator.GetInteger("Direction");
                // Stored for RightCommonMethod, which removes the pickup at playerJ2 + 1.
                cellAhead = Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1];
                switch (cellAhead)
                {
                    case 7:
                    case 9:
                    case 900:
                    case 9000:
                        AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                        // A local x of 1.446813 gets the target 2.046813, and playerJ2 goes from
                        // 13 to 14.
                        transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                        AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerJ2++; moveright = true;
                        break;
                    case 8:
                        int finaltarget = 0; int bombtarget = 0;
                        if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 2] == 7 && PushBomb == true)
                        {
                            // Scans right, stopping before column 18. If it is still passable on
                            // reaching that bound, no throw starts.
                            for (int i = playerJ2 + 2; i < 18; i++)
                            {
                                if (Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 7 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 10 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 11 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 12 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 13 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 14 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 15 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 16 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 17 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 18 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 19 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 20 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 21 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 30 || Allref.ScriptOfRandomLevel.matrix[playerI2, i] == 34)
                                {
                                    finaltarget = i;
                                }
                                else
                                {
                                    bombtarget = finaltarget;
                                    // Restarting by name keeps a single rightward push running at
                                    // a time.
                                    StopCoroutine("throwingbombright");
                                    StartCoroutine("throwingbombright", bombtarget);
                                    break;
                                }
                            }
                        }
                        break;
                    case 10:
                        RightCommonMethod();
                        break;
                    case 11:
                        if (Category.LevelCategory == 3)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            speedconstant = speedconstant - 0.03f;
                        }
                        RightCommonMethod();
                        break;
                    case 12:
                        if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            Bombpower++;
                        }
                        RightCommonMethod();
                        break;
                    case 13:
                        if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            ProtectionShieldBool = true;
                        }
                        RightCommonMethod();
                        break;
                    case 14:
                        if (Category.LevelCategory == 3)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            HasPower = true; PowerNumber = 14; PowerCounter = 0;
                        }
                        RightCommonMethod();
                        break;
                    case 15:
                        if (Category.LevelCategory == 3)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            HasPower = true; PowerNumber = 15; PowerCounter = 0;
                        }
                        RightCommonMethod();
                        break;
                    case 16:
                        if (Category.LevelCategory == 3)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            HasPower = true; PowerNumber = 16; PowerCounter = 0;
                        }
                        RightCommonMethod();
                        break;
                    case 17:
                        if (Category.LevelCategory == 3)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            HasPower = true; PowerNumber = 17; PowerCounter = 0;
                        }
                        RightCommonMethod();
                        break;
                    case 18:
                        if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            PushBomb = true;
                        }
                        RightCommonMethod();
                        break;
                    case 19:
                        if (Category.LevelCategory == 3 || Category.LevelCategory == 2)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            NumberOfBomb++;
                        }
                        RightCommonMethod();
                        break;
                    case 20:
                        if (Category.LevelCategory == 3)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            HasPower = true; PowerNumber = 20; PowerCounter = 0;
                        }
                        RightCommonMethod();
                        break;
                    case 21:
                        if (Category.LevelCategory == 3)
                        {
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PowerGettingSound); }
                            HasPower = true; PowerNumber = 21; PowerCounter = 0;
                        }
                        RightCommonMethod();
                        break;
                    case 30:
                        AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                        transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                        AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));playerJ2++;
                        // playerJ2 was raised on the line above, so the mine looked up is the one
                        // just entered.
                        if(Allref.ScriptOfRandomLevel.matrixGO[playerI2,playerJ2].tag != "Player2Mine")
                        {
                        MineScript mineScript = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].GetComponent<MineScript>();
                        mineScript.Blast();
                        }
                        moveright = true;
                        break;
                    case 34:
                        AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                        transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                        AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerJ2++;
                        // This player's own gum is left alone.
                        if (Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].tag != "player2_gum")
                            {
                            GumScript gumScript = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].GetComponent<GumScript>();
                            gumScript.GumStick();
                            }
                        moveright = true;
                        break;
                    case 41:
                    case 43:
                    case 44:
                        AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                        transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                        AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerJ2++;
                        moveright = true;
                        // The hit comes after moveright is set, so PlayerHit's flag reset stands.
                        switch (cellAhead)
                        {
                            case 41:
                                PlayerHit(1);
                                break;
                            case 43:
                                PlayerHit(3);
                                break;
                            case 44:
                                PlayerHit(4);
                                break;
                        }
                        break;
                    case 42:
                        AIS.Animation2D.StopAndRemoveAllAnimations(transform);
                        transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
                        AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1)); playerJ2++;
                        moveright = true;
                        break;
                }
                // Frees the column to the left if it still holds this player's claim.
                if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] == 90)
                {
                    Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] = 7;
                }
                // Cells coded 30, 34 and 8 keep their codes; anything else is claimed through
                // playersetting.
                if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 34 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 8)
                {
                        playersetting();
                }
            }
        }
    }

    /// <summary>
    /// Drops a plain bomb or uses the held power at the player's cell. The test comes down to the
    /// cell being claimed with 90 and the player being alive and unpaused. In category 1, where
    /// playersetting claims only plain floor, a player standing on a pickup therefore cannot drop.
    /// </summary>
    void BombButtonCall()
    {
        if (Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 8 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 30 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] != 34 && !PlayerHitBool && !Player.GamePause && !PlayerPause2 && Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] == 90)
        {
            if (HasPower)
            {
                // Each use first raises PowerCounter, and a use that cannot happen lowers it
                // again, so only real shots count. For example, after pickup 16 the first press
                // fires (count 1), the second fires and ends the power (count 2), and the third
                // drops a plain bomb.
                PowerCounter++;

                if (PowerCounter < 3)
                {
                    switch (PowerNumber)
                    {
                        // The grenade is refused when the player faces the edge it stands at: row
                        // 13 facing down, column 1 facing left, row 1 facing up or column 14
                        // facing right. It is also refused when the landing cell two cells ahead
                        // holds 1, 4 or 6.
                        case 14:
                            if (playerI2 == 13 && DirectionOfRocket == 0)
                            {
                                PowerCounter--;
                            }
                            else if (playerJ2 == 1 && DirectionOfRocket == 3)
                            {
                                PowerCounter--;
                            }
                            else if (playerI2 == 1 && DirectionOfRocket == 2)
                            {
                                PowerCounter--;
                            }
                            else if (playerJ2 == 14 && DirectionOfRocket == 1)
                            {
                                PowerCounter--;
                            }
                            else
                            {
                                switch (DirectionOfRocket)
                                {
                                    // Landing cell two cells along the facing direction; for
                                    // example, facing up from (5,7) it is (3,7).
                                    case 0: playerii = playerI2 + 2; playerjj = playerJ2; break;
                                    case 1: playerii = playerI2; playerjj = playerJ2 + 2; break;
                                    case 2: playerii = playerI2 - 2; playerjj = playerJ2; break;
                                    case 3: playerii = playerI2; playerjj = playerJ2 - 2; break;
                                }

                                if (Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] != 1 && Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] != 4 && Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] != 6)
                                {
                                    // The grenade is spawned at the player's own cell, and
                                    // GrenadeFire gets that cell and the direction, not the
                                    // landing cell.
                                    GameObject grenadeOrg = Instantiate(GrenadeOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI2, playerJ2], Quaternion.identity) as GameObject;
                                    Transform grenadeOrgT = grenadeOrg.transform;
                                    // Clone names join row, column and a suffix; row 4, column 13
                                    // gives 413gbomb.
                                    grenadeOrg.name = playerI2.ToString() + playerJ2.ToString() + "gbomb"; grenadeOrg.SetActive(true);
                                    grenadeOrgT.parent = BombOrgT.transform;
                                    // The final 2 is the number throwmethodscombine maps the
                                    // player2_bomb tag to. The mine, rocket, fire and plain-bomb
                                    // calls pass the same value.
                                    grenaderotate grenade = grenadeOrg.gameObject.GetComponent<grenaderotate>(); grenade.GrenadeFire(playerI2, playerJ2, DirectionOfRocket, 2);
                                    if (HomeScript.SoundCount == true) { audio.PlayOneShot(RocketGrenateSound); }
                                }
                                else { PowerCounter--; }
                            }
                            break;
                        // Placing a mine always succeeds. Writing 30 replaces the claim 90, and
                        // the step code neither reclaims a 30 cell nor frees it when the player
                        // leaves, so the mine keeps its code.
                        case 15:
                            GameObject MinebombOrg = Instantiate(MineBombOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI2, playerJ2], Quaternion.identity) as GameObject;
                            Transform MinebombOrgT = MinebombOrg.transform;
                            MinebombOrg.name = playerI2.ToString() + playerJ2.ToString() + "mbomb"; MinebombOrg.SetActive(true);
                            MinebombOrgT.parent = BombOrgT.transform;

                            Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 30;
                            Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2] = MinebombOrg;
                            // This tag is what the step code checks before setting a mine off, so
                            // this player never triggers its own mine.
                            Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].tag = "Player2Mine";
                            MineScript Minebomb = MinebombOrg.gameObject.GetComponent<MineScript>(); Minebomb.BombPlanted(playerI2, playerJ2, 2);
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(GumMineSound); }
                            break;
                        // The rocket fires along DirectionOfRocket from the current cell with no
                        // cell check, so it always uses up a charge.
                        case 16:
                            GameObject rocketOrg = Instantiate(RocketOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI2, playerJ2], Quaternion.identity) as GameObject;
                            Transform rocketTOrg = rocketOrg.transform;
                            rocketOrg.name = playerI2.ToString() + playerJ2.ToString() + "rbomb"; rocketOrg.SetActive(true);
                            rocketTOrg.parent = BombOrgT.transform;
                            RocketScript rocket = rocketOrg.gameObject.GetComponent<RocketScript>(); rocket.RocketFire(playerI2, playerJ2, DirectionOfRocket, 2);
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(RocketGrenateSound); }
                            break;
                        case 17:
                            GameObject gumorg = Instantiate(GumOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI2, playerJ2], Quaternion.identity) as GameObject;
                            Transform gumorgT = gumorg.transform;
                            gumorg.name = playerI2.ToString() + playerJ2.ToString() + "gum"; gumorg.SetActive(true);
                            gumorgT.parent = BombOrgT.transform;

                            // Gum replaces the claim with 34 and is tagged player2_gum, so
                            // stepping back onto it does not call GumStick.
                            Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 34;
                            Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2] = gumorg;
                            Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2].tag = "player2_gum";

                            GumScript gum = gumorg.gameObject.GetComponent<GumScript>();
                            gum.GumPlanted(playerI2, playerJ2);
                            if (HomeScript.SoundCount == true) { audio.PlayOneShot(GumMineSound); }
                            break;
                        // Ice aims at the neighbour in the facing direction and is refused on
                        // codes 1 to 6 and 8. Otherwise it spawns at that neighbour, while
                        // IceScript is given the player's own cell.
                        case 20:
                            switch (DirectionOfRocket)
                            {
                                case 0: playerii = playerI2 + 1; playerjj = playerJ2; break;
                                case 1: playerii = playerI2; playerjj = playerJ2 + 1; break;
                                case 2: playerii = playerI2 - 1; playerjj = playerJ2; break;
                                case 3: playerii = playerI2; playerjj = playerJ2 - 1; break;
                            }
                            if (Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 1 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 2 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 3 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 4 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 5 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 6 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 8)
                            {
                                PowerCounter--;
                            }
                            else
                            {
                                GameObject iceOrg = Instantiate(IceOrg, Allref.ScriptOfRandomLevel.matrixposition[playerii, playerjj], Quaternion.identity) as GameObject;
                                Transform iceOrgT = iceOrg.transform;
                                iceOrg.name = playerI2.ToString() + playerJ2.ToString() + "ices"; iceOrg.SetActive(true);
                                iceOrgT.parent = BombOrgT.transform;
                                IceScript ice = iceOrg.gameObject.GetComponent<IceScript>(); ice.FireFire(playerI2, playerJ2, DirectionOfRocket);
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(FireIceSound); }
                            }
                            break;

                        // Fire uses the same neighbour but is refused only on 1, 4, 6 and 8, so
                        // codes 2, 3 and 5 let fire through where ice is stopped.
                        case 21:
                            switch (DirectionOfRocket)
                            {
                                case 0: playerii = playerI2 + 1; playerjj = playerJ2; break;
                                case 1: playerii = playerI2; playerjj = playerJ2 + 1; break;
                                case 2: playerii = playerI2 - 1; playerjj = playerJ2; break;
                                case 3: playerii = playerI2; playerjj = playerJ2 - 1; break;
                            }
                            if (Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 1 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 4 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 6 || Allref.ScriptOfRandomLevel.matrix[playerii, playerjj] == 8)
                            {
                                PowerCounter--;
                            }
                            else
                            {
                                GameObject fireOrg = Instantiate(FireOrg, Allref.ScriptOfRandomLevel.matrixposition[playerii, playerjj], Quaternion.identity) as GameObject;
                                Transform fireorgT = fireOrg.transform;
                                fireOrg.name = playerI2.ToString() + playerJ2.ToString() + "fir"; fireOrg.SetActive(true);
                                fireorgT.parent = BombOrgT.transform;
                                FireScript fire = fireOrg.gameObject.GetComponent<FireScript>(); fire.FireFire(playerI2, playerJ2, DirectionOfRocket, 2);
                                if (HomeScript.SoundCount == true) { audio.PlayOneShot(FireIceSound); }
                            }
                            break;
                    }
                    // The second successful use ends the power. A refused second use has already
                    // lowered the count back to 1, so the power is kept.
                    if (PowerCounter == 2)
                    {
                        HasPower = false;
                    }
                }
            }
            else
            {
                // Without a power, a plain bomb drops only while NumberOfBomb is above 0. Nothing
                // in this class gives the count back after a blast; only pickup 19 raises it.
                if (NumberOfBomb > 0)
                {
                    NumberOfBomb--;
                    GameObject bomb0 = Instantiate(BombOrg, Allref.ScriptOfRandomLevel.matrixposition[playerI2, playerJ2], Quaternion.identity) as GameObject;
                    // The tag is how throwmethodscombine later finds the owner when any player
                    // pushes this bomb.
                    bomb0.tag = "player2_bomb";
                    
                    Transform bombT = bomb0.transform;
                    // Places the bomb 0.1 further along z than the cell's stored position.
                    Vector3 pos = bomb0.transform.position;
                    pos.z = pos.z + 0.1f;
                    bomb0.transform.position = pos;
                    bomb0.name = playerI2.ToString() + playerJ2.ToString() + "bomb"; bomb0.SetActive(true);
                    bombT.parent = BombOrgT.transform;
                    // Marks the cell 8 and records the bomb in matrixGO, where the push coroutines
                    // find it. The 8 also makes Playermoves lead the player away on its next tick.
                    Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 8;
                    Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2] = bomb0;
                    BombScript bomb = bomb0.gameObject.GetComponent<BombScript>();
                    bomb.CheckBombPowers();
                    bomb.BombPlanted(playerI2, playerJ2, 2);
                    if (HomeScript.SoundCount == true) { audio.PlayOneShot(GumMineSound); }
                }
            }
        }
    }
    /// <summary>
    /// Turns a bomb tag into its owner number, 1 to 4, so a pushed bomb is planted again for
    /// whoever dropped it rather than for the pusher.
    /// </summary>
    int throwmethodscombine(string tags)
    {
        switch (tags)
        {
            case ("player1_bomb"):
                returnvalue = 1;
                break;
            case ("player2_bomb"):
                returnvalue = 2;
                break;
            case ("player3_bomb"):
                returnvalue = 3;
                break;
            case ("player4_bomb"):
                returnvalue = 4;
                break;
        }
        return returnvalue;
    }
    /// <summary>
    /// Slides the bomb to the player's right along this row to column finaltarget1. The part before
    /// the wait runs inside StartCoroutine, during the Update that found the bomb. There the old
    /// cell is freed to 7, the bomb's object is animated toward the end cell's position, its owner
    /// is read from its tag, and its Blast coroutine is stopped by name so the earlier countdown
    /// cannot fire during the slide.
    /// </summary>
    IEnumerator throwingbombright(int finaltarget1)
    {
        Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] = 7;
        AIS.Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 + 1].transform, Allref.ScriptOfRandomLevel.matrixposition[playerI2, finaltarget1], AIS.Animation2D.AnimationMode.Local, false, 0, ac, 0.2f, new Vector3(1, 1, 1));
        BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 + 1].gameObject.GetComponent<BombScript>();
        // The owner is read before the wait, while matrixGO still points at this bomb.
        int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 + 1].gameObject.tag);
        // The line is read now: the rival may turn during the wait.
        int rowofthrow = playerI2;
        clonescriptbb.StopCoroutine("Blast");

        // The wait lasts 0.22 s, slightly longer than the 0.2 passed to DoAnimate above.
        yield return new WaitForSeconds(0.22f);
        // The bomb is planted again at the end cell with its original owner, and Blast is
        // restarted with the argument 0.
        clonescriptbb.BombPlanted(rowofthrow, finaltarget1, valueofthrow);
        clonescriptbb.StartCoroutine("Blast", 0);
    }
    /// <summary>
    /// Same sequence as throwingbombright toward lower columns; the row is captured before the wait
    /// and the column comes from finaltarget1.
    /// </summary>
    IEnumerator throwingbombleft(int finaltarget1)
    {
        Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] = 7;
        AIS.Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 - 1].transform, Allref.ScriptOfRandomLevel.matrixposition[playerI2, finaltarget1], AIS.Animation2D.AnimationMode.Local, false, 0, ac, 0.2f, new Vector3(1, 1, 1));
        BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 - 1].gameObject.GetComponent<BombScript>();
        int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 - 1].gameObject.tag);
        int rowofthrow = playerI2;
        clonescriptbb.StopCoroutine("Blast");

        yield return new WaitForSeconds(0.22f);
        clonescriptbb.BombPlanted(rowofthrow, finaltarget1, valueofthrow);
        clonescriptbb.StartCoroutine("Blast", 0);
    }
    /// <summary>
    /// Same sequence along the column toward higher rows; here the column is captured before the
    /// wait and the row comes from finaltarget1.
    /// </summary>
    IEnumerator throwingbombdown(int finaltarget1)
    {
        Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] = 7;
        AIS.Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI2 + 1, playerJ2].transform, Allref.ScriptOfRandomLevel.matrixposition[finaltarget1, playerJ2], AIS.Animation2D.AnimationMode.Local, false, 0, ac, 0.2f, new Vector3(1, 1, 1));
        BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI2 + 1, playerJ2].gameObject.GetComponent<BombScript>();
        int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI2 + 1, playerJ2].gameObject.tag);
        int columnofthrow = playerJ2;
        clonescriptbb.StopCoroutine("Blast");

        yield return new WaitForSeconds(0.22f);
        clonescriptbb.BombPlanted(finaltarget1, columnofthrow, valueofthrow);
        clonescriptbb.StartCoroutine("Blast", 0);
    }
    /// <summary>
    /// Same sequence along the column toward lower rows, with the column captured before the wait.
    /// </summary>
    IEnumerator throwingbombup(int finaltarget1)
    {
        Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] = 7;
        AIS.Animation2D.DoAnimate(Allref.ScriptOfRandomLevel.matrixGO[playerI2 - 1, playerJ2].transform, Allref.ScriptOfRandomLevel.matrixposition[finaltarget1, playerJ2], AIS.Animation2D.AnimationMode.Local, false, 0, ac, 0.2f, new Vector3(1, 1, 1));
        BombScript clonescriptbb = Allref.ScriptOfRandomLevel.matrixGO[playerI2 - 1, playerJ2].gameObject.GetComponent<BombScript>();
        int valueofthrow = throwmethodscombine(Allref.ScriptOfRandomLevel.matrixGO[playerI2 - 1, playerJ2].gameObject.tag);
        int columnofthrow = playerJ2;
        clonescriptbb.StopCoroutine("Blast");

        yield return new WaitForSeconds(0.22f);
        clonescriptbb.BombPlanted(finaltarget1, columnofthrow, valueofthrow);
        clonescriptbb.StartCoroutine("Blast", 0);
    }
    /// <summary>
    /// Steps right onto a pickup and, depending on the category, removes it. The removal uses
    /// playerJ2 + 1 before the index is raised, and cellAhead must still hold the code Update read.
    /// Category 1 removes nothing, so the pickup stays on the board. Category 2 removes only 12,
    /// 13, 18 and 19, the codes it also grants. Category 3 removes whatever is there.
    /// </summary>
    void RightCommonMethod()
    {
        AIS.Animation2D.StopAndRemoveAllAnimations(transform);
        // Same snap-and-aim as an open step: start at OldTarget and go 0.6 units further in x.
        transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x + 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
        AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
        switch (Category.LevelCategory)
        {
            case 1:
                break;
            case 2:
                switch (cellAhead)
                {
                    case 12:
                    case 13:
                    case 18:
                    case 19:
                        // The cell becomes 7 and the pickup's object is hidden, so playersetting
                        // later turns that 7 into this player's 90.
                        Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] = 7;
                        Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 + 1].SetActive(false);
                        break;
                }
                break;
            case 3:
                Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 + 1] = 7;
                Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 + 1].SetActive(false);
                break;
        }
        // The column is raised last, after the removal above has used the old value.
        playerJ2++; moveright = true;
    }
    /// <summary>
    /// Mirror of RightCommonMethod toward lower columns: the pickup is removed at playerJ2 - 1
    /// before the column is lowered.
    /// </summary>
    void LeftCommonMethod()
    {
        AIS.Animation2D.StopAndRemoveAllAnimations(transform);
        transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x - 0.6f, mytransform.y, mytransform.z); OldTarget = TargetLocation;
        AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
        switch (Category.LevelCategory)
        {
            case 1:
                break;
            case 2:
                switch (cellAhead)
                {
                    case 12:
                    case 13:
                    case 18:
                    case 19:
                        Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] = 7;
                        Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 - 1].SetActive(false);
                        break;
                }
                break;
            case 3:
                Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2 - 1] = 7;
                Allref.ScriptOfRandomLevel.matrixGO[playerI2, playerJ2 - 1].SetActive(false);
                break;
        }
        playerJ2--; moveleft = true;
    }
    /// <summary>
    /// Mirror of RightCommonMethod toward higher rows: the pickup is removed at playerI2 + 1 before
    /// the row is raised.
    /// </summary>
    void DownCommonMethod()
    {
        AIS.Animation2D.StopAndRemoveAllAnimations(transform);
        transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y - 0.6f, mytransform.z); OldTarget = TargetLocation;
        AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
        switch (Category.LevelCategory)
        {
            case 1:
                break;
            case 2:
                switch (cellAhead)
                {
                    case 12:
                    case 13:
                    case 18:
                    case 19:
                        Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] = 7;
                        Allref.ScriptOfRandomLevel.matrixGO[playerI2 + 1, playerJ2].SetActive(false);
                        break;
                }
                break;
            case 3:
                Allref.ScriptOfRandomLevel.matrix[playerI2 + 1, playerJ2] = 7;
                Allref.ScriptOfRandomLevel.matrixGO[playerI2 + 1, playerJ2].SetActive(false);
                break;
        }
        playerI2++; movedown = true;
    }
    /// <summary>
    /// Mirror of RightCommonMethod toward lower rows: the pickup is removed at playerI2 - 1 before
    /// the row is lowered.
    /// </summary>
    void UpCommonMethod()
    {
        AIS.Animation2D.StopAndRemoveAllAnimations(transform);
        transform.localPosition = new Vector3(OldTarget.x, OldTarget.y, transform.localPosition.z); mytransform = transform.localPosition; TargetLocation = new Vector3(mytransform.x, mytransform.y + 0.6f, mytransform.z); OldTarget = TargetLocation;
        AIS.Animation2D.DoAnimate(transform, TargetLocation, AIS.Animation2D.AnimationMode.Local, false, 0, ac, speedconstant, new Vector3(1, 1, 1));
        switch (Category.LevelCategory)
        {
            case 1:
                break;
            case 2:
                switch (cellAhead)
                {
                    case 12:
                    case 13:
                    case 18:
                    case 19:
                        Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] = 7;
                        Allref.ScriptOfRandomLevel.matrixGO[playerI2 - 1, playerJ2].SetActive(false);
                        break;
                }
                break;
            case 3:
                Allref.ScriptOfRandomLevel.matrix[playerI2 - 1, playerJ2] = 7;
                Allref.ScriptOfRandomLevel.matrixGO[playerI2 - 1, playerJ2].SetActive(false);
                break;
        }
        playerI2--;moveup = true;
    }
    /// <summary>
    /// Handles a hit, given the hitter's number as its case labels list it: 1 to 4, or 5 for a
    /// chain explosion. With a shield, the shield is spent, the cell is reclaimed with 90 and the
    /// sprite blinks. ProtectionShieldBool is already false during the blink, so a second hit then
    /// goes down the death path.
    /// </summary>
    public void PlayerHit(int HiterplayerNO)
    {
        if (ProtectionShieldBool)
        {
            ProtectionShieldBool = false; //remove shield and stop invulnerablity;
            Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 90;
            StartCoroutine(playerHitAnimation());
        }
        else
        {
            // Frees the cell, marks the player dead and paused, clears every flag and stops the
            // decision timer so nothing can restart the walk.
            Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 7;
            PlayerHitBool = true;
            PlayerPause2 = true;
            moveup = false; moveright = false; moveleft = false; movedown = false;
            CancelInvoke("Playermoves");
            // playerDeadAnimation runs up to its first wait right here, so the animator is off and
            // the first death sprite is set before PlayerHit returns.
            StartCoroutine(playerDeadAnimation());
            switch (HiterplayerNO)
            {
                // Only a hit by player 1 scores: 1000 is added to EnemyKilled_Score, and then the
                // total is recomputed.
                case 1: Allref.ScriptOfPlayer.EnemyKilled_Score = Allref.ScriptOfPlayer.EnemyKilled_Score + 1000; Allref.ScriptOfPlayer.ScoreCalculator(); break;//Hit by player1
                case 2: break;//Hit by player2						
                case 3: break;//Hit by player3							
                case 4: break;//Hit by player4							
                case 5: break;//chained explosion
            }
            // Cleared before the check so that this death counts. When Player3 and Player4 are
            // also down, the level is completed with an extra 1000.
            Player2Live = false;
            if (!Player2Live && !Player3.Player3Live && !Player4.Player4Live)
            {
                Allref.ScriptOfPlayer.Extra_Score = 1000;
                Allref.ScriptOfPlayer.ScoreCalculator();
                Allref.ScriptOfPlayer.LevelComplete();
            }
            if (HomeScript.SoundCount == true) { audio.PlayOneShot(PlayerHitSound); }
            Allref.ScriptOfRandomLevel.matrix[playerI2, playerJ2] = 7;
        }
    }
    /// <summary>
    /// Toggles the renderer every 0.1 s over 13 waits, about 1.3 s, and ends visible. It touches
    /// neither the grid nor the flags, so the player keeps walking while it blinks.
    /// </summary>
    IEnumerator playerHitAnimation()
    {
        gameObject.renderer.enabled = false; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = true; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = false; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = true; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = false; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = true; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = false; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = true; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = false; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = true; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = false; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = true; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = false; yield return new WaitForSeconds(0.1f);
        gameObject.renderer.enabled = true;
    }
    /// <summary>
    /// Death sequence: stops the walk and the animator, then alternates idelimg[4] and idelimg[5]
    /// for fourteen 0.1 s frames (1.4 s). After that it hides the sprite and disables this
    /// component, which runs OnDisable.
    /// </summary>
    IEnumerator playerDeadAnimation()
    {
        PlayerHitBool = true;
        moveup = false;
        moveright = false;
        moveleft = false;
        movedown = false;
        // The animator is turned off so that the sprites set by hand below are what shows.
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
        // The sprite stays hidden until OnEnable turns the renderer back on.
        gameObject.renderer.enabled = false;
        // Disabling this component stops Update and, through OnDisable, the decision timer;
        // enabling it again runs OnEnable and revives the player.
        enabled = false;

    }
}
