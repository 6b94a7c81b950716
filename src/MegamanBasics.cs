/*
 * Drives one player character in a two-player game: warp-in, walking, jumping, gravity, ladder
 * climbing, cycling through eight weapons, firing projectiles, lifting and throwing blocks, taking
 * damage and dying. Start places the player and runs Appear, which keeps canUnfreeze false until
 * the warp-in ends; Update does nothing before that and stops for both players once the static
 * death field is set. Health, weapon energy, selected weapon and projectile counts are static and
 * split by player, so the two instances share them and Start does not reset them. The physics
 * callbacks set the grounded, wall, ladder and carry flags that Update and the Jump, Fall and Hit
 * coroutines read. The Megaman field points at whichever of the seven animators is active for the
 * current weapon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MegamanBasics : MonoBehaviour
{
	
	/// <summary>
	/// Played at the start of Appear; MegamanFall plays on each new collision with a Ground-tagged
	/// object, and MegamanDamage plays at the start of Hit.
	/// </summary>
	public AudioSource MegamanWarp;
	public AudioSource MegamanFall;
	public AudioSource MegamanDamage;
	/// <summary>
	/// Prefab spawned once, as a child of this object, when Update finds the player dead.
	/// </summary>
	public GameObject Death;
	/// <summary>
	/// Parent for the carried block (ThrowBlockS) and the FireWheel effect, so both move with the
	/// player.
	/// </summary>
	public GameObject MegamanPos;
	/// <summary>
	/// ThrowBlock is the block launched by weapon 3 into Container; ThrowBlockS is the one held on
	/// the player while the Carry parameter is set.
	/// </summary>
	public GameObject ThrowBlock;
	public GameObject ThrowBlockS;
	/// <summary>
	/// The block last found in reach; set by the collision and trigger callbacks, destroyed when
	/// lifted, and tested for null by the weapon 8 branch.
	/// </summary>
	public GameObject Block;
	/// <summary>
	/// The Magnet-tagged object currently stood on. Update treats null, which under Unity's
	/// equality includes a destroyed object, as losing that footing, then replaces it with a new
	/// empty GameObject so the check does not fire again next frame.
	/// </summary>
	public GameObject MagnetB;
	/// <summary>
	/// True while a block is in reach to lift. Update clears it every frame unless this player's
	/// weapon is 3 or 8.
	/// </summary>
	public bool canCarry;
    /// <summary>
    /// Set once by the death handling in Update, so the Death prefab and the removal of children
    /// happen only once.
    /// </summary>
    public bool dead;
    public bool grounded;
    /// <summary>
    /// Master gate for Update: false until Appear finishes, and set false again once any player's
    /// death is recorded.
    /// </summary>
    public bool canUnfreeze;
    /// <summary>
    /// Parent transform for every fired projectile.
    /// </summary>
    public GameObject Container;
    public GameObject Buster;
    public GameObject Cut;
    public GameObject Fire;
    public GameObject FireWheel;
    public GameObject Ice;
    public GameObject BombP;
    public GameObject Elec;
    public GameObject Magnet;
    /// <summary>
    /// World x of the last ladder zone entered; pressing a climb key snaps the player onto it.
    /// </summary>
    public float ladderX;
    /// <summary>
    /// top and bottom are set while touching the LadderTop and LadderBottom markers and block
    /// climbing further up or further down.
    /// </summary>
    public bool top;
    public bool bottom;
    /// <summary>
    /// Switched off while climbing or between a ladder's ends, and back on at either end, on
    /// leaving the ladder, or whenever canClimbDown is false at the end of Update.
    /// </summary>
    public GameObject Ground;
    /// <summary>
    /// Set while pressing down on a ladder and cleared once the key is released off the ladder, at
    /// a ladder end, or on leaving the ladder; this class only writes it.
    /// </summary>
    public bool climbingD;
    /// <summary>
    /// Allows descending a ladder; set inside ladder zones and at LadderTop, cleared on leaving
    /// them and at LadderBottom.
    /// </summary>
    public bool canClimbDown;
    /// <summary>
    /// True from a shot until the Shooting animator counter runs down to 0; while set it blocks
    /// climbing and keeps the ladder animator running.
    /// </summary>
    public bool shooting;
    /// <summary>
    /// While true the sideways movement block is skipped; set when a climb begins and cleared once
    /// grounded off the ladder or by jumping off it.
    /// </summary>
    public bool directionRestricter;
    public bool canClimb;
    /// <summary>
    /// True while the player is on a ladder. It stops gravity unless hit, ends a rising Jump,
    /// blocks the weapon cycle, and switches Ground off.
    /// </summary>
    public bool climbingN;
    /// <summary>
    /// true faces right (rotation 0), false faces left (180 degrees about y); Update applies it to
    /// the transform every frame.
    /// </summary>
    public bool direction = true;
    /// <summary>
    /// canMove and canJump are cleared after a grounded Cut, Bomb or block throw and during a Guts
    /// Fall, and restored on idle frames once the Shooting counter is 0, or when Hit or Appear
    /// ends.
    /// </summary>
    public bool canMove;
    public bool canJump;
    /// <summary>
    /// Projectiles on screen per player, checked against each weapon's cap. The spawned projectiles
    /// count themselves in and out; this class only reads them.
    /// </summary>
    public static int bulletsOnScreen1 = 0;
    public static int bulletsOnScreen2 = 0;

    /// <summary>
    /// Selects the keys, the static health and energy slot, the spawn side, and which enemy
    /// projectile tags hurt this player.
    /// </summary>
    [Range(1, 2)]
    public int player;
    /// <summary>
    /// immune blocks all damage in OnTriggerEnter2D for the 120 blink frames of Hit; hit locks
    /// input for the first 54 of those frames, or for the whole Hit run during a Guts Fall.
    /// </summary>
    public bool immune;
    public bool hit;
    /// <summary>
    /// Distance moved down by each Fall run. Update starts one Fall per frame while falling, so
    /// this is a distance per frame.
    /// </summary>
    public float gravity;
    /// <summary>
    /// Upper bound on jump growth in Jump; once jump reaches it, the +2 steps stop.
    /// </summary>
    public int jumpLimit;
    /// <summary>
    /// Wall contact flags kept by the collision callbacks: dwalled ends a rising jump and skips the
    /// hang at its top, rwalled and lwalled block walking right or left.
    /// </summary>
    public bool dwalled;
    public bool rwalled;
    public bool lwalled;
    /// <summary>
    /// True while Jump is running, including its 0.15 second hang; gravity waits until it is false.
    /// </summary>
    public bool jumping;
    public float speed;
    /// <summary>
    /// Set to 7 by Jump and raised by 2 on odd steps while the key is held; it is both the rising
    /// speed and the number of steps.
    /// </summary>
    public float jump;
    /// <summary>
    /// One animator per weapon look, swapped by the weapon cycle in Update: weapons 1 and 5 use
    /// Megaman1, weapons 2 to 4 use Megaman2 to Megaman4, and weapons 6 to 8 use Megaman5 to
    /// Megaman7.
    /// </summary>
    public Animator Megaman1;
    public Animator Megaman2;
    public Animator Megaman3;
    public Animator Megaman4;
    public Animator Megaman5;
    public Animator Megaman6;
    public Animator Megaman7;
    /// <summary>
    /// 0 while nobody has died, otherwise the player number written by the death handling in
    /// Update. Because it is static, a nonzero value freezes both instances, and Start does not
    /// reset it.
    /// </summary>
    public static int death = 0;
    
    /// <summary>
    /// Static per-player health starting at 28. OnTriggerEnter2D lowers it with no lower clamp, and
    /// Update treats any value below 1 as death.
    /// </summary>
    public static int health1 = 28;
    public static int health2 = 28;
    /// <summary>
    /// Weapon energy per player, one entry per weapon at index weaponChoice minus 1. Entry 0, for
    /// weapon 1, is never spent in this class.
    /// </summary>
    public static int[] powerLeft1 = new int[8] { 28, 28, 28, 28, 28, 28, 28, 28 };
    public static int[] powerLeft2 = new int[8] { 28, 28, 28, 28, 28, 28, 28, 28 };
    /// <summary>
    /// Selected weapon per player. The weapon cycle in Update steps it 1 to 8 and back to 1, and
    /// the damage taken depends on it.
    /// </summary>
    [Range(1, 9)]
    public static int weaponChoice1 = 1;
    [Range(1, 9)]
    public static int weaponChoice2 = 1;
    /// <summary>
    /// Animator of the active look. Every animation parameter read or written outside the weapon
    /// cycle goes through it.
    /// </summary>
    public Animator Megaman;
    
    /// <summary>
    /// Points Megaman at the weapon 1 animator and keeps Update frozen until Appear ends. The
    /// players start 80 units apart at y 15.5, and Appear brings each one down 22 units.
    /// </summary>
    public void Start()
    {
        Megaman = Megaman1;
        canUnfreeze = false;
        if (player == 1)
        {
            transform.position = new Vector2(-40f, 15.5f);
        }
        if (player == 2)
        {
            transform.position = new Vector2(40f, 15.5f);
        }
       
        StartCoroutine("Appear");
       
    }

    /// <summary>
    /// Moves the player down by gravity once, at the end of the frame in which it was started.
    /// Update starts a new Fall every falling frame, so fall speed is fixed per frame and not
    /// scaled by frame time.
    /// </summary>
    public IEnumerator Fall()
    {
        
        yield return new WaitForEndOfFrame();
        transform.Translate(gravity * 1f * Vector2.down);
        
    }
    
    /// <summary>
    /// Warp-in: plays the sound, starts the animation and slides the player down 1 unit per frame
    /// for 22 frames, so y 15.5 becomes -6.5 unless something else moves the player. After a
    /// further 0.3 seconds it enables walking, jumping and Update through canUnfreeze.
    /// </summary>
    public IEnumerator Appear()
    {
        MegamanWarp.Play();
        Megaman.SetBool("Started", true);
        for (int i = 0; i < 22; i++)
        {
            transform.Translate(Vector2.down*1f);
            yield return new WaitForEndOfFrame();
        }
        Megaman.SetBool("Appeared", true);
        // Uses real time, so Time.timeScale does not stretch this wait.
        yield return new WaitForSecondsRealtime(.3f);
        canJump = true;
        canMove = true;
        canUnfreeze = true;
    }
    public IEnumerator Shoot()
    {
        
        return null;
        
    }
    /// <summary>
    /// Damage reaction started from OnTriggerEnter2D. StartCoroutine runs it up to its first yield
    /// at once, so immune is already true before any later trigger can deal damage.
    /// </summary>
    public IEnumerator Hit()
    {

        MegamanDamage.Play();
        // Knocks the player off a ladder; the climbing-and-hit case in Update's gravity check then
        // lets the player fall.
        climbingN = false;
        Megaman.SetBool("Climbing", false);
        Megaman.SetBool("hit", true);
        immune = true;
        Megaman.SetTrigger("Hit");
        hit = true;
        // Blinks the sprite for 20 cycles of 3 hidden and 3 shown frames, 120 frames in all, while
        // immune.
        for (int i = 0; i < 20; i++)
        {
            Megaman.GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            Megaman.GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            // After the ninth cycle (54 frames) control returns by clearing hit; during a Guts
            // Fall, hit stays set until the end.
            if (i == 8 && Megaman.GetBool("Guts Fall") == false)
            {
                
                hit = false;
                Megaman.SetBool("hit", false);
                
            }
        }
        immune = false;
        // A Guts Fall adds 120 more frames after immunity ends. OnTriggerEnter2D sets the flag
        // just after starting Hit, which works because the flag is first read at the ninth blink
        // cycle.
        if (Megaman.GetBool("Guts Fall") == true)
        {
            for (int i = 0; i < 120; i++)
            {
                yield return new WaitForEndOfFrame();
            }
            Megaman.SetBool("Guts Fall", false);
        }
        // Restores control, although Update locks canMove and canJump again every frame for as
        // long as Guts Fall is set.
        canMove = true;
        canJump = true;
        hit = false;
    }
    /// <summary>
    /// Rising part of a jump, started by Update only when not climbing. The loop bound jump grows
    /// while the key is held: each odd step adds 2 until jumpLimit. With jumpLimit 13 and the key
    /// held, jump goes 7, 9, 11, 13 at steps 1, 3 and 5, giving 13 upward steps; a tap gives 7.
    /// </summary>
    public IEnumerator Jump()
    {
        jump = 7;
        jumping = true;
        for (int i = 1; i <= jump; i++)
        {
            // Stops rising on landing, on touching a DWall, or on grabbing a ladder.
            if (!grounded && !dwalled && !climbingN)
            {
                // Each step moves jump times the frame time, so the steps also get faster as jump
                // grows.
                transform.Translate(jump * Time.deltaTime * Vector2.up);
                
                yield return new WaitForFixedUpdate();
                // && binds tighter than ||, so this reads as player 1 holding Space, or player 2
                // holding F.
                if (Input.GetKey(KeyCode.Space) && player == 1 || Input.GetKey(KeyCode.F) && player == 2)
                {
                    if (i % 2 == 1 && jump < jumpLimit)
                    {
                        jump = jump + 2.0f;
                    }
                }
                
            }
            else
            {


                break;
            }
            
        }
        // Hangs briefly at the top before jumping is cleared; clearing it is what lets Update
        // start gravity again.
        if (!grounded && !dwalled)
        {
            yield return new WaitForSecondsRealtime(.15f);
            
            
        }
        jumping = false;
    }
    

    // Update is called once per frame
    void Update()
    {
        // Nothing below runs until Appear has finished, or after a recorded death has set
        // canUnfreeze false.
        if (canUnfreeze == true)
        {
            // Dropping below y -13 counts as death, as does health below 1.
            if (transform.position.y < -13f || player == 1 && health1 < 1 || player == 2 && health2 < 1)
            {
                if (dead == false)
                {
                    // Static, so the other player's Update sees the death on its next run.
                    death = player;
                    // Removes the first seven children. Destroy is deferred to the end of the
                    // frame, so the child indices stay stable during the loop.
                    for (int x = 0; x < 7; x++)
                    {
                        GameObject.Destroy(transform.GetChild(x).gameObject);
                        
                    }
                    // The death effect is parented to this object, so it appears where the player
                    // died.
                    Instantiate(Death, transform.position, new Quaternion(0, 0, 0, 0), transform);
                    dead = true;
                }
            }
            // Any recorded death stops this player's coroutines and freezes Update from the next
            // frame on. The rest of this frame still runs, but branches that also test canUnfreeze
            // are skipped.
            if (death != 0)
            {
                StopAllCoroutines();
                canUnfreeze = false;
            }
            if (MagnetB == null)
            {
                Megaman.SetBool("Grounded", false);
                grounded = false;
                MagnetB = new GameObject();
            }
           
            // Once standing off a ladder, sideways movement is allowed again.
            if (grounded && climbingN == false)
            {
                directionRestricter = false;
            }

            // Keeps Ground switched off for the whole climb; Update's last check only turns it
            // back on when canClimbDown is false.
            if (climbingN == true)
            {
                Ground.SetActive(false);
            }

            if (player == 1)
            {

                // Lifting exists only for weapon 3, and weapon 8 also reads canCarry, so with any
                // other weapon the reach state and the block flash are dropped each frame.
                if (weaponChoice1 != 3 && weaponChoice1 != 8)
                {
                    if (canCarry == true)
                    {
                        Block.GetComponent<Animator>().SetBool("Flash", false);
                        canCarry = false;
                    }
                }
                // Weapon cycle with End: only while standing still on the ground, not carrying,
                // not hit, not climbing, and with the Shooting counter at 0.
                if (Input.GetKeyDown(KeyCode.End) && canUnfreeze && Megaman.GetBool("Carry") == false && hit == false && !Megaman.GetBool("Left/Right") && grounded == true && !climbingN && Megaman.GetInteger("Shooting") == 0)
                {
                    // Every branch ends in break, so for weapons 1 to 8 one press advances exactly
                    // one step, with 8 wrapping to 1.
                    while (true)
                    {
                        // Each branch turns the next animator on and copies every shared parameter
                        // from the current one, so facing, grounding, climbing, carry and the shot
                        // countdown carry over. It then turns the current animator off and
                        // repoints Megaman.
                        if (weaponChoice1 == 8)
                        {
                            Megaman1.gameObject.SetActive(true);
                            Megaman1.SetBool("Left/Right", Megaman7.GetBool("Left/Right"));
                            Megaman1.SetBool("Grounded", Megaman7.GetBool("Grounded"));
                            Megaman1.SetBool("Appeared", Megaman7.GetBool("Appeared"));
                            Megaman1.SetBool("Started", Megaman7.GetBool("Started"));
                            Megaman1.SetBool("Climbing", Megaman7.GetBool("Climbing"));
                            Megaman1.SetBool("hit", Megaman7.GetBool("hit"));
                            Megaman1.SetBool("Throw/Shoot", Megaman7.GetBool("Throw/Shoot"));
                            Megaman1.SetBool("Carry", Megaman7.GetBool("Carry"));
                            Megaman1.SetBool("Guts Fall", Megaman7.GetBool("Guts Fall"));
                            Megaman1.SetInteger("Shooting", Megaman7.GetInteger("Shooting"));
                            Megaman7.gameObject.SetActive(false);
                            weaponChoice1 = 1;
                            Megaman = Megaman1;
                            break;
                        }
                        if (weaponChoice1 == 1)
                        {
                            Megaman2.gameObject.SetActive(true);
                            Megaman2.SetBool("Left/Right", Megaman1.GetBool("Left/Right"));
                            Megaman2.SetBool("Grounded", Megaman1.GetBool("Grounded"));
                            Megaman2.SetBool("Appeared", Megaman1.GetBool("Appeared"));
                            Megaman2.SetBool("Started", Megaman1.GetBool("Started"));
                            Megaman2.SetBool("Climbing", Megaman1.GetBool("Climbing"));
                            Megaman2.SetBool("hit", Megaman1.GetBool("hit"));
                            Megaman2.SetBool("Throw/Shoot", Megaman1.GetBool("Throw/Shoot"));
                            Megaman2.SetBool("Carry", Megaman1.GetBool("Carry"));
                            Megaman2.SetBool("Guts Fall", Megaman1.GetBool("Guts Fall"));
                            Megaman2.SetInteger("Shooting", Megaman1.GetInteger("Shooting"));
                            Megaman1.gameObject.SetActive(false);
                            weaponChoice1 = 2;
                            Megaman = Megaman2;
                            break;
                        }
                        if (weaponChoice1 == 2)
                        {
                            Megaman3.gameObject.SetActive(true);
                            Megaman3.SetBool("Left/Right", Megaman2.GetBool("Left/Right"));
                            Megaman3.SetBool("Grounded", Megaman2.GetBool("Grounded"));
                            Megaman3.SetBool("Appeared", Megaman2.GetBool("Appeared"));
                            Megaman3.SetBool("Started", Megaman2.GetBool("Started"));
                            Megaman3.SetBool("Climbing", Megaman2.GetBool("Climbing"));
                            Megaman3.SetBool("hit", Megaman2.GetBool("hit"));
                            Megaman3.SetBool("Throw/Shoot", Megaman2.GetBool("Throw/Shoot"));
                            Megaman3.SetBool("Carry", Megaman2.GetBool("Carry"));
                            Megaman3.SetBool("Guts Fall", Megaman2.GetBool("Guts Fall"));
                            Megaman3.SetInteger("Shooting", Megaman2.GetInteger("Shooting"));
                            Megaman2.gameObject.SetActive(false);
                            weaponChoice1 = 3;
                            Megaman = Megaman3;
                            break;
                        }
                        if (weaponChoice1 == 3)
                        {
                            Megaman4.gameObject.SetActive(true);
                            Megaman4.SetBool("Left/Right", Megaman3.GetBool("Left/Right"));
                            Megaman4.SetBool("Grounded", Megaman3.GetBool("Grounded"));
                            Megaman4.SetBool("Appeared", Megaman3.GetBool("Appeared"));
                            Megaman4.SetBool("Started", Megaman3.GetBool("Started"));
                            Megaman4.SetBool("Climbing", Megaman3.GetBool("Climbing"));
                            Megaman4.SetBool("hit", Megaman3.GetBool("hit"));
                            Megaman4.SetBool("Throw/Shoot", Megaman3.GetBool("Throw/Shoot"));
                            Megaman4.SetBool("Carry", Megaman3.GetBool("Carry"));
                            Megaman4.SetBool("Guts Fall", Megaman3.GetBool("Guts Fall"));
                            Megaman4.SetInteger("Shooting", Megaman3.GetInteger("Shooting"));
                            Megaman3.gameObject.SetActive(false);
                            weaponChoice1 = 4;
                            Megaman = Megaman4;
                            break;
                        }
                        // Weapon 5 returns to the weapon 1 animator, so the step from 4 to 5
                        // copies from Megaman4 into Megaman1.
                        if (weaponChoice1 == 4)
                        {
                            Megaman1.gameObject.SetActive(true);
                            Megaman1.SetBool("Left/Right", Megaman4.GetBool("Left/Right"));
                            Megaman1.SetBool("Grounded", Megaman4.GetBool("Grounded"));
                            Megaman1.SetBool("Appeared", Megaman4.GetBool("Appeared"));
                            Megaman1.SetBool("Started", Megaman4.GetBool("Started"));
                            Megaman1.SetBool("Climbing", Megaman4.GetBool("Climbing"));
                            Megaman1.SetBool("hit", Megaman4.GetBool("hit"));
                            Megaman1.SetBool("Throw/Shoot", Megaman4.GetBool("Throw/Shoot"));
                            Megaman1.SetBool("Carry", Megaman4.GetBool("Carry"));
                            Megaman1.SetBool("Guts Fall", Megaman4.GetBool("Guts Fall"));
                            Megaman1.SetInteger("Shooting", Megaman4.GetInteger("Shooting"));
                            Megaman4.gameObject.SetActive(false);
                            weaponChoice1 = 5;
                            Megaman = Megaman1;
                            break;
                        }
                        // On weapon 5 the current animator is Megaman1, so this copy reads from
                        // it.
                        if (weaponChoice1 == 5)
                        {
                            Megaman5.gameObject.SetActive(true);
                            Megaman5.SetBool("Left/Right", Megaman1.GetBool("Left/Right"));
                            Megaman5.SetBool("Grounded", Megaman1.GetBool("Grounded"));
                            Megaman5.SetBool("Appeared", Megaman1.GetBool("Appeared"));
                            Megaman5.SetBool("Started", Megaman1.GetBool("Started"));
                            Megaman5.SetBool("Climbing", Megaman1.GetBool("Climbing"));
                            Megaman5.SetBool("hit", Megaman1.GetBool("hit"));
                            Megaman5.SetBool("Throw/Shoot", Megaman1.GetBool("Throw/Shoot"));
                            Megaman5.SetBool("Carry", Megaman1.GetBool("Carry"));
                            Megaman5.SetBool("Guts Fall", Megaman1.GetBool("Guts Fall"));
                            Megaman5.SetInteger("Shooting", Megaman1.GetInteger("Shooting"));
                            Megaman1.gameObject.SetActive(false);
                            weaponChoice1 = 6;
                            Megaman = Megaman5;
                            break;
                        }
                        if (weaponChoice1 == 6)
                        {
                            Megaman6.gameObject.SetActive(true);
                            Megaman6.SetBool("Left/Right", Megaman5.GetBool("Left/Right"));
                            Megaman6.SetBool("Grounded", Megaman5.GetBool("Grounded"));
                            Megaman6.SetBool("Appeared", Megaman5.GetBool("Appeared"));
                            Megaman6.SetBool("Started", Megaman5.GetBool("Started"));
                            Megaman6.SetBool("Climbing", Megaman5.GetBool("Climbing"));
                            Megaman6.SetBool("hit", Megaman5.GetBool("hit"));
                            Megaman6.SetBool("Throw/Shoot", Megaman5.GetBool("Throw/Shoot"));
                            Megaman6.SetBool("Carry", Megaman5.GetBool("Carry"));
                            Megaman6.SetBool("Guts Fall", Megaman5.GetBool("Guts Fall"));
                            Megaman6.SetInteger("Shooting", Megaman5.GetInteger("Shooting"));
                            Megaman5.gameObject.SetActive(false);
                            weaponChoice1 = 7;
                            Megaman = Megaman6;
                            break;
                        }
                        if (weaponChoice1 == 7)
                        {
                            Megaman7.gameObject.SetActive(true);
                            Megaman7.SetBool("Left/Right", Megaman6.GetBool("Left/Right"));
                            Megaman7.SetBool("Grounded", Megaman6.GetBool("Grounded"));
                            Megaman7.SetBool("Appeared", Megaman6.GetBool("Appeared"));
                            Megaman7.SetBool("Started", Megaman6.GetBool("Started"));
                            Megaman7.SetBool("Climbing", Megaman6.GetBool("Climbing"));
                            Megaman7.SetBool("hit", Megaman6.GetBool("hit"));
                            Megaman7.SetBool("Throw/Shoot", Megaman6.GetBool("Throw/Shoot"));
                            Megaman7.SetBool("Carry", Megaman6.GetBool("Carry"));
                            Megaman7.SetBool("Guts Fall", Megaman6.GetBool("Guts Fall"));
                            Megaman7.SetInteger("Shooting", Megaman6.GetInteger("Shooting"));
                            Megaman6.gameObject.SetActive(false);
                            weaponChoice1 = 8;
                            Megaman = Megaman7;
                            break;
                        }
                    }
                }
                // Fire press. Facing is first taken from the arrow keys, so a shot can turn the
                // player even where walking is blocked. The new facing reaches the transform later
                // in this frame, after the spawn position has been computed.
                if (Input.GetKeyDown(KeyCode.RightControl) && canUnfreeze && hit == false)
                {
                    if (Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow))
                    {
                        direction = true;
                    }
                    if (Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow))
                    {
                        direction = false;
                    }
                    // Buster: costs no energy, allows up to 6 projectiles, and can fire again once
                    // Shooting drops below 25, which is 6 counted frames after a shot sets it to
                    // 30.
                    if (weaponChoice1 == 1 && Megaman.GetInteger("Shooting") < 25 && bulletsOnScreen1 < 6)
                    {
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        // The spawn sits 1.9 units ahead of the player. Facing right, rotation.y
                        // is 0, so (0 - 1) gives x + 1.9; facing left, Euler(0, 180, 0) has y
                        // equal to 1, so (2 - 1) gives x - 1.9. The spawn is also 0.3 units up.
                        Instantiate(Buster, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                    }
                    // Cut: at most 2 on screen and 1 energy per shot. Fired on the ground, it
                    // locks walking and jumping until the Shooting counter runs out.
                    if (weaponChoice1 == 2 && Megaman.GetInteger("Shooting") < 25 && bulletsOnScreen1 < 2 && powerLeft1[1] > 0)
                    {
                        powerLeft1[1] = powerLeft1[1] - 1;
                        Megaman.SetBool("Throw/Shoot", false);
                        Megaman.SetInteger("Shooting", 30);
                        shooting = true;
                        StartCoroutine("Shoot");
                        Instantiate(Cut, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                        if (grounded)
                        {
                            canMove = false;
                            canJump = false;
                        }
                    }
                    // Weapon 3 either throws a carried block or lifts one in reach. Both need more
                    // than 1 energy, but only the throw spends 2, and neither checks the Shooting
                    // counter or a projectile cap.
                    if (weaponChoice1 == 3 && powerLeft1[2] > 1)
                    {
                        if (Megaman.GetBool("Carry") == true)
                        {

                            Megaman.SetBool("Carry", false);
                            Megaman.SetBool("Throw/Shoot", false);
                            Megaman.SetInteger("Shooting", 30);
                            shooting = true;
                            powerLeft1[2] = powerLeft1[2] - 2;
                            // The thrown block starts 1 unit above the player, not at the usual
                            // muzzle offset.
                            Instantiate(ThrowBlock, new Vector3(transform.position.x, transform.position.y + 1f), new Quaternion(0, 0, 0, 0), Container.transform);
                            if (grounded)
                            {

                                canMove = false;
                                canJump = false;
                            }
                        }
                        // Lifting destroys the block in the world and shows ThrowBlockS under
                        // MegamanPos, 0.01 right and 0.028 up; the wall flags are reset along with
                        // it.
                        if (Megaman.GetBool("Carry") == false && canCarry == true)
                        {
                            Megaman.SetBool("Carry", true);
                            Destroy(Block);
                            lwalled = false;
                            rwalled = false;
                            canCarry = false;
                            Instantiate(ThrowBlockS, new Vector3(transform.position.x + .010f, transform.position.y + .028f), new Quaternion(0, 0, 0, 0), MegamanPos.transform);
                        }
                    }
                    // Ice: the counter must be below 20 (11 counted frames after a shot), at most
                    // 3 on screen, 1 energy each.
                    if (weaponChoice1 == 4 && Megaman.GetInteger("Shooting") < 20 && bulletsOnScreen1 < 3 && powerLeft1[3] > 0)
                    {
                        powerLeft1[3] = powerLeft1[3] - 1;
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        Instantiate(Ice, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                    }
                    // Weapon 5 has no projectile-cap check here. Like weapon 6 it subtracts 2 per
                    // shot, so at least 2 must be left.
                    if (weaponChoice1 == 5 && Megaman.GetInteger("Shooting") < 25 && powerLeft1[4] > 1)
                    {
                        powerLeft1[4] = powerLeft1[4] - 2;
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        Instantiate(Magnet, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                    }
                    // Bomb: at most 4 on screen and 2 energy per shot, so 2 must be left. Fired on
                    // the ground, it locks movement until the counter runs out.
                    if (weaponChoice1 == 6 && Megaman.GetInteger("Shooting") < 25 && bulletsOnScreen1 < 4 && powerLeft1[5] > 1)
                    {
                        powerLeft1[5] = powerLeft1[5] - 2;
                        Megaman.SetBool("Throw/Shoot", false);
                        Megaman.SetInteger("Shooting", 30);
                        shooting = true;
                        StartCoroutine("Shoot");
                        Instantiate(BombP, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                        if (grounded)
                        {
                            canMove = false;
                            canJump = false;
                        }

                    }
                    // Fire: the counter must be below 20, at most 5 on screen, 1 energy each.
                    if (weaponChoice1 == 7 && Megaman.GetInteger("Shooting") < 20 && bulletsOnScreen1 < 5 && powerLeft1[6] > 0)
                    {
                        powerLeft1[6] = powerLeft1[6] - 1;
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        Instantiate(Fire, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                        // The extra effect is parented to MegamanPos at the prefab's local
                        // position, so it sits on the player and follows him.
                        Instantiate(FireWheel, MegamanPos.transform);
                    }
                    // Elec: the counter must be below 20, at most 3 on screen, 1 energy each. The
                    // projectile is spawned with the player's own rotation.
                    if (weaponChoice1 == 8 && Megaman.GetInteger("Shooting") < 20 && bulletsOnScreen1 < 3 && powerLeft1[7] > 0)
                    {
                        powerLeft1[7] = powerLeft1[7] - 1;
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        Instantiate(Elec, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), transform.rotation, Container.transform);
                        // With a block in reach, or no block reference, the shot also clears
                        // grounded and the wall flags. OnCollisionStay2D sets them again while the
                        // contacts still exist.
                        if (canCarry == true || Block == null)
                        {
                            rwalled = false;
                            lwalled = false;
                            grounded = false;
                            Megaman.SetBool("Grounded", false);

                        }


                    }

                }
                else
                {
                    // On frames without a fire press, the Shooting counter drops by 1; 30 such
                    // frames after a shot it reaches 0. From then on, each such frame restores
                    // walking and jumping and clears shooting. A frame with a fire press does not
                    // count down, even if no shot comes out.
                    if (Megaman.GetInteger("Shooting") > 0)
                    {
                        Megaman.SetInteger("Shooting", Megaman.GetInteger("Shooting") - 1);
                    }

                    else
                    {
                        if (canUnfreeze == true)
                        {
                            canMove = true;
                            canJump = true;


                        }
                        shooting = false;
                    }
                }

                
            }
            // Same rules as player 1, with Q to switch weapons, G to fire, A and D for facing, and
            // the player 2 statics.
            if (player == 2)
            {
                if (weaponChoice2 != 3 && weaponChoice2 != 8)
                {
                    if (canCarry == true)
                    {
                        Block.GetComponent<Animator>().SetBool("Flash", false);
                        canCarry = false;
                    }
                }
                // Weapon cycle with Q, under the same conditions and in the same order as player
                // 1; weapons 1 and 5 also share Megaman1 here.
                if (Input.GetKeyDown(KeyCode.Q) && canUnfreeze && Megaman.GetBool("Carry") == false && hit == false && !Megaman.GetBool("Left/Right") && grounded == true && !climbingN && Megaman.GetInteger("Shooting") == 0)
                {
                    while (true)
                    {
                        if (weaponChoice2 == 8)
                        {
                            Megaman1.gameObject.SetActive(true);
                            Megaman1.SetBool("Left/Right", Megaman7.GetBool("Left/Right"));
                            Megaman1.SetBool("Grounded", Megaman7.GetBool("Grounded"));
                            Megaman1.SetBool("Appeared", Megaman7.GetBool("Appeared"));
                            Megaman1.SetBool("Started", Megaman7.GetBool("Started"));
                            Megaman1.SetBool("Climbing", Megaman7.GetBool("Climbing"));
                            Megaman1.SetBool("hit", Megaman7.GetBool("hit"));
                            Megaman1.SetBool("Throw/Shoot", Megaman7.GetBool("Throw/Shoot"));
                            Megaman1.SetBool("Carry", Megaman7.GetBool("Carry"));
                            Megaman1.SetBool("Guts Fall", Megaman7.GetBool("Guts Fall"));
                            Megaman1.SetInteger("Shooting", Megaman7.GetInteger("Shooting"));
                            Megaman7.gameObject.SetActive(false);
                            weaponChoice2 = 1;
                            Megaman = Megaman1;
                            break;
                        }
                        if (weaponChoice2 == 1)
                        {
                            Megaman2.gameObject.SetActive(true);
                            Megaman2.SetBool("Left/Right", Megaman1.GetBool("Left/Right"));
                            Megaman2.SetBool("Grounded", Megaman1.GetBool("Grounded"));
                            Megaman2.SetBool("Appeared", Megaman1.GetBool("Appeared"));
                            Megaman2.SetBool("Started", Megaman1.GetBool("Started"));
                            Megaman2.SetBool("Climbing", Megaman1.GetBool("Climbing"));
                            Megaman2.SetBool("hit", Megaman1.GetBool("hit"));
                            Megaman2.SetBool("Throw/Shoot", Megaman1.GetBool("Throw/Shoot"));
                            Megaman2.SetBool("Carry", Megaman1.GetBool("Carry"));
                            Megaman2.SetBool("Guts Fall", Megaman1.GetBool("Guts Fall"));
                            Megaman2.SetInteger("Shooting", Megaman1.GetInteger("Shooting"));
                            Megaman1.gameObject.SetActive(false);
                            weaponChoice2 = 2;
                            Megaman = Megaman2;
                            break;
                        }
                        if (weaponChoice2 == 2)
                        {
                            Megaman3.gameObject.SetActive(true);
                            Megaman3.SetBool("Left/Right", Megaman2.GetBool("Left/Right"));
                            Megaman3.SetBool("Grounded", Megaman2.GetBool("Grounded"));
                            Megaman3.SetBool("Appeared", Megaman2.GetBool("Appeared"));
                            Megaman3.SetBool("Started", Megaman2.GetBool("Started"));
                            Megaman3.SetBool("Climbing", Megaman2.GetBool("Climbing"));
                            Megaman3.SetBool("hit", Megaman2.GetBool("hit"));
                            Megaman3.SetBool("Throw/Shoot", Megaman2.GetBool("Throw/Shoot"));
                            Megaman3.SetBool("Carry", Megaman2.GetBool("Carry"));
                            Megaman3.SetBool("Guts Fall", Megaman2.GetBool("Guts Fall"));
                            Megaman3.SetInteger("Shooting", Megaman2.GetInteger("Shooting"));
                            Megaman2.gameObject.SetActive(false);
                            weaponChoice2 = 3;
                            Megaman = Megaman3;
                            break;
                        }
                        if (weaponChoice2 == 3)
                        {
                            Megaman4.gameObject.SetActive(true);
                            Megaman4.SetBool("Left/Right", Megaman3.GetBool("Left/Right"));
                            Megaman4.SetBool("Grounded", Megaman3.GetBool("Grounded"));
                            Megaman4.SetBool("Appeared", Megaman3.GetBool("Appeared"));
                            Megaman4.SetBool("Started", Megaman3.GetBool("Started"));
                            Megaman4.SetBool("Climbing", Megaman3.GetBool("Climbing"));
                            Megaman4.SetBool("hit", Megaman3.GetBool("hit"));
                            Megaman4.SetBool("Throw/Shoot", Megaman3.GetBool("Throw/Shoot"));
                            Megaman4.SetBool("Carry", Megaman3.GetBool("Carry"));
                            Megaman4.SetBool("Guts Fall", Megaman3.GetBool("Guts Fall"));
                            Megaman4.SetInteger("Shooting", Megaman3.GetInteger("Shooting"));
                            Megaman3.gameObject.SetActive(false);
                            weaponChoice2 = 4;
                            Megaman = Megaman4;
                            break;
                        }
                        if (weaponChoice2 == 4)
                        {
                            Megaman1.gameObject.SetActive(true);
                            Megaman1.SetBool("Left/Right", Megaman4.GetBool("Left/Right"));
                            Megaman1.SetBool("Grounded", Megaman4.GetBool("Grounded"));
                            Megaman1.SetBool("Appeared", Megaman4.GetBool("Appeared"));
                            Megaman1.SetBool("Started", Megaman4.GetBool("Started"));
                            Megaman1.SetBool("Climbing", Megaman4.GetBool("Climbing"));
                            Megaman1.SetBool("hit", Megaman4.GetBool("hit"));
                            Megaman1.SetBool("Throw/Shoot", Megaman4.GetBool("Throw/Shoot"));
                            Megaman1.SetBool("Carry", Megaman4.GetBool("Carry"));
                            Megaman1.SetBool("Guts Fall", Megaman4.GetBool("Guts Fall"));
                            Megaman1.SetInteger("Shooting", Megaman4.GetInteger("Shooting"));
                            Megaman4.gameObject.SetActive(false);
                            weaponChoice2 = 5;
                            Megaman = Megaman1;
                            break;
                        }
                        if (weaponChoice2 == 5)
                        {
                            Megaman5.gameObject.SetActive(true);
                            Megaman5.SetBool("Left/Right", Megaman1.GetBool("Left/Right"));
                            Megaman5.SetBool("Grounded", Megaman1.GetBool("Grounded"));
                            Megaman5.SetBool("Appeared", Megaman1.GetBool("Appeared"));
                            Megaman5.SetBool("Started", Megaman1.GetBool("Started"));
                            Megaman5.SetBool("Climbing", Megaman1.GetBool("Climbing"));
                            Megaman5.SetBool("hit", Megaman1.GetBool("hit"));
                            Megaman5.SetBool("Throw/Shoot", Megaman1.GetBool("Throw/Shoot"));
                            Megaman5.SetBool("Carry", Megaman1.GetBool("Carry"));
                            Megaman5.SetBool("Guts Fall", Megaman1.GetBool("Guts Fall"));
                            Megaman5.SetInteger("Shooting", Megaman1.GetInteger("Shooting"));
                            Megaman1.gameObject.SetActive(false);
                            weaponChoice2 = 6;
                            Megaman = Megaman5;
                            break;
                        }
                        if (weaponChoice2 == 6)
                        {
                            Megaman6.gameObject.SetActive(true);
                            Megaman6.SetBool("Left/Right", Megaman5.GetBool("Left/Right"));
                            Megaman6.SetBool("Grounded", Megaman5.GetBool("Grounded"));
                            Megaman6.SetBool("Appeared", Megaman5.GetBool("Appeared"));
                            Megaman6.SetBool("Started", Megaman5.GetBool("Started"));
                            Megaman6.SetBool("Climbing", Megaman5.GetBool("Climbing"));
                            Megaman6.SetBool("hit", Megaman5.GetBool("hit"));
                            Megaman6.SetBool("Throw/Shoot", Megaman5.GetBool("Throw/Shoot"));
                            Megaman6.SetBool("Carry", Megaman5.GetBool("Carry"));
                            Megaman6.SetBool("Guts Fall", Megaman5.GetBool("Guts Fall"));
                            Megaman6.SetInteger("Shooting", Megaman5.GetInteger("Shooting"));
                            Megaman5.gameObject.SetActive(false);
                            weaponChoice2 = 7;
                            Megaman = Megaman6;
                            break;
                        }
                        if (weaponChoice2 == 7)
                        {
                            Megaman7.gameObject.SetActive(true);
                            Megaman7.SetBool("Left/Right", Megaman6.GetBool("Left/Right"));
                            Megaman7.SetBool("Grounded", Megaman6.GetBool("Grounded"));
                            Megaman7.SetBool("Appeared", Megaman6.GetBool("Appeared"));
                            Megaman7.SetBool("Started", Megaman6.GetBool("Started"));
                            Megaman7.SetBool("Climbing", Megaman6.GetBool("Climbing"));
                            Megaman7.SetBool("hit", Megaman6.GetBool("hit"));
                            Megaman7.SetBool("Throw/Shoot", Megaman6.GetBool("Throw/Shoot"));
                            Megaman7.SetBool("Carry", Megaman6.GetBool("Carry"));
                            Megaman7.SetBool("Guts Fall", Megaman6.GetBool("Guts Fall"));
                            Megaman7.SetInteger("Shooting", Megaman6.GetInteger("Shooting"));
                            Megaman6.gameObject.SetActive(false);
                            weaponChoice2 = 8;
                            Megaman = Megaman7;
                            break;
                        }
                    }
                }
                // Fire with G; facing comes from A and D before the shot.
                if (Input.GetKeyDown(KeyCode.G) && canUnfreeze && hit == false)
                {

                    if (Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A))
                    {
                        direction = true;
                    }
                    if (Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
                    {
                        direction = false;
                    }
                    // Same caps and costs as player 1, counted against bulletsOnScreen2 and
                    // powerLeft2.
                    if (weaponChoice2 == 1 && Megaman.GetInteger("Shooting") < 25 && bulletsOnScreen2 < 6)
                    {
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        Instantiate(Buster, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                    }
                    if (weaponChoice2 == 2 && Megaman.GetInteger("Shooting") < 25 && bulletsOnScreen2 < 2 && powerLeft2[1] > 0)
                    {
                        powerLeft2[1] = powerLeft2[1] - 1;
                        Megaman.SetBool("Throw/Shoot", false);
                        Megaman.SetInteger("Shooting", 30);
                        shooting = true;
                        StartCoroutine("Shoot");
                        Instantiate(Cut, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                        if (grounded)
                        {
                            canMove = false;
                            canJump = false;
                        }
                    }
                    // Throw or lift under the same energy rule as player 1: lifting needs more
                    // than 1 energy but spends none.
                    if (weaponChoice2 == 3 && powerLeft2[2] > 1)
                    {
                        if (Megaman.GetBool("Carry") == true)
                        {

                            Megaman.SetBool("Carry", false);
                            Megaman.SetBool("Throw/Shoot", false);
                            Megaman.SetInteger("Shooting", 30);
                            shooting = true;
                            powerLeft2[2] = powerLeft2[2] - 2;
                            Instantiate(ThrowBlock, new Vector3(transform.position.x, transform.position.y + 1f), new Quaternion(0, 0, 0, 0), Container.transform);
                            if (grounded)
                            {

                                canMove = false;
                                canJump = false;
                            }
                        }
                        if (Megaman.GetBool("Carry") == false && canCarry == true)
                        {
                            Megaman.SetBool("Carry", true);
                            Destroy(Block);
                            lwalled = false;
                            rwalled = false;
                            canCarry = false;
                            Instantiate(ThrowBlockS, new Vector3(transform.position.x + .010f, transform.position.y + .028f), new Quaternion(0, 0, 0, 0), MegamanPos.transform);
                        }
                    }
                    if (weaponChoice2 == 4 && Megaman.GetInteger("Shooting") < 20 && bulletsOnScreen2 < 3 && powerLeft2[3] > 0)
                    {
                        powerLeft2[3] = powerLeft2[3] - 1;
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        Instantiate(Ice, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                    }
                    // Magnet: no projectile-cap check, 2 energy per shot.
                    if (weaponChoice2 == 5 && Megaman.GetInteger("Shooting") < 25 && powerLeft2[4] > 1)
                    {
                        powerLeft2[4] = powerLeft2[4] - 2;
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        Instantiate(Magnet, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                    }
                    if (weaponChoice2 == 6 && Megaman.GetInteger("Shooting") < 25 && bulletsOnScreen2 < 4 && powerLeft2[5] > 1)
                    {
                        powerLeft2[5] = powerLeft2[5] - 2;
                        Megaman.SetBool("Throw/Shoot", false);
                        Megaman.SetInteger("Shooting", 30);
                        shooting = true;
                        StartCoroutine("Shoot");
                        Instantiate(BombP, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                        if (grounded)
                        {
                            canMove = false;
                            canJump = false;
                        }

                    }
                    if (weaponChoice2 == 7 && Megaman.GetInteger("Shooting") < 20 && bulletsOnScreen2 < 5 && powerLeft2[6] > 0)
                    {
                        powerLeft2[6] = powerLeft2[6] - 1;
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        Instantiate(Fire, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                        Instantiate(FireWheel, MegamanPos.transform);
                    }
                    if (weaponChoice2 == 8 && Megaman.GetInteger("Shooting") < 20 && bulletsOnScreen2 < 3 && powerLeft2[7] > 0)
                    {
                        powerLeft2[7] = powerLeft2[7] - 1;
                        Megaman.SetBool("Throw/Shoot", true);
                        Megaman.SetInteger("Shooting", 30);
                        StartCoroutine("Shoot");
                        shooting = true;
                        Instantiate(Elec, new Vector3(transform.position.x - (transform.rotation.y * transform.rotation.y * 2.0f - 1.0f) * 1.9f, transform.position.y + .3f), new Quaternion(0, 0, 0, 0), Container.transform);
                        // As for player 1, the Elec shot clears grounded and the wall flags when a
                        // block is in reach or the reference is null.
                        if (canCarry == true || Block == null)
                        {
                            rwalled = false;
                            lwalled = false;
                            grounded = false;
                            Megaman.SetBool("Grounded", false);

                        }

                    }

                }
                else
                {
                    // Same per-frame countdown as player 1, driven by frames without a G press.
                    if (Megaman.GetInteger("Shooting") > 0)
                    {
                        Megaman.SetInteger("Shooting", Megaman.GetInteger("Shooting") - 1);
                    }

                    else
                    {
                        if (canUnfreeze == true)
                        {
                            canMove = true;
                            canJump = true;
                           

                        }
                        shooting = false;
                    }
                }
            }
                // Gravity. && binds tighter than ||, so this means airborne, not jumping and not
                // climbing, or hit while climbing. A new Fall starts on each such frame.
                if (jumping == false && grounded == false && climbingN == false || climbingN == true && hit == true)
            {
                if (canUnfreeze == true)
                {
                    StartCoroutine("Fall");

                }
            }
            // Applies facing to the transform. The walking code translates along local right, so
            // with a 180 degree y rotation the same Vector2.right moves the player left in world
            // space. A turn made by the walking keys reaches the transform on the next frame.
            if (direction)
            {
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
            else
            {
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }
            
            // Jump with Space. && binds tighter, so it is allowed when grounded, or when climbing
            // anywhere above the ladder bottom.
            if (hit == false && player == 1 && Input.GetKeyDown(KeyCode.Space))
            {
                if (grounded == true || bottom == false && climbingN == true)
                {

                    if (canJump == true)
                    {
                        Megaman.SetBool("Grounded", false);
                        grounded = false;
                        // From the ground it starts Jump; on a ladder it only lets go, and gravity
                        // takes over next frame because climbingN is now false.
                        if (climbingN == false)
                        {
                            StartCoroutine("Jump");


                        }
                        if (climbingN == true) {
                            climbingN = false;
                            Megaman.SetBool("Climbing", false);
                            directionRestricter = false;
                        }



                    }

                }
                
            }
            // Player 2 jump with F, under the same rules.
            if (hit == false && player == 2 && Input.GetKeyDown(KeyCode.F))
            {
                if (grounded == true || bottom == false && climbingN == true)
                {

                    if (canJump == true)
                    {
                        Megaman.SetBool("Grounded", false);
                        grounded = false;
                        if (climbingN == false)
                        {
                            StartCoroutine("Jump");


                        }
                        if (climbingN == true)
                        {
                            climbingN = false;
                            Megaman.SetBool("Climbing", false);
                            directionRestricter = false;
                        }



                    }

                }

            }

            if (player == 1)
            {
                // Climb up with the Up arrow. This needs a ladder zone, no shot running, not being
                // at the top, and not carrying. The player is snapped to ladderX.
                if (Input.GetKey(KeyCode.UpArrow) && hit == false && canClimb == true && shooting == false && top == false && Megaman.GetBool("Carry") == false)
                {
                    transform.position = new Vector2(ladderX, transform.position.y);
                    Megaman.SetBool("Climbing", true);
                    // Starting from the ground only drops Ground and grounded; climbingN and the
                    // walking lock are set on the next frame, once the player is no longer
                    // grounded.
                    if (grounded == false)
                    {
                        climbingN = true;
                        directionRestricter = true;
                    }
                    else {
                        Ground.SetActive(false);
                        Megaman.SetBool("Grounded", false);
                        grounded = false;
                    }
                    // While canClimbDown is false, an up step is 0.3 units instead of 0.1.
                    if (canClimbDown == false)
                    {
                        transform.Translate(Vector2.up * 0.2f);
                    }
                    transform.Translate(Vector2.up * 0.1f);
                    // Re-enables the animator that the idle-on-ladder check may have paused.
                    Megaman.enabled = true;
                }
                // Climb down with the Down arrow, which needs canClimbDown and not being at the
                // bottom. Leaving the ground at a ladder top first drops the player 0.5 units,
                // then 0.1 per frame.
                if (Input.GetKey(KeyCode.DownArrow) && hit == false && canClimb == true && shooting == false && canClimbDown == true && bottom == false && Megaman.GetBool("Carry") == false)
                {
                    transform.position = new Vector2(ladderX, transform.position.y);
                    climbingN = true;
                    directionRestricter = true;
                    climbingD = true;
                    if (grounded == true)
                    {
                        Ground.SetActive(false);
                        Megaman.SetBool("Grounded", false);
                        grounded = false;
                        transform.Translate(Vector2.down * 0.5f);
                    }
                    transform.Translate(Vector2.down * 0.1f);
                    Megaman.enabled = true;
                    Megaman.SetBool("Climbing", true);
                }

                // climbingD is only cleared once off the ladder and not pressing down.
                if (Input.GetKey(KeyCode.DownArrow) == false && shooting == false && climbingN == false)
                {
                    climbingD = false;
                }

                // Holding still on a ladder pauses the animator on the current climb pose. Either
                // climb key, a shot, or leaving the ladder turns it back on.
                if (Input.GetKey(KeyCode.DownArrow) == false && Input.GetKey(KeyCode.UpArrow) == false && climbingN == true && shooting == false)
                {

                    Megaman.enabled = false;

                }


                
                // Walking needs no ladder lock, no hit, and canMove. Only exactly one of Left or
                // Right moves the player; both or neither clear the Left/Right parameter.
                if (directionRestricter == false && hit == false && player == 1 && canMove == true)
                {
                    if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
                    {
                        if (Input.GetKey(KeyCode.LeftArrow) == false || Input.GetKey(KeyCode.RightArrow) == false)
                        {

                            Megaman.SetBool("Left/Right", true);
                            if (Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow))
                            {               
                                direction = true;
                                // rwalled blocks moving right, and lwalled blocks moving left.
                                if (!rwalled)
                                {
                                    transform.Translate(speed * Time.deltaTime * Vector2.right);
                                }
                            }
                            if (Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow))
                            {
                                direction = false;
                                if (!lwalled) { 
                                    // Same local Vector2.right as the right-hand case, because
                                    // facing left turns the local right axis to point left.
                                    transform.Translate(speed * Time.deltaTime * Vector2.right);
                                }
                            }

                        }
                        else
                        {
                            Megaman.SetBool("Left/Right", false);
                        }

                    }
                    else
                    {
                        Megaman.SetBool("Left/Right", false);
                    }

                }
                else
                {
                    Megaman.SetBool("Left/Right", false);
                }

            }
            // Player 2 climbing and walking use W, S, A and D with the same rules as player 1.
            if (player == 2)
            {
                if (Input.GetKey(KeyCode.W) && hit == false && canClimb == true && shooting == false && top == false && Megaman.GetBool("Carry") == false)
                {
                    transform.position = new Vector2(ladderX, transform.position.y);
                    Megaman.SetBool("Climbing", true);
                    if (grounded == false)
                    {
                        climbingN = true;
                        directionRestricter = true;
                    }
                    else {
                        Ground.SetActive(false);
                        Megaman.SetBool("Grounded", false);
                        grounded = false;
                    }
                    if (canClimbDown == false)
                    {
                        transform.Translate(Vector2.up * 0.2f);
                    }
                    transform.Translate(Vector2.up * 0.1f);
                    Megaman.enabled = true;
                }
                if (Input.GetKey(KeyCode.S) && hit == false && canClimb == true && shooting == false && canClimbDown == true && bottom == false && Megaman.GetBool("Carry") == false)
                {
                    transform.position = new Vector2(ladderX, transform.position.y);
                    climbingN = true;
                    directionRestricter = true;
                    climbingD = true;
                    if (grounded == true)
                    {
                        Ground.SetActive(false);
                        Megaman.SetBool("Grounded", false);
                        grounded = false;
                        transform.Translate(Vector2.down * 0.5f);
                    }
                    transform.Translate(Vector2.down * 0.1f);
                    Megaman.enabled = true;
                    Megaman.SetBool("Climbing", true);
                }

                if (Input.GetKey(KeyCode.S) == false && shooting == false && climbingN == false)
                {
                    climbingD = false;
                }
                if (Input.GetKey(KeyCode.S) == false && Input.GetKey(KeyCode.W) == false && climbingN == true && shooting == false)
                {
                    Megaman.enabled = false;
                }
                // Same walking rule as player 1, with A and D.
                if (directionRestricter == false && hit == false && player == 2 && canMove == true)
                {
                    if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
                    {
                        if (Input.GetKey(KeyCode.A) == false || Input.GetKey(KeyCode.D) == false)
                        {

                            Megaman.SetBool("Left/Right", true);
                            if (Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A))
                            {
                                direction = true;
                                if (!rwalled)
                                {
                                    transform.Translate(speed * Time.deltaTime * Vector2.right);
                                }
                            }
                            if (Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
                            {
                                direction = false;
                                if (!lwalled)
                                {
                                    transform.Translate(speed * Time.deltaTime * Vector2.right);
                                }
                            }

                        }
                        else
                        {
                            Megaman.SetBool("Left/Right", false);
                        }

                    }
                    else
                    {
                        Megaman.SetBool("Left/Right", false);
                    }

                }
                else
                {
                    Megaman.SetBool("Left/Right", false);
                }
            }

            // Runs after the fire branch, which sets canMove and canJump true on idle frames, so a
            // Guts Fall keeps them locked for as long as the flag is set.
            if (Megaman.GetBool("Guts Fall") == true) {

                canJump = false;
                canMove = false;
            }
            
            // Undoes the ladder pause whenever the player is off the ladder or shooting.
            if(climbingN == false || shooting == true)
            {
                Megaman.enabled = true;

            }
            // Ground is on whenever canClimbDown is false. Inside a ladder zone, OnTriggerStay2D
            // keeps canClimbDown true, so the earlier switch-off holds there.
            if (canClimbDown == false)
            {
                Ground.SetActive(true);

            }
        }
       

    }
    /// <summary>
    /// Solid contacts: records a liftable block, the magnet stood on, ladder ends, landings and
    /// wall touches. Each tag is checked on its own, and OnCollisionExit2D clears the flags again.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {

        

                // A Block contact counts only while not carrying, so touching another block during
                // a carry does not replace the reference.
                if (coll.gameObject.tag == "Block" && Megaman.GetBool("Carry") == false)
                {

                    Block = coll.gameObject;
                    canCarry = true;
                }


                // Standing on a magnet counts as ground; Update ungrounds the player once this
                // object is gone.
                if (coll.gameObject.tag == "Magnet")
                {
                    MagnetB = coll.gameObject;
                    grounded = true;
                    Megaman.SetBool("Grounded", true);
                }

                
                // Reaching the bottom ends the climb and turns Ground back on; canClimbDown goes
                // false, so down input stops working.
                if (coll.gameObject.tag == "LadderBottom")
                {
                    bottom = true;
                    canClimbDown = false;
                    Ground.SetActive(true);
                    climbingN = false;
                    climbingD = false;
                    Megaman.SetBool("Climbing", false);

                }

                // Reaching the top ends the climb and allows climbing back down.
                if (coll.gameObject.tag == "LadderTop")
                {
                    top = true;
                    Ground.SetActive(true);
                    climbingD = false;
                    climbingN = false;
                    canClimbDown = true;
                    Megaman.SetBool("Climbing", false);

                }
                
                // Only a new contact plays the landing sound; OnCollisionStay2D keeps grounded set
                // without it.
                if (coll.gameObject.tag == "Ground")
                {
                MegamanFall.Play();
                grounded = true;
                    Megaman.SetBool("Grounded", true);

                }
                if (coll.gameObject.tag == "DWall")
                {
                    dwalled = true;
                }
                if (coll.gameObject.tag == "RWall")
                {
                    rwalled = true;
                }
                if (coll.gameObject.tag == "LWall")
                {
                    lwalled = true;
                }
            
    }
    /// <summary>
    /// Sets the grounded and wall flags again on every physics step of a contact, which restores
    /// them after Update code, such as the Elec branch, clears them during the contact.
    /// </summary>
    private void OnCollisionStay2D(Collision2D coll2)
    {
        if (coll2.gameObject.tag == "Magnet")
        {
            MagnetB = coll2.gameObject;
            grounded = true;
            Megaman.SetBool("Grounded", true);
        }
        if (coll2.gameObject.tag == "Ground")
        {
            Megaman.SetBool("Grounded", true);
            grounded = true;
        }
        if (coll2.gameObject.tag == "DWall")
        {
            dwalled = true;
        }
        if (coll2.gameObject.tag == "RWall")
        {
            rwalled = true;
        }
        if (coll2.gameObject.tag == "LWall")
        {
            lwalled = true;
        }
    }
    /// <summary>
    /// Clears each flag set on contact when the contact ends. Leaving a Block only drops canCarry;
    /// the Block reference is kept.
    /// </summary>
    private void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Magnet")
        {
            grounded = false;
            Megaman.SetBool("Grounded", false);
        }
        // Leaving the top collider ends the permission to descend and the top lock.
        if (coll.gameObject.tag == "LadderTop")
        {
            canClimbDown = false;
            top = false;
        }
        if (coll.gameObject.tag == "LadderBottom")
        {
            bottom = false;
        }
        if (coll.gameObject.tag == "Ground")
        {
            Megaman.SetBool("Grounded", false);
            grounded = false;
        }
        if (coll.gameObject.tag == "DWall")
        {
            dwalled = false;
        }
        if (coll.gameObject.tag == "RWall")
        {
            rwalled = false;
        }
        if (coll.gameObject.tag == "LWall")
        {
            lwalled = false;
        }
        if (coll.gameObject.tag == "Block")
        {
            canCarry = false;
        }

    }

    /// <summary>
    /// Damage and other trigger zones. Player 1 is hurt by tags ending in 2 and player 2 by tags
    /// ending in 1, only while not immune. Each hit subtracts an amount chosen by the victim's
    /// current weapon and starts Hit, whose immunity blocks further damage.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Damage by tag: a base amount, one weapon that takes more, and weapon 5 that takes less.
        // Buster 2 (3 on weapon 2, 1 on 5), Cut 5 (8 on 8, 2 on 5), Guts 4 (10 on 2, 2 on 5), Ice
        // 3 (6 on 7, 1 on 5), Bomb 7 (10 on 3, 3 on 5), Fire 2 (5 on 6, 1 on 5), Elec 2 (4 on 4, 1
        // on 5).
        if (player == 1 && !immune) {
            
                if (coll.gameObject.tag == "Buster2")
                {
                if (weaponChoice1 == 2)
                {
                    // Health is not clamped: with 2 health on weapon 2, this hit leaves -1, and
                    // Update treats anything below 1 as death on its next run.
                    health1 = health1 - 3;
                }
                else
                {
                    if (weaponChoice1 != 5)
                    {
                        health1 = health1 - 2;
                    }
                    else
                    {
                        health1 = health1 - 1;
                    }
                }
                    StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Cut2")
                {
                if (weaponChoice1 == 8)
                {
                    health1 = health1 - 8;
                }
                else
                {
                if (weaponChoice1 != 5)
                {
                health1 = health1 - 5;
                }
                else
                {
                    health1 = health1 - 2;
                }
                }
                StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Guts2")
                {
                if (weaponChoice1 == 2)
                {
                    health1 = health1 - 10;
                }
                else
                {
                    if (weaponChoice1 != 5)
                    {
                        health1 = health1 - 4;
                    }
                    else
                    {
                        health1 = health1 - 2;
                    }
                }
                    StartCoroutine("Hit");
                    // Guts also starts a Guts Fall. Hit reads the flag only later, so setting it
                    // after StartCoroutine still takes effect.
                    Megaman.SetBool("Guts Fall", true);
                }
                if (coll.gameObject.tag == "Ice2")
                {
                if (weaponChoice1 == 7)
                {
                    health1 = health1 - 6;
                }
                else
                {
                if (weaponChoice1 != 5)
                {
                health1 = health1 - 3;
                }
                else
                {
                    health1 = health1 - 1;
                }
                }
                StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Bomb2")
                {
                // Bomb has the highest base damage: 7, or 10 on weapon 3. From full health 28,
                // three Bomb hits on weapon 3 leave -2.
                if (weaponChoice1 == 3)
                {
                    health1 = health1 - 10;
                }
                else
                {
                if (weaponChoice1 != 5)
                {
                health1 = health1 - 7;
                }
                else
                {
                    health1 = health1 - 3;
                }
                }
                StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Fire2")
                {
                if (weaponChoice1 == 6)
                {
                    health1 = health1 - 5;
                }
                else
                {
                if (weaponChoice1 != 5)
                {
                health1 = health1 - 2;
                }
                else
                {
                    health1 = health1 - 1;
                }
                }
                StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Elec2")
                {
                if (weaponChoice1 == 4)
                {
                    health1 = health1 - 4;
                }
                else
                {
                if (weaponChoice1 != 5)
                {
                health1 = health1 - 2;
                }
                else
                {
                    health1 = health1 - 1;
                }
                }
                StartCoroutine("Hit");
                }

            

        }
        // Mirror of player 1's checks against the tags ending in 1, using weaponChoice2 and
        // health2.
        if (player == 2 && !immune)
        {
            
                if (coll.gameObject.tag == "Buster1")
                {
                if (weaponChoice2 == 2)
                {
                    health2 = health2 - 3;
                }
                else
                {
                    if (weaponChoice2 != 5)
                    {
                        health2 = health2 - 2;
                    }
                    else
                    {
                        health2 = health2 - 1;
                    }
                }
                    StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Cut1")
                {
                if (weaponChoice2 == 8)
                {
                    health2 = health2 - 8;
                }
                else
                {
                if (weaponChoice2 != 5)
                {
                health2 = health2 - 5;
                }
                else
                {
                    health2 = health2 - 2;
                }
                }
                StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Guts1")
                {
                if (weaponChoice2 == 2)
                {
                    health2 = health2 - 10;
                }
                else
                {
                    if (weaponChoice2 != 5)
                    {
                        health2 = health2 - 4;
                    }
                    else
                    {
                        health2 = health2 - 2;
                    }
                }
                    StartCoroutine("Hit");
                    // As for player 1, Guts starts a Guts Fall that Hit picks up on its ninth
                    // blink cycle.
                    Megaman.SetBool("Guts Fall", true);
                }
                if (coll.gameObject.tag == "Ice1")
                {
                if (weaponChoice2 == 7)
                {
                    health2 = health2 - 6;
                }
                else
                {
                if (weaponChoice2 != 5)
                {
                health2 = health2 - 3;
                }
                else
                {
                    health2 = health2 - 1;
                }
                }
                StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Bomb1")
                {
                if (weaponChoice2 == 3)
                {
                    health2 = health2 - 10;
                }
                else
                {
                if (weaponChoice2 != 5)
                {
                health2 = health2 - 7;
                }
                else
                {
                    health2 = health2 - 3;
                }
                }
                StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Fire1")
                {
                if (weaponChoice2 == 6)
                {
                    health2 = health2 - 5;
                }
                else
                {
                if (weaponChoice2 != 5)
                {
                health2 = health2 - 2;
                }
                else
                {
                    health2 = health2 - 1;
                }
                }
                StartCoroutine("Hit");
                }
                if (coll.gameObject.tag == "Elec1")
                {
                if (weaponChoice2 == 4)
                {
                    health2 = health2 - 4;
                }
                else
                {
                if (weaponChoice2 != 5)
                {
                health2 = health2 - 2;
                }
                else
                {
                    health2 = health2 - 1;
                }
                }
                StartCoroutine("Hit");
                }

            

        }


        // A Ground trigger also grounds the player, alongside the collision callbacks.
        if (coll.gameObject.tag == "Ground")
        {
            grounded = true;
            Megaman.SetBool("Grounded", true);
        }

        // Any reachable breakable block sets canCarry and Block, whatever the weapon; Update drops
        // canCarry again next frame unless weapon 3 or 8 is selected.
        if (Megaman.GetBool("Carry") == false && climbingN == false && coll.gameObject.tag == "BreakableBlock")
        {


            canCarry = true;
            Block = coll.gameObject;
            // The flash shows only for weapon 3. The player is matched by this object's tag, not
            // by player: tag Megaman1 reads weaponChoice1, and tag Megaman2 reads weaponChoice2.
            if (weaponChoice1 == 3 && tag == "Megaman1" || weaponChoice2 == 3 && tag == "Megaman2")
            {
                coll.gameObject.GetComponent<Animator>().SetBool("Flash", true);
            }
        }
        // Same handling as a LadderTop collision.
        if (coll.gameObject.tag == "LadderTop")
        {
            top = true;
            Ground.SetActive(true);
            climbingD = false;
            climbingN = false;
            canClimbDown = true;
            Megaman.SetBool("Climbing", false);
        }
        
        // Entering a ladder zone allows climbing and stores the ladder's x. Descending is allowed
        // at once only if the player arrives airborne; a standing player gets it from
        // OnTriggerStay2D on the next physics step.
        if (coll.gameObject.tag == "Ladder")
        {
            canClimb = true;
            if (grounded == false)
            {
                canClimbDown = true;
            }
            ladderX = coll.gameObject.transform.position.x;
        }
        
    }
    /// <summary>
    /// While inside a zone, keeps the ladder permissions set and, for weapon 3, refreshes the lift
    /// target on each physics step.
    /// </summary>
    private void OnTriggerStay2D(Collider2D coll)
    {
       
        if (coll.gameObject.tag == "Ladder")
        {
            canClimb = true;
            canClimbDown = true;
            // Ground is off between the ladder ends and on at either end.
            if (top == false && bottom == false)
            {
                Ground.SetActive(false);

            }
            else
            {
                Ground.SetActive(true);
            }
        }

        // Unlike the entry check, this takes the block only when weapon 3 is selected, matched
        // through this object's tag.
        if (Megaman.GetBool("Carry") == false && climbingN == false && coll.gameObject.tag == "BreakableBlock")
        {
            if (weaponChoice1 == 3 && tag == "Megaman1" || weaponChoice2 == 3 && tag == "Megaman2")
            {
                canCarry = true;
                Block = coll.gameObject;
                coll.gameObject.GetComponent<Animator>().SetBool("Flash", true);

            }

        }

    }
    /// <summary>
    /// Undoes the trigger states when the player leaves a zone.
    /// </summary>
    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Ground")
        {
            Megaman.SetBool("Grounded", false);
            grounded = false;
        }
        if (coll.gameObject.tag == "BreakableBlock")
        {
            canCarry = false;
            coll.gameObject.GetComponent<Animator>().SetBool("Flash", false);
        }
        // Leaving the top zone switches Ground off, but Update's last check turns it back on while
        // canClimbDown stays false.
        if (coll.gameObject.tag == "LadderTop")
        {
            canClimbDown = false;
            top = false;
            Ground.SetActive(false);
        }
          

            // Leaving the ladder zone resets every climb flag, ends the climb animation and turns
            // Ground on, so gravity applies from the next frame.
            if (coll.gameObject.tag == "Ladder")
            {

                canClimb = false;
                canClimbDown = false;
                climbingD = false;
                climbingN = false;
                Megaman.SetBool("Climbing", false);
                Ground.SetActive(true);
            }
        
    }


}
