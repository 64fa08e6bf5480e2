/*
 * Drives a first-person player on a Rigidbody and CapsuleCollider: it reads movement keys or axes,
 * handles standing, crouching, proning, sprinting with stamina, jumping, climbing and swimming,
 * and applies it all as per-step velocity changes plus custom gravity. Update handles only the
 * crouch key, and FixedUpdate does the rest: input smoothing, ground and slope probes, stance and
 * capsule resizing, footstep and landing sounds, network animation strings and foot-type RPCs,
 * then movement forces and a final horizontal speed cap. Speed, jump, gravity, grounded and
 * climbing values each have a private copy scaled by 6420, written only by the Set* methods.
 * AntiCheatRigid checks each pair every physics step. Both update loops do nothing for two seconds
 * after Awake.
 */
using System;
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour
{
    /// <summary>
    /// Target of "Crouch" and "Stand" messages and of the sprinting flag; it is deactivated while
    /// prone and reactivated on standing.
    /// </summary>
    public CharacterControl characterControl;
    private float climbSpeedAmt = 4f;
    public string stepsTag = string.Empty;
    private string oldStepsTag = string.Empty;
    /// <summary>
    /// Public values from here to gravityProtected are read every step, but each has a scaled
    /// private copy. Change them only through the matching Set* method, or AntiCheatRigid finds a
    /// mismatch on the next physics step.
    /// </summary>
    public int walkSpeedProtected = 3;
    public int sprintSpeedProtected = 6;
    public int jumpSpeedProtected = 2;
    public float climbSpeedProtected = 3;
    public int gravityProtected = 15;
    /// <summary>
    /// Private copies equal to the public value times 6420, kept in step by the Set* methods. Awake
    /// sets walk, run, jump and gravity this way before the first check.
    /// </summary>
    private int walkSpeedProtected2 = 3;
    private int sprintSpeedProtected2 = 6;
    private int jumpSpeedProtected2 = 2;
    private int gravityProtected2 = 15;
    /// <summary>
    /// Fraction of forward speed kept while backing up; speedAmtY eases toward it at 1 per second.
    /// </summary>
    public float backwardSpeedPercentage = 0.6f;
    private float crouchSpeedPercentage = 0.7f;
    private float crouchSpeedAmt = 1f;
    private float pronedSpeedPercentage = 0.3f;
    private float pronedSpeedAmt = 1f;
    public float strafeSpeedPercentage = 0.8f;
    /// <summary>
    /// Running multipliers in the 0..1 range. Each eases toward 1 or toward its backward or strafe
    /// percentage, so direction changes do not alter speed abruptly.
    /// </summary>
    private float speedAmtY = 1f;
    private float speedAmtX = 1f;
    /// <summary>
    /// Time stamped in Awake. Update and FixedUpdate return early until two seconds after it.
    /// </summary>
    private float sleepStartTimer;
    /// <summary>
    /// Reach of the downward capsule casts used while swimming. Start derives it from
    /// playerHeightMod.
    /// </summary>
    private float capsuleCastHeight = 0.75f;
    private float rayCastHeight = 2.6f;
    private float standingCapsuleheight = 2f;
    public float crouchHeightPercentage = 0.5f;
    private float crouchingCapsuleHeight = 1.25f;
    private float crouchingHeightChange = 5f;
    public float pronedHeightPercentage = 0.25f;
    private float pronedCapsuleHeight = 0.65f;
    private float pronedHeightChange = 5f;
    private float standingHeightChange = 2.25f;
    public float zoomSpeedPercentage = 0.6f;
    private float zoomSpeedAmt = 1f;
    /// <summary>
    /// Set while touching a layer-21 collider. It cuts move speed to 5% and cancels sprint.
    /// </summary>
    private bool FreezePlayer = false;
    public sprintType sprintMode = sprintType.both;

    /// <summary>
    /// Window in seconds that separates a sprint tap from a hold. FixedUpdate sets it from
    /// sprintMode on every grounded step.
    /// </summary>
    private float sprintDelay = 0.4f;

    public bool limitedSprint = true;
    public bool sprintRegenWait = true;
    public float sprintRegenTime = 3;
    /// <summary>
    /// Stamina cap and starting value. staminaForSprintAmt drains by 1 per second while sprinting
    /// and refills at 1.3 per second.
    /// </summary>
    public float staminaForSprint = 5f;

    public bool catchBreathSound = true;

    public bool lowerGunForClimb = true;
    public bool lowerGunForSwim = true;
    public bool lowerGunForHold = true;

    public float swimSpeed = 3f;
    public float holdBreathDuration = 15f;
    public int drownDamage = 7;

    [HideInInspector]
    public float standingCamHeight = 0.9f;
    [HideInInspector]
    public float crouchingCamHeight = 0.45f;
    public float pronedCamHeight = 0.2f;
    /// <summary>
    /// Largest change per physics step to each horizontal velocity axis when steering toward the
    /// target velocity.
    /// </summary>
    private int maxVelocityChange = 5;
    private Vector3 moveDirection = Vector3.zero;
    public int slopeLimit = 40;
    [HideInInspector] public Vector3 velocity = Vector3.zero;
    [HideInInspector] public bool canWaterJump = true;

    /// <summary>
    /// Drop in metres, measured from where the player left the ground, that must be exceeded before
    /// landing deals damage.
    /// </summary>
    public float fallingDamageThreshold = 5.5f;

    public Transform weaponsCalibrate;
    public Transform weaponsCalibrateProne;
    /// <summary>
    /// Breathing loop whose pitch and volume FixedUpdate sets from the remaining stamina.
    /// </summary>
    public AudioSource vozduh;
    private float footTimer = 0f;
    private float rainTimer = 0f;

    public ParticleSystem snow1;
    public ParticleSystem snow2;

    /// <summary>
    /// Raw inputs are -1, 0 or 1 with keys, or the axis value. The smoothed copies lerp toward them
    /// with keys, or equal the axis directly with axis input. Movement uses the smoothed values,
    /// and sprint and stance logic use the raw ones.
    /// </summary>
    public float inputXSmoothed;
    public float inputYSmoothed;
    public float inputX;
    public float inputY;

    private float InputYLerpSpeed;
    private float InputXLerpSpeed;

    public bool isGUNNER=false;
    /// <summary>
    /// Used as a flag: 1 when the last downward probe hit something, or while climbing or swimming,
    /// and 0 otherwise. It is written through SetGrounded.
    /// </summary>
    public int groundedProtected = 0;
    public int climbingProtected = 0;
    private int groundedProtected2 = 0;
    private int climbingProtected2 = 0;
    private float limitStrafeSpeed;
    public float playerHeightMod = 0f;
    public float speed = 0;
    public float verticalSpeedAmt = 14f;
    /// <summary>
    /// Seconds after landing before another jump is accepted and before jumpBtn re-arms.
    /// </summary>
    public float antiBunnyHopFactor = .35f;
    private bool jumpfxstate = true;
    public bool zoomSpeed = false;
    private bool breathFxState = false;
    [HideInInspector]
    public bool jumpBtn = true;
    [HideInInspector]
    public bool canRun = true;
    /// <summary>
    /// Time of the last sprint key press. The -2 start keeps the first press inside any tap window.
    /// </summary>
    private float sprintStart = -2f;
    public float staminaForSprintAmt;
    private bool staminaDepleted = false;
    [HideInInspector]
    public bool holdingObject = false;
    [HideInInspector]
    public bool hideWeapon = false;
    private bool rayTooSteep = false;
    private bool capsuleTooSteep = false;
    [HideInInspector]
    public CapsuleCollider capsule;
    private Vector3 sweepPos;
    private Vector3 sweepHeight;
    private bool parentState = false;
    [HideInInspector]
    public bool inWater = false;
    [HideInInspector]
    public bool holdingBreath = false;
    [HideInInspector]
    public bool belowWater = false;
    [HideInInspector]
    public bool swimming = false;
    private float swimmingVerticalSpeed;
    [HideInInspector]
    public float swimStartTime = 0f;
    [HideInInspector]
    public float diveStartTime;
    [HideInInspector]
    public bool drowning = false;
    private float drownStartTime;
    private GameObject ambientSound;
    [HideInInspector]
    public float airTime;
    private bool airTimeState = false;
    /// <summary>
    /// Height recorded on the first airborne step. Landing compares the new height with it for the
    /// landing effect and fall damage.
    /// </summary>
    private float fallStartLevel;
    [HideInInspector]
    public float fallingDistance;
    private bool falling;
    [HideInInspector]
    public bool noClimbingSfx = false;
    [HideInInspector]
    public bool jumping = false;
    private float jumpTimer;
    private float jumpFlyTimer;
    [HideInInspector]
    public float landStartTime;
    [HideInInspector]
    public bool sprintActive;
    private bool sprintBtnState = false;
    private float sprintStartTime;
    private float sprintEnd = 0f;
    private bool sprintEndState = false;
    private bool sprintStartState = false;
    [HideInInspector]
    public bool cancelSprint = false;
    private bool sprintStopState = true;
    [HideInInspector]
    public float sprintStopTime;
    [HideInInspector]
    public bool crouched = false;
    public bool proned = false;
    [HideInInspector]
    public bool crouchState = false;
    [HideInInspector]
    public AudioClip landfx;
    [HideInInspector]
    public GameObject mainObj;
    [HideInInspector]
    public GameObject weaponObj;
    public GameObject CameraObj;
    [HideInInspector]
    public float midPos = 0.9f;
    [HideInInspector]
    public Transform myTransform;
    private Transform mainCamTransform;
    /// <summary>
    /// Layers ignored by every cast and overlap check. Start builds the mask as the inverse of the
    /// listed layers.
    /// </summary>
    private LayerMask clipMask;


    /// <summary>
    /// hold means sprint lasts while the key is held. toggle means each press flips sprint. both
    /// treats a tap as a toggle and a longer hold as hold. FixedUpdate applies this through
    /// sprintDelay.
    /// </summary>
    public enum sprintType
    {
        hold = 0,
        toggle = 1,
        both = 2
    }

    /// <summary>
    /// Network animation component on Network.PLAYER. FixedUpdate fetches it lazily, since the
    /// networked player may not exist yet.
    /// </summary>
    private Heroserialize HeroSerialize;

    /// <summary>
    /// Each Set* method writes the public value and its ×6420 copy together. Integer division gets
    /// the value back, for example 3 × 6420 = 19260 and 19260 / 6420 = 3, which is the equality
    /// AntiCheatRigid tests.
    /// </summary>
    public void SetGrounded(int ground)
    {
        this.groundedProtected = ground;
        this.groundedProtected2 = ground * 6420;
    }
    public void SetRunSpeed(int speed)
    {
        this.sprintSpeedProtected = speed;
        this.sprintSpeedProtected2 = speed * 6420;
    }
    public void SetWalkSpeed(int speed)
    {
        this.walkSpeedProtected = speed;
        this.walkSpeedProtected2 = speed * 6420;
    }
    public void SetJumpSpeed(int speed)
    {
        this.jumpSpeedProtected = speed;
        this.jumpSpeedProtected2 = speed * 6420;
    }
    public void SetGravity(int speed)
    {
        this.gravityProtected = speed;
        this.gravityProtected2 = speed * 6420;
    }
    public void SetClimbing(int speed)
    {
        this.climbingProtected = speed;
        this.climbingProtected2 = speed * 6420;
    }
       
    /// <summary>
    /// Starts the two-second idle period and sets initial stats through the setters so each copy
    /// matches. Climbing keeps 0 in both fields, which also passes the check.
    /// </summary>
    void Awake()
    {
        sleepStartTimer = Time.time;
        // The ambient object may be absent. The footstep code checks for null before changing its
        // volume.
        ambientSound = GameObject.Find("AMBIENT_SOUND");
        SetGrounded(1);
        SetRunSpeed(6);
        SetWalkSpeed(3);
        SetJumpSpeed(4);
        SetGravity(15);

    }

    void Start()
    {
        // Each listed layer name becomes one bit. Inverting the mask in the next line makes every
        // cast hit all layers except these, so the player, weapons, pickups and water never count
        // as ground or obstacles.
        clipMask = (1 << LayerMask.NameToLayer("Player")) | (1 << LayerMask.NameToLayer("Ignore Raycast")) | (1 << LayerMask.NameToLayer("NoCollisionPlayer")) | (1 << LayerMask.NameToLayer("Ragdolls/Pickups")) | (1 << LayerMask.NameToLayer("Objects")) | (1 << LayerMask.NameToLayer("Arm")) | (1 << LayerMask.NameToLayer("Arm2")) | (1 << LayerMask.NameToLayer("WeaponPickups")) | (1 << LayerMask.NameToLayer("Interactive Objs")) | (1 << LayerMask.NameToLayer("Hide Objs")) | (1 << LayerMask.NameToLayer("NoPhysics")) | (1 << LayerMask.NameToLayer("Water")) | (1 << LayerMask.NameToLayer("Gun"));
        clipMask = ~clipMask;

        // Keeps physics from tipping the capsule over. Yaw is instead copied from the camera each
        // step.
        GetComponent<Rigidbody>().freezeRotation = true;
        GetComponent<Rigidbody>().useGravity = true;
        capsule = GetComponent<CapsuleCollider>();
        myTransform = transform;
        mainCamTransform = BaseLogic._mainCamera.transform;
        Mathf.Clamp01(backwardSpeedPercentage);
        Mathf.Clamp01(crouchSpeedPercentage);
        Mathf.Clamp01(pronedSpeedPercentage);
        Mathf.Clamp01(strafeSpeedPercentage);
        Mathf.Clamp01(zoomSpeedPercentage);

        // Stamina starts full.
        staminaForSprintAmt = staminaForSprint;

        //Standing height
        capsule.height = 2f;
        // Radius stays fixed and only the height changes with stance. The capsule starts at 2 +
        // playerHeightMod, and after half a second of level time the standing branch grows it to
        // standingCapsuleheight.
        capsule.radius = 0.5f;
        capsule.height = capsule.height + playerHeightMod;
        // With playerHeightMod 0 the standing capsule is 2.2, and the standing camera is 0.42 ×
        // 2.2 = 0.924.
        standingCapsuleheight = 2.2f + playerHeightMod;
        standingCamHeight = 0.42f * standingCapsuleheight;
        standingHeightChange = 1.5f + playerHeightMod;

        //Crouching height
        crouchingCapsuleHeight = crouchHeightPercentage * 1.2f * standingCapsuleheight;
        // With the default 0.5 percentage, the crouching capsule is 0.5 × 1.2 × 2.2 = 1.32 and the
        // crouching camera is 0.462. The resize rate is 1.5 + playerHeightMod per second.
        crouchingCamHeight = crouchHeightPercentage * standingCamHeight;
        crouchingHeightChange = 1.5f + playerHeightMod;

        //Proning height
        pronedCapsuleHeight = pronedHeightPercentage * 0.6f * standingCapsuleheight;
        // With the default 0.25, the prone capsule is 0.25 × 0.6 × 2.2 = 0.33 and the prone camera
        // is 0.231.
        pronedCamHeight = pronedHeightPercentage * standingCamHeight;
        pronedHeightChange = 1.5f + playerHeightMod;

        //Slope limit safe zone.
        if (playerHeightMod > 2)
            capsuleCastHeight = 0.25f + (playerHeightMod / 2);
        else
            capsuleCastHeight = 0.75f + (playerHeightMod / 2);
        // Taller players get longer downward probes. capsuleCastHeight is 0.75 at playerHeightMod
        // 0, and 0.25 + mod/2 once the mod exceeds 2.
        rayCastHeight = 2.6f + playerHeightMod;
    }

    /// <summary>
    /// Runs first on every physics step after the idle period. For each protected pair whose public
    /// value no longer equals its copy divided by 6420, it reports a distinct code to
    /// BaseLogic.SetBan, leaves the Photon room if in one, and zeroes that stat through its setter
    /// so the pair matches again.
    /// </summary>
    void AntiCheatRigid()
    {
        if (this.walkSpeedProtected != this.walkSpeedProtected2 / 6420)
        {            
            BaseLogic.SetBan(9501);
            if (PhotonNetwork.room != null)
                PhotonNetwork.LeaveRoom();
            // Zeroing through the setter restores the invariant, so each mismatch is reported
            // once, not on every step.
            this.SetWalkSpeed(0);
        }
        if (this.groundedProtected != this.groundedProtected2 / 6420)
        {            
            BaseLogic.SetBan(9502);
            if (PhotonNetwork.room != null)
                PhotonNetwork.LeaveRoom();
            this.SetGrounded(0);
        }
        if (this.jumpSpeedProtected != this.jumpSpeedProtected2 / 6420)
        {            
            BaseLogic.SetBan(9503);
            if (PhotonNetwork.room != null)
                PhotonNetwork.LeaveRoom();
            this.SetJumpSpeed(0);
        }
        if (this.climbingProtected != this.climbingProtected2 / 6420)
        {            
            BaseLogic.SetBan(9504);
            if (PhotonNetwork.room != null)
                PhotonNetwork.LeaveRoom();
            this.SetClimbing(0);
        }
        if (this.gravityProtected != this.gravityProtected2 / 6420)
        {            
            BaseLogic.SetBan(9505);
            if (PhotonNetwork.room != null)
                PhotonNetwork.LeaveRoom();
            this.SetGravity(0);
        }
        if (this.sprintSpeedProtected != this.sprintSpeedProtected2 / 6420)
        {            
            BaseLogic.SetBan(9506);
            if (PhotonNetwork.room != null)
                PhotonNetwork.LeaveRoom();
            this.SetRunSpeed(0);
        }
    }

    /// <summary>
    /// Handles only the crouch key, once per frame. Each press moves the stance standing → crouched
    /// → prone → standing. Sprinting or climbing forces standing again on frames without a press.
    /// </summary>
    void Update()
    {
        // Gunner mode and the initial idle period skip all stance input.
        if (isGUNNER || Time.time < sleepStartTimer + 2f)
            return;

        FPSPlayer FPSScript = GetComponent<FPSPlayer>();

        Vector3 PlayerBottom = myTransform.position;
        Vector3 PlayerTop = PlayerBottom + Vector3.up * capsule.height / 2;

        // GetKeyDown is true only on the frame the key goes down, and crouchState is cleared on
        // every other frame, so one press advances the stance once. While climbing, the press is
        // ignored and the else branch runs.
        if (Input.GetKeyDown(FPSScript.crouch) && climbingProtected == 0)
        {
            if (!crouchState)
            {
                // From standing: crouch, stop sprint, and tell characterControl to crouch.
                if (!crouched && !proned)
                {
                    AudioSource.PlayClipAtPoint(FPSScript.goCrouch, transform.position, 0.1f);
                    crouched = true;
                    this.sprintActive = false;
                    characterControl.SendMessage("Crouch");
                    characterControl.sprinting = false;
                }
                else if (crouched)
                {
                    // From crouched to prone: limit the camera through "SetMinMaxY" with 25 and
                    // hide characterControl after sending "Stand".
                    AudioSource.PlayClipAtPoint(FPSScript.goProne, transform.position, 0.1f);
                    CameraObj.SendMessage("SetMinMaxY", 25);
                    proned = true;
                    crouched = false;
                    characterControl.SendMessage("Stand");
                    characterControl.gameObject.SetActive(false);
                }
                else
                {
                    // From prone back to standing: restore the 75 limit and show characterControl
                    // again.
                    CameraObj.SendMessage("SetMinMaxY", 75);
                    proned = false;
                    characterControl.gameObject.SetActive(true);
                    characterControl.SendMessage("Stand");
                }
                crouchState = true;
            }
        }
        else
        {
            crouchState = false;
            // Sprinting or climbing always ends crouch and prone, even mid-transition. The same
            // reset also runs on the FixedUpdate stand-up path.
            if (sprintActive || climbingProtected == 1)
            {
                CameraObj.SendMessage("SetMinMaxY", 75);
                proned = false;
                crouched = false;
                characterControl.gameObject.SetActive(true);
                characterControl.SendMessage("Stand");
            }
        }
    }

    /// <summary>
    /// Main per-physics-step routine. After the idle period and the AntiCheatRigid check, it reads
    /// input, resolves the stance, sprint, jump, climb and swim state, probes the ground, and then
    /// applies movement and gravity forces. The final horizontal cap runs even while Time.timeScale
    /// is 0.
    /// </summary>
    void FixedUpdate()
    {
        if (Time.time < sleepStartTimer + 2f)
            return;

        AntiCheatRigid();
        // Gunner mode only copies the camera's yaw onto the body and skips all movement.
        if (isGUNNER)
        {
            Vector3 gunLocal = new Vector3(0, CameraObj.transform.localEulerAngles.y, 0);
            myTransform.localEulerAngles = gunLocal;

            Vector3 gun = new Vector3(0, CameraObj.transform.eulerAngles.y, 0);
            myTransform.eulerAngles = gun;
            return;
        }

        // Caches the network animation component the first time Network.PLAYER exists. Until then,
        // animation strings and some network calls are skipped.
        if (!HeroSerialize)
            if (Network.PLAYER)
                HeroSerialize = Network.PLAYER.GetComponent<Heroserialize>();

        RaycastHit hit;
        SmoothMouseLook Mouser = CameraObj.GetComponent<SmoothMouseLook>();
        FPSPlayer FPSScript = GetComponent<FPSPlayer>();
        Ironsights IronsightsScript = GetComponent<Ironsights>();
        Footsteps FootstepScript = GetComponent<Footsteps>();
        PlayerWeapons PlayerWeaponsScript = weaponObj.GetComponent<PlayerWeapons>();
        int pw = PlayerWeaponsScript.currentWeaponReal;
        WeaponBehavior BottomScript = PlayerWeaponsScript.weaponOrder[pw].GetComponent<WeaponBehavior>();

        // While paused with timeScale 0, input and forces are skipped, but the speed cap at the
        // end still runs.
        if (Time.timeScale > 0f)
        {
            Vector3 PlayerBottom = myTransform.position;
            Vector3 PlayerTop = PlayerBottom + (Vector3.up * capsule.height / 2);

            // Forward obstacle sweep. Grounded, it spans 0.1 to 0.75 above the feet so small steps
            // are ignored. Airborne, it runs from 0.2 below the feet to 1.2 capsule heights up, so
            // ledges at body height also block forward input.
            if (groundedProtected == 1)
            {
                sweepPos = myTransform.position + Vector3.up * (0.1f + (playerHeightMod * 0.05f));
                sweepHeight = myTransform.position + Vector3.up * (0.75f + (playerHeightMod * 0.375f));
            }
            else
            {
                sweepPos = myTransform.position - Vector3.up * (0.2f + (playerHeightMod * 0.1f));
                sweepHeight = myTransform.position + Vector3.up * ((capsule.height * 1.2f) + (playerHeightMod * 0.6f));
            }

            // Snapshot of the Rigidbody velocity. It keeps horizontal speed when jumping, swimming
            // or climbing, and steering subtracts it from the target.
            velocity = GetComponent<Rigidbody>().velocity;

            // A dead player gets no new input. The last inputs stay in place and the stance code
            // shrinks the capsule to crouch height.
            if (FPSPlayer.hitPointsReal > 0)
            {
                if (Input.GetAxis("Vertical") != 0)
                {
                    // Forward input counts only if a thin capsule swept 0.4 ahead hits nothing. A
                    // hit on an object without a Rigidbody while grounded zeroes inputY with lerp
                    // speed 128, so the smoothed value snaps to zero, while pushable objects do
                    // not stop the player.
                    if (!Physics.CapsuleCast(sweepPos, sweepHeight, capsule.radius * 0.5f, myTransform.forward, out hit, 0.4f + (playerHeightMod * 0.2f), clipMask))
                    {
                        if (!FPSScript.useAxisInput)
                        {
                            // With keys, inputY becomes 1 only here, after the clear-path check.
                            // Swimming halves the smoothing speed.
                            if (Input.GetKey(FPSScript.moveForward))
                                inputY = 1;

                            if (!swimming)
                                InputYLerpSpeed = 6f;
                            else
                                InputYLerpSpeed = 3f;
                        }
                        else
                        {
                            inputYSmoothed = Input.GetAxis("Vertical");
                            inputY = inputYSmoothed;
                        }
                    }
                    else
                    {
                        if (!hit.rigidbody)
                        {
                            if (groundedProtected == 1)
                            {
                                inputY = 0f;
                                InputYLerpSpeed = 128f;

                                if (FPSScript.useAxisInput)
                                    inputYSmoothed = 0f;
                            }
                        }
                    }
                }

                // Key mode sets lerp speeds and raw values. Opposite keys held together cancel to
                // 0.
                if (!FPSScript.useAxisInput)
                {
                    if (!swimming)
                        InputXLerpSpeed = 6;
                    else
                        InputXLerpSpeed = 3;

                    if (Input.GetKey(FPSScript.moveBack))
                        inputY = -1;

                    if (!Input.GetKey(FPSScript.moveBack) && !Input.GetKey(FPSScript.moveForward))
                        inputY = 0;

                    if (Input.GetKey(FPSScript.moveBack) && Input.GetKey(FPSScript.moveForward))
                        inputY = 0;

                    if (Input.GetKey(FPSScript.strafeLeft))
                        inputX = -1;

                    if (Input.GetKey(FPSScript.strafeRight))
                        inputX = 1;

                    if (!Input.GetKey(FPSScript.strafeLeft) && !Input.GetKey(FPSScript.strafeRight))
                        inputX = 0;

                    if (Input.GetKey(FPSScript.strafeLeft) && Input.GetKey(FPSScript.strafeRight))
                        inputX = 0;

                    // Exponential smoothing by Time.deltaTime × lerp speed; in FixedUpdate,
                    // deltaTime is the fixed step. At a 0.02 step and speed 6, each step closes
                    // 12% of the remaining gap, so going from 0 toward 1 gives 0.12, then about
                    // 0.23.
                    inputXSmoothed = Mathf.Lerp(inputXSmoothed, inputX, Time.deltaTime * InputXLerpSpeed);
                    inputYSmoothed = Mathf.Lerp(inputYSmoothed, inputY, Time.deltaTime * InputYLerpSpeed);
                }
                else
                {
                    // Axis mode uses the horizontal axis directly with no extra smoothing.
                    inputXSmoothed = Input.GetAxis("Horizontal");
                    inputX = inputXSmoothed;
                }
            }

            // The weapon is hidden while holding breath, climbing or carrying an object, each only
            // when its lowerGunFor option is on, and while moving prone.
            if ((holdingBreath && lowerGunForSwim) || (climbingProtected == 1 && lowerGunForClimb) || (holdingObject && lowerGunForHold) || (proned && (inputY != 0 || inputX != 0)))
            {
                hideWeapon = true;
            }
            else
            {
                hideWeapon = false;
            }

            // Ground branch, using the grounded flag set by the previous step's probe. It covers
            // landing, standing up, sprint, stamina, speed, animation, jump and the stance height
            // changes.
            if (groundedProtected == 1)
            {
                airTimeState = true;
                // First grounded step after falling. It stamps landStartTime, which starts the
                // anti-bunny-hop delay, and resets the fall.
                if (falling)
                {
                    fallingDistance = 0f;
                    landStartTime = Time.time;
                    falling = false;

                    // Drops over 2 metres, when not part of a jump, play the landing clip and
                    // restart the camera's "CameraLand" animation from the beginning.
                    if (fallStartLevel - myTransform.position.y > 2f && !jumping)
                    {

                        if (!inWater)
                            AudioSource.PlayClipAtPoint(landfx, mainCamTransform.position, 0.3f);
                        if (BaseLogic._mainCamera.GetComponent<Animation>().IsPlaying("CameraLand"))
                            BaseLogic._mainCamera.GetComponent<Animation>().Rewind("CameraLand");
                        BaseLogic._mainCamera.GetComponent<Animation>().CrossFade("CameraLand", 0.35f, PlayMode.StopAll);
                    }

                    // Falls beyond fallingDamageThreshold deal damage, except when landing in
                    // water. With the default 5.5, a drop of 8 deals 56.
                    if (myTransform.position.y < fallStartLevel - fallingDamageThreshold)
                        if (!inWater)
                            CalculateFallingDamage(fallStartLevel - myTransform.position.y);
                }

                // Jump or sprint also stands the player up from crouch or prone. It does so only
                // if a capsule from the feet to 0.4 above the current top overlaps nothing, so
                // there is headroom.
                if (Input.GetKeyDown(FPSScript.jump) || Input.GetKeyDown(FPSScript.sprint))
                {
                    if (crouched || proned)
                        if (!Physics.CheckCapsule(PlayerBottom, PlayerTop + Vector3.up * (0.4f + (playerHeightMod / 3)), capsule.radius, clipMask))
                        {
                            if (Network.PLAYER)
                            {
                                Network.PLAYER.GetComponent<Animator>().SetBool("Crouched", false);
                                Network.PLAYER.GetComponent<Animator>().SetBool("Prone", false);
                            }
                            AudioSource.PlayClipAtPoint(FPSScript.goStand, transform.position, 0.2f);
                            CameraObj.SendMessage("SetMinMaxY", 75);
                            crouched = false;
                            proned = false;
                            landStartTime = Time.time;
                            characterControl.gameObject.SetActive(true);
                            characterControl.SendMessage("Stand");
                        }
                }

                // Maps sprintMode to the tap window. Hold uses 0 so every release stops sprint,
                // and toggle uses 999 so releases almost never do.
                switch (sprintMode)
                {
                    case sprintType.both:
                        sprintDelay = 0.4f;
                        break;
                    case sprintType.hold:
                        sprintDelay = 0f;
                        break;
                    case sprintType.toggle:
                        sprintDelay = 999f;
                        break;
                    default:
                        break;
                }

                // Sprint logic needs meaningful forward or backward input and a fully raised
                // camera. Otherwise the else branch stops sprint as soon as the key is up.
                if (Mathf.Abs(inputY) > 0.1f && midPos >= standingCamHeight)
                {
                    if (Input.GetKey(FPSScript.sprint))
                    {
                        // On the press edge, sprintEnd is the last release and is never later than
                        // this press, so the test passes for any window of 0 or more. The press
                        // then flips sprint: on if stamina is above 5, off if it was on.
                        if (!sprintStartState)
                        {
                            sprintStart = Time.time;
                            sprintStartState = true;
                            sprintEndState = false;

                            if (sprintEnd - sprintStart < sprintDelay * Time.timeScale)
                            {
                                if (!sprintActive)
                                    if (!sprintActive && staminaForSprintAmt > 5)
                                    {
                                        sprintActive = true;
                                        characterControl.sprinting = true;
                                    }
                                    else
                                    {
                                        sprintActive = false;
                                        characterControl.sprinting = false;
                                    }
                                else
                                {
                                    sprintActive = false;
                                    characterControl.sprinting = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // On the release edge, sprint stops only if the key was held longer than
                        // sprintDelay × timeScale. In both mode, a 0.2 s tap leaves sprint on and
                        // a 1 s hold turns it off.
                        if (!sprintEndState)
                        {
                            sprintEnd = Time.time;
                            sprintEndState = true;
                            sprintStartState = false;

                            if (sprintEnd - sprintStart > sprintDelay * Time.timeScale)
                            {
                                sprintActive = false;
                                characterControl.sprinting = false;
                            }
                        }
                    }
                }
                else
                {
                    if (!Input.GetKey(FPSScript.sprint))
                    {
                        sprintActive = false;
                        characterControl.sprinting = false;
                    }
                }

                // Any of these ends sprint at once: firing, reloading or zooming while sprinting,
                // firing while zoomed, strafing without full forward input, moving back, jumping,
                // swimming, climbing, being frozen, or running out of limited stamina.
                if (sprintActive && Input.GetAxis("Fire1") > 0 ||
                    sprintActive && Input.GetKey(FPSScript.reload) ||
                    sprintActive && Input.GetKey(FPSScript.zoom) && BottomScript.canZoom ||
                    FPSScript.zoomed && Input.GetKey(FPSScript.fire) ||
                    Mathf.Abs(inputY) < 1 && Mathf.Abs(inputX) > 0.1f ||
                    inputY < 0 ||
                    jumping ||
                    swimming ||
                    climbingProtected == 1 ||
                    FreezePlayer ||
                    (limitedSprint && staminaForSprintAmt <= 0))
                {
                    cancelSprint = true;
                    sprintActive = false;
                    characterControl.sprinting = false;
                }

                if (limitedSprint)
                {
                    // Refills at 1.3 per second while not sprinting and below the cap. Otherwise
                    // it drains 1 per second while above 0, so with the default 5, a full sprint
                    // lasts about 5 seconds.
                    if (!sprintActive && staminaForSprintAmt < staminaForSprint)
                    {
                        staminaForSprintAmt += Time.deltaTime * 1.3f;
                        breathFxState = false;
                    }
                    else if (staminaForSprintAmt > 0)
                    {
                        staminaForSprintAmt -= Time.deltaTime;
                    }

                    // With the default cap of 5, full stamina gives pitch 0.75 and volume 5/1300,
                    // and empty stamina gives pitch 0.8 and volume 10/1300, so breathing grows as
                    // stamina drops.
                    float amt = staminaForSprint + 50 - staminaForSprintAmt;
                    float amt2 = staminaForSprint + 5 - staminaForSprintAmt;

                    vozduh.pitch = 0.25f + amt / 100;
                    vozduh.volume = amt2 / 1300;

                    // The catch-breath clip plays once per depletion. breathFxState is cleared
                    // again only when stamina starts refilling.
                    if (staminaForSprintAmt <= 0 && !breathFxState)
                    {
                        if (FPSScript.catchBreath && catchBreathSound)
                        {
                            AudioSource.PlayClipAtPoint(FPSScript.catchBreath, mainCamTransform.position);
                            breathFxState = true;
                        }
                    }
                }

                // cancelSprint stays set while the zoom key is held, which keeps canRun false
                // until zoom is released.
                if (!sprintActive && cancelSprint && !Input.GetKey(FPSScript.zoom))
                {
                    cancelSprint = false;
                }
                if (limitedSprint && staminaForSprintAmt <= 0f)
                {
                    staminaDepleted = true;
                }

                // canRun needs forward input, active sprint, standing stance, no cancel and ground
                // contact. Running also clears zoom.
                if (!FPSScript.useAxisInput && Input.GetKey(FPSScript.moveForward) ||
                    FPSScript.useAxisInput && Mathf.Abs(inputY) > 0.1f)
                {
                    if (sprintActive && !crouched && !proned && !cancelSprint && groundedProtected == 1)
                    {
                        canRun = true;
                        FPSScript.zoomed = false;
                        sprintStopState = true;
                    }
                    else
                    {
                        // sprintStopTime records only the first step after running stops.
                        // sprintStopState re-arms when running resumes.
                        if (sprintStopState)
                        {
                            sprintStopTime = Time.time;
                            sprintStopState = false;
                        }
                        canRun = false;
                    }
                }
                else
                {
                    if (sprintStopState)
                    {
                        sprintStopTime = Time.time;
                        sprintStopState = false;
                    }
                    canRun = false;
                }

                // speed moves toward the sprint, walk or swim target at 12 or 16 per second with a
                // ±0.1 dead band. Walk 3 to sprint 6 takes about 0.25 s, which is 0.24 per step at
                // a 0.02 step.
                if (canRun)
                {
                    if (speed < sprintSpeedProtected - 0.1f)
                        speed = speed + 12 * Time.deltaTime;
                    else if (speed > sprintSpeedProtected + 0.1f)
                        speed = speed - 12 * Time.deltaTime;
                }
                else
                {
                    if (!swimming)
                    {
                        if (speed > walkSpeedProtected + 0.1f)
                            speed = speed - 16 * Time.deltaTime;
                        else if (speed < walkSpeedProtected - 0.1f)
                            speed = speed + 16 * Time.deltaTime;
                    }
                    else
                    {
                        if (speed > swimSpeed + 0.1f)
                            speed = speed - 16 * Time.deltaTime;
                        else if (speed < swimSpeed - 0.1f)
                            speed = speed + 16 * Time.deltaTime;
                    }
                }

                // Picks the animation string for the network model. The digit prefix comes from
                // BaseLogic._animType (0–2) for standing and from 3–5 for crouched, and prone
                // always uses 6.
                if (HeroSerialize)
                {
                    if (inputY != 0 || inputX != 0)
                    {
                        // Above speed 4, forward input plays the run animation and any other input
                        // plays a backward walk. Crouched and prone states pick the 3–5 backward
                        // set.
                        if (speed > 4f)
                        {
                            if (inputY > 0f)
                            {
                                if (BaseLogic._animType == 0) HeroSerialize._animState = "0_Run";
                                if (BaseLogic._animType == 1) HeroSerialize._animState = "1_Run";
                                if (BaseLogic._animType == 2) HeroSerialize._animState = "2_Run";
                            }
                            else
                                if (!crouched && !proned)
                                {
                                    if (BaseLogic._animType == 0) HeroSerialize._animState = "0_WalkB";
                                    if (BaseLogic._animType == 1) HeroSerialize._animState = "1_WalkB";
                                    if (BaseLogic._animType == 2) HeroSerialize._animState = "2_WalkB";
                                }
                                else
                                {
                                    if (BaseLogic._animType == 0) HeroSerialize._animState = "3_WalkB";
                                    if (BaseLogic._animType == 1) HeroSerialize._animState = "4_WalkB";
                                    if (BaseLogic._animType == 2) HeroSerialize._animState = "5_WalkB";
                                }

                        }
                        else if (crouched)
                        {
                            if (inputY > 0f)
                            {
                                if (BaseLogic._animType == 0) HeroSerialize._animState = "3_Walk";
                                if (BaseLogic._animType == 1) HeroSerialize._animState = "4_Walk";
                                if (BaseLogic._animType == 2) HeroSerialize._animState = "5_Walk";
                            }
                            else
                            {
                                if (BaseLogic._animType == 0) HeroSerialize._animState = "3_WalkB";
                                if (BaseLogic._animType == 1) HeroSerialize._animState = "4_WalkB";
                                if (BaseLogic._animType == 2) HeroSerialize._animState = "5_WalkB";
                            }

                        }
                        else if (proned)
                        {
                            if (inputY > 0f)
                                HeroSerialize._animState = "6_Walk";
                            else
                                HeroSerialize._animState = "6_WalkB";

                        }
                        else
                        {
                            if (inputY > 0f)
                            {
                                if (BaseLogic._animType == 0) HeroSerialize._animState = "0_Walk";
                                if (BaseLogic._animType == 1) HeroSerialize._animState = "1_Walk";
                                if (BaseLogic._animType == 2) HeroSerialize._animState = "2_Walk";
                            }
                            else
                            {
                                if (BaseLogic._animType == 0) HeroSerialize._animState = "0_WalkB";
                                if (BaseLogic._animType == 1) HeroSerialize._animState = "1_WalkB";
                                if (BaseLogic._animType == 2) HeroSerialize._animState = "2_WalkB";
                            }

                        }
                    }
                    else if (crouched)
                    {
                        if (BaseLogic._animType == 0) HeroSerialize._animState = "3_Idle";
                        if (BaseLogic._animType == 1) HeroSerialize._animState = "4_Idle";
                        if (BaseLogic._animType == 2) HeroSerialize._animState = "5_Idle";
                    }
                    else if (proned)
                        HeroSerialize._animState = "6_Idle";
                    else
                    {
                        if (BaseLogic._animType == 0) HeroSerialize._animState = "0_Idle";
                        if (BaseLogic._animType == 1) HeroSerialize._animState = "1_Idle";
                        if (BaseLogic._animType == 2) HeroSerialize._animState = "2_Idle";
                    }
                }

                // zoomSpeedAmt eases toward zoomSpeedPercentage while zoomSpeed is set and back to
                // 1 otherwise, at 1 per second.
                if (zoomSpeed)
                {
                    if (zoomSpeedAmt > zoomSpeedPercentage)
                        zoomSpeedAmt -= Time.deltaTime;
                }
                else
                    if (zoomSpeedAmt < 1f)
                        zoomSpeedAmt += Time.deltaTime;


                if (inputY >= 0.0f)
                {
                    if (speedAmtY < 1f)
                        speedAmtY += Time.deltaTime;
                }
                else
                    if (speedAmtY > backwardSpeedPercentage)
                        speedAmtY -= Time.deltaTime;


                // Only pure strafing, with sideways input and no forward input, lowers speedAmtX
                // toward strafeSpeedPercentage. Diagonals instead use limitStrafeSpeed.
                if (inputX != 0 && inputY == 0)
                {
                    if (speedAmtX > strafeSpeedPercentage)
                        speedAmtX -= Time.deltaTime;
                }
                else
                {
                    if (speedAmtX < 1f)
                        speedAmtX += Time.deltaTime;
                }

                // Runs on the first grounded step after a jump was started, and always clears
                // jumping.
                if (jumping)
                {
                    // The land effect plays only if more than 0.05 s passed since the jump began,
                    // so the step right after takeoff stays silent.
                    if (jumpTimer + 0.05f < Time.time)
                    {
                        if (!inWater)
                            AudioSource.PlayClipAtPoint(landfx, mainCamTransform.position, 0.3f);
                        if (BaseLogic._mainCamera.GetComponent<Animation>().IsPlaying("CameraLand"))
                            BaseLogic._mainCamera.GetComponent<Animation>().Rewind("CameraLand");
                        BaseLogic._mainCamera.GetComponent<Animation>().CrossFade("CameraLand", 0.35f, PlayMode.StopAll);
                        jumpfxstate = true;
                    }

                    // jumpBtn drops after 0.25 s, so the key must be released before jumping
                    // again.
                    if (jumpTimer + 0.25f < Time.time)
                        jumpBtn = false;

                    jumping = false;
                }

                // A jump needs the key, no zoom, an armed jumpBtn, standing stance, not being
                // under water, water jumps allowed, not climbing, and the anti-bunny-hop delay
                // passed after landing. Steep terrain blocks it unless in water.
                if (Input.GetKey(FPSScript.jump) && !FPSScript.zoomed && jumpBtn && !crouched && !proned && !belowWater && canWaterJump && climbingProtected == 0 && landStartTime + antiBunnyHopFactor < Time.time)
                {
                    if (!rayTooSteep || inWater)
                    {
                        if (!jumping)
                        {
                            if (Network.PLAYER)
                                Network.PLAYER.GetComponent<Heroserialize>()._animState = "22_Jump";
                            jumping = true;
                            jumpTimer = Time.time;
                            // The upward impulse fires at most once every 0.7 s, even if jumping
                            // is set again sooner.
                            if (Time.time > jumpFlyTimer + 0.7f)
                            {
                                // Sets vertical speed to sqrt(2 × jump × gravity) and keeps
                                // horizontal speed. With jump 4 and gravity 15 that is sqrt(120) ≈
                                // 10.95.
                                GetComponent<Rigidbody>().velocity = new Vector3(velocity.x, Mathf.Sqrt(2 * jumpSpeedProtected * gravityProtected), velocity.z);
                                jumpFlyTimer = Time.time;
                            }
                        }
                    }
                }

                if (!Input.GetKey(FPSScript.jump) && landStartTime + antiBunnyHopFactor < Time.time)
                    jumpBtn = true;

                // Stance height changes start half a second after level load.
                if (Time.timeSinceLevelLoad > 0.5f)
                {
                    // A dead player also drops to crouch height. Camera and capsule shrink at
                    // crouchingHeightChange per second, so at mod 0 the capsule goes from 2.2 to
                    // 1.32 in about 0.59 s.
                    if (crouched || FPSPlayer.hitPointsReal == 0)
                    {
                        if (midPos > crouchingCamHeight)
                            midPos -= crouchingHeightChange * Time.deltaTime;

                        if (capsule.height > crouchingCapsuleHeight)
                        {
                            if (Network.PLAYER)
                            {
                                // The network model is raised 0.007 per step while its local y is
                                // below -0.7, so its feet follow the shorter capsule.
                                if (Network.PLAYER.transform.localPosition.y < -0.7f)
                                    Network.PLAYER.transform.localPosition = new Vector3(Network.PLAYER.transform.localPosition.x, Network.PLAYER.transform.localPosition.y + 0.007f, Network.PLAYER.transform.localPosition.z);
                            }
                            capsule.height -= crouchingHeightChange * Time.deltaTime;
                        }

                    }
                    else if (proned)
                    {
                        // Prone uses the same scheme with the prone targets. The model rises while
                        // below -0.5.
                        if (midPos > pronedCamHeight)
                            midPos -= pronedHeightChange * Time.deltaTime;

                        if (capsule.height > pronedCapsuleHeight)
                        {
                            if (Network.PLAYER)
                            {
                                if (Network.PLAYER.transform.localPosition.y < -0.5f)
                                    Network.PLAYER.transform.localPosition = new Vector3(Network.PLAYER.transform.localPosition.x, Network.PLAYER.transform.localPosition.y + 0.007f, Network.PLAYER.transform.localPosition.z);
                            }
                            capsule.height -= pronedHeightChange * Time.deltaTime;
                        }

                    }
                    else if (!Input.GetKey(FPSScript.jump))
                    {
                        // Standing up is paused while jump is held. The capsule first grows to
                        // crouch height, then to full height, and the model is lowered 0.007 per
                        // step while above -1.1.
                        if (midPos < standingCamHeight)
                            midPos += standingHeightChange * Time.deltaTime;

                        if (capsule.height < crouchingCapsuleHeight)
                        {
                            if (Network.PLAYER)
                            {
                                if (Network.PLAYER.transform.localPosition.y > -1.1f)
                                    Network.PLAYER.transform.localPosition = new Vector3(Network.PLAYER.transform.localPosition.x, Network.PLAYER.transform.localPosition.y - 0.007f, Network.PLAYER.transform.localPosition.z);
                            }
                            capsule.height += pronedHeightChange * Time.deltaTime;
                        }
                        else if (capsule.height < standingCapsuleheight)
                        {
                            if (Network.PLAYER)
                            {
                                if (Network.PLAYER.transform.localPosition.y > -1.1f)
                                    Network.PLAYER.transform.localPosition = new Vector3(Network.PLAYER.transform.localPosition.x, Network.PLAYER.transform.localPosition.y - 0.007f, Network.PLAYER.transform.localPosition.z);
                            }
                            capsule.height += crouchingHeightChange * Time.deltaTime;
                        }
                    }
                }
            }
            else
            {
                // Airborne branch. airTime is stamped once per flight, and fallStartLevel is taken
                // on the first airborne step, not at the apex.
                if (airTimeState)
                {
                    airTime = Time.time;
                    airTimeState = false;
                }
                // Updated every airborne step and reset to 0 on landing.
                fallingDistance = fallStartLevel - myTransform.position.y;

                // The jump sound plays once per jump and is re-armed by the land effect.
                if (!falling)
                {
                    falling = true;
                    fallStartLevel = myTransform.position.y;

                    if (jumping)
                    {
                        if (jumpfxstate)
                        {
                            AudioSource.PlayClipAtPoint(FPSScript.jumpfx, mainCamTransform.position);
                            jumpfxstate = false;
                        }
                    }
                }

            }

            // Climbing or swimming sets vertical velocity directly while forward is held. With no
            // forward input the vertical velocity is zeroed, so the player hangs in place. Jumping
            // skips this.
            if (climbingProtected == 1 || swimming)
            {
                if (!jumping)
                {
                    if (!FPSScript.useAxisInput && Input.GetKey(FPSScript.moveForward) ||
                        FPSScript.useAxisInput && inputY > 0f)
                    {
                        if (climbingProtected == 1)
                        {
                            // Climb speed follows the camera script's inputY. With
                            // climbSpeedProtected 3, inputY 24 gives 1 + 3 × 0.5 = 2.5, and inputY
                            // 96 gives 7, which is clamped to 3.
                            verticalSpeedAmt = 1 + climbSpeedProtected * (Mouser.inputY / 48 / 1);
                            verticalSpeedAmt = Mathf.Clamp(verticalSpeedAmt, -climbSpeedProtected, climbSpeedProtected);
                        }
                        else if (swimming)
                        {
                            // Clamps the value left from the previous step. The new value computed
                            // below is not clamped until the next step.
                            verticalSpeedAmt = Mathf.Clamp(verticalSpeedAmt, -swimSpeed, swimSpeed);
                            if (!belowWater)
                            {
                                // At the surface, the player dives only when inputY is below -55.
                                // With inputY -96 and swimSpeed 3, that gives 1 + 3 × (-2) = -5.
                                // Otherwise the player stays level.
                                if (Mouser.inputY < -55f)
                                {
                                    verticalSpeedAmt = 1 + swimSpeed * -Mathf.Abs(Mouser.inputY / 48 / 1);
                                }
                                else
                                    verticalSpeedAmt = 0;
                            }
                            else if (Mouser.inputY > -15f)
                            {
                                // Under water, inputY above -15 steers freely. Steeper downward
                                // input is allowed only if the capsule cast below finds no floor
                                // within capsuleCastHeight. Otherwise vertical speed is 0.
                                verticalSpeedAmt = 1 + swimSpeed * (Mouser.inputY / 48 / 1);
                            }
                            else if (!Physics.CapsuleCast(PlayerBottom, PlayerTop, capsule.radius * 0.9f, -myTransform.up, out hit, capsuleCastHeight, clipMask))
                            {
                                verticalSpeedAmt = 1 + swimSpeed * (Mouser.inputY / 48 / 1);
                            }
                            else
                                verticalSpeedAmt = 0;
                        }

                        GetComponent<Rigidbody>().velocity = new Vector3(velocity.x, verticalSpeedAmt, velocity.z);
                    }
                    else
                    {
                        GetComponent<Rigidbody>().velocity = new Vector3(velocity.x, 0, velocity.z);
                    }
                }
            }

            // holdingBreath and diveStartTime come from elsewhere. drowning is set after two
            // thirds of holdBreathDuration, 10 s at the default 15.
            if (holdingBreath)
            {
                if (Time.time - diveStartTime > holdBreathDuration / 1.5f)
                {
                    drowning = true;
                }

                // After the full duration, drownDamage is applied every 1.75 s, using
                // drownStartTime as the next allowed time.
                if (Time.time - diveStartTime > holdBreathDuration && drownStartTime < Time.time)
                {
                    FPSScript.ApplyDamage(drownDamage);
                    drownStartTime = Time.time + 1.75f;
                }
            }
            else
            {
                // The gasp clip plays once on surfacing after drowning began.
                if (drowning)
                {
                    AudioSource.PlayClipAtPoint(FPSScript.gasp, mainCamTransform.position, 0.75f);
                    drowning = false;
                }
            }

            // Ground probe: a capsule cast down half the capsule height, then a 1.2 ray down.
            // Climbing or swimming counts as grounded even if both miss, in which case hit has no
            // collider.
            if (Physics.CapsuleCast(PlayerBottom, PlayerTop, capsule.radius * 0.9f, -transform.up,
                    out hit, (capsule.height / 2), clipMask) || Physics.Raycast(myTransform.position, -myTransform.up,
                    out hit, 1.2f, clipMask) || climbingProtected == 1 || swimming)
            {
                // Surface handling needs a real hit, so climbing or swimming with nothing below
                // skips it.
                if (hit.collider)
                {
                    // rayTooSteep is set only on the active terrain, for normals more than 60°
                    // from up when not in water. It blocks movement input and jumps.
                    if (Terrain.activeTerrain)
                    {
                        if (Vector3.Angle(hit.normal, Vector3.up) > 60 && !inWater && hit.collider.name == Terrain.activeTerrain.name)
                            rayTooSteep = true;
                        else
                            rayTooSteep = false;
                    }

                    stepsTag = hit.collider.tag;

                    FootstepScript.materialType = stepsTag;

                    // Reacts only when the surface tag changes. With a networked player, it sends
                    // SetFootType to the other clients: Snow 0, Wood or Prostrel 1, Metal 3, Water
                    // 4, and anything else 2. It also toggles snow particles and ambient volume.
                    if (stepsTag != oldStepsTag)
                    {
                        oldStepsTag = stepsTag;
                        if (Network.PLAYER)
                        {
                            if (stepsTag == "Snow")
                            {
                                // On snow, the particles play only while BaseLogic._RAIN_ON is
                                // false.
                                if (BaseLogic._RAIN_ON)
                                { if (snow1) { snow1.Stop(); snow2.Stop(); } }
                                else { if (snow1) { snow1.Play(); snow2.Play(); } }
                                Network.PLAYER.GetComponent<PhotonView>().RPC("SetFootType", PhotonTargets.Others, 0);
                                if (ambientSound)
                                    ambientSound.GetComponent<AudioSource>().volume = 0.6f;
                            }
                            else if (stepsTag == "Wood" || stepsTag == "Prostrel")
                            {
                                Network.PLAYER.GetComponent<PhotonView>().RPC("SetFootType", PhotonTargets.Others, 1);
                                if (ambientSound)
                                    ambientSound.GetComponent<AudioSource>().volume = 0.5f;
                                if (snow1) { snow1.Stop(); snow2.Stop(); }
                            }
                            else if (stepsTag == "Metal")
                            {
                                Network.PLAYER.GetComponent<PhotonView>().RPC("SetFootType", PhotonTargets.Others, 3);
                                if (snow1) { snow1.Stop(); snow2.Stop(); }
                            }
                            else if (stepsTag == "Water")
                            {
                                Network.PLAYER.GetComponent<PhotonView>().RPC("SetFootType", PhotonTargets.Others, 4);
                                if (snow1) { snow1.Stop(); snow2.Stop(); }
                            }
                            else
                            {
                                Network.PLAYER.GetComponent<PhotonView>().RPC("SetFootType", PhotonTargets.Others, 2);
                                if (snow1) { snow1.Stop(); snow2.Stop(); }
                            }
                        }
                    }
                }

                // Grounded becomes 1 through the setter, so the copy matches. The else branch at
                // the end of this block sets it to 0.
                SetGrounded(1);

                if (climbingProtected == 0)
                {
                    if (!swimming)
                    {
                        // Landing clip for the next landing, chosen by surface tag. Prostrel uses
                        // the metal clip and unknown tags use the dirt clip.
                        switch (hit.collider.gameObject.tag)
                        {
                            case "Water":
                                landfx = FootstepScript.waterLand;
                                break;
                            case "Dirt":
                                landfx = FootstepScript.dirtLand;
                                break;
                            case "Wood":
                                landfx = FootstepScript.woodLand;
                                break;
                            case "Metal":
                                landfx = FootstepScript.metalLand;
                                break;
                            case "Prostrel":
                                landfx = FootstepScript.metalLand;
                                break;
                            case "Stone":
                                landfx = FootstepScript.stoneLand;
                                break;
                            case "Snow":
                                landfx = FootstepScript.snowLand;
                                break;
                            default:
                                landfx = FootstepScript.dirtLand;
                                break;
                        }

                        // Step rate follows body speed: above 4 every 0.3 s, above 2 every 0.45 s,
                        // above 1 every 0.75 s, and none below that.
                        if (GetComponent<Rigidbody>().velocity.magnitude > 4f)
                        {
                            if (Time.time > footTimer + 0.3f) { FootstepScript.FootstepSfx(); footTimer = Time.time; }
                        }
                        else if (GetComponent<Rigidbody>().velocity.magnitude > 2f)
                        {
                            if (Time.time > footTimer + 0.45f) { FootstepScript.FootstepSfx(); footTimer = Time.time; }
                        }
                        else if (GetComponent<Rigidbody>().velocity.magnitude > 1f)
                        {
                            if (Time.time > footTimer + 0.75f) { FootstepScript.FootstepSfx(); footTimer = Time.time; }
                        }

                        // While rain is on, every 4 s: on a Snow surface it sets _IN_THE_RAIN,
                        // stops the snow particles and calls UpdateTemperature(1); on any other
                        // surface it clears the flag.
                        if (BaseLogic._RAIN_ON)
                        {
                            if (Time.time > rainTimer + 4f)
                            {
                                if (hit.collider.gameObject.tag == "Snow") { BaseLogic._IN_THE_RAIN = true; if (snow1) { snow1.Stop(); snow2.Stop(); } BaseLogic._player.GetComponent<FPSPlayer>().UpdateTemperature(1); }
                                else
                                    BaseLogic._IN_THE_RAIN = false;
                                rainTimer = Time.time;
                            }

                        }

                    }

                }
                else
                {
                    // Climbing steps sound every 0.65 s once speed exceeds 0.25.
                    if (GetComponent<Rigidbody>().velocity.magnitude > 0.25f)
                    {
                        if (Time.time > footTimer + 0.65f) { FootstepScript.FootstepSfx(); footTimer = Time.time; }
                    }
                }
            }
            else SetGrounded(0);

            //Sideways speed limit. Depends on diagonal movement or not.
            limitStrafeSpeed = (inputX != 0 && inputY != 0) ? 0.7071f : 1;

            // The body copies the camera's yaw, first local then world, so forward input follows
            // the view.
            Vector3 localOffset = new Vector3(0, CameraObj.transform.localEulerAngles.y, 0);
            myTransform.localEulerAngles = localOffset;

            Vector3 localLook = new Vector3(0, CameraObj.transform.eulerAngles.y, 0);
            myTransform.eulerAngles = localLook;

            // Steering applies on the ground, while climbing or swimming, or up to 0.3 s after
            // leaving the ground. Otherwise the player only gets the downward push in the else
            // branch.
            if ((groundedProtected == 1 || climbingProtected == 1 || swimming || airTime + 0.3f > Time.time))
            {
                //Move the player
                if (FPSPlayer.hitPointsReal > 0 && !rayTooSteep)
                {
                    // Diagonal input is scaled by 0.7071, so pressing forward and strafe together
                    // keeps the direction at about unit length before it is turned into world
                    // space.
                    moveDirection = new Vector3(inputXSmoothed * limitStrafeSpeed, 0f, inputYSmoothed * limitStrafeSpeed);
                    moveDirection = myTransform.TransformDirection(moveDirection);

                    // Target velocity is direction × speed × speedAmtX × speedAmtY × zoomSpeedAmt
                    // × a stance factor: frozen 0.05, crouched 0.5, prone 0.25, and 0.4 while the
                    // camera is still rising. Walking at 3 crouched gives 1.5.
                    if (FreezePlayer)
                        moveDirection = moveDirection * speed * speedAmtX * speedAmtY * 0.05f * zoomSpeedAmt;
                    else if (crouched)
                        moveDirection = moveDirection * speed * speedAmtX * speedAmtY * 0.5f * zoomSpeedAmt;
                    else if (proned)
                        moveDirection = moveDirection * speed * speedAmtX * speedAmtY * 0.25f * zoomSpeedAmt;
                    else
                    {
                        if (midPos >= standingCamHeight)
                            moveDirection = moveDirection * speed * speedAmtX * speedAmtY * zoomSpeedAmt;
                        else
                            moveDirection = moveDirection * speed * speedAmtX * speedAmtY * 0.4f * zoomSpeedAmt;
                    }

                    // The needed change from the current velocity, with each horizontal axis
                    // clamped to ±5 per step. Going from 0 to sprint 6 on one axis takes two
                    // steps.
                    Vector3 velocityChange = (moveDirection - velocity);
                    velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
                    velocityChange.z = Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);

                    // While climbing, the vertical change comes from the keys: back -2, forward
                    // verticalSpeedAmt × 1.2, jump or crouch ±0.75 × climb speed. Jump and crouch
                    // also set inputY so animation and stance see movement.
                    if (climbingProtected == 1)
                    {
                        if (Input.GetKey(FPSScript.moveBack))
                            velocityChange.y = -2;
                        else if (!FPSScript.useAxisInput && Input.GetKey(FPSScript.moveForward) ||
                            FPSScript.useAxisInput && Mathf.Abs(inputY) > 0.1f)
                            velocityChange.y = verticalSpeedAmt * 1.2f;
                        else if (Input.GetKey(FPSScript.jump))
                        {
                            inputY = 1;
                            if (FPSScript.useAxisInput)
                                inputYSmoothed = 1;
                            velocityChange.y = climbSpeedProtected * 0.75f;
                        }
                        else if (Input.GetKey(FPSScript.crouch))
                        {
                            inputY = -1;
                            if (FPSScript.useAxisInput)
                                inputYSmoothed = -1;
                            velocityChange.y = -climbSpeedProtected * 0.75f;
                        }
                        else
                            velocityChange.y = 0;
                    }
                    else
                        velocityChange.y = 0;

                    // VelocityChange ignores mass, so the vector is added straight to the body's
                    // velocity.
                    GetComponent<Rigidbody>().AddForce(velocityChange, ForceMode.VelocityChange);
                }
                else
                {
                    // Dead players and players on slopes too steep to walk get a -2 vertical
                    // change each step instead of steering.
                    GetComponent<Rigidbody>().AddForce(new Vector3(0, -2, 0), ForceMode.VelocityChange);
                }
            }
            else
                GetComponent<Rigidbody>().AddForce(new Vector3(0, -2, 0), ForceMode.VelocityChange);


            //Handles gravity and water physics.
            if (climbingProtected == 0)
            {
                if (!swimming)
                {
                    // Adds gravityProtected × mass downward on top of Unity's own gravity, so the
                    // extra acceleration is gravityProtected.
                    GetComponent<Rigidbody>().AddForce(new Vector3(0, -gravityProtected * GetComponent<Rigidbody>().mass, 0));
                    GetComponent<Rigidbody>().useGravity = true;
                }
                else
                {
                    // For 0.2 s after entering water, and within 0.3 s of landing, the player is
                    // pushed down 6 per step while nothing is below, which carries them under the
                    // surface.
                    if (swimStartTime + 0.2f > Time.time)
                    {
                        if (landStartTime + 0.3f > Time.time)
                            if (!Physics.CapsuleCast(PlayerBottom, PlayerTop, capsule.radius * 0.9f, -myTransform.up, out hit, capsuleCastHeight, clipMask))
                            {
                                GetComponent<Rigidbody>().AddForce(new Vector3(0, -6, 0), ForceMode.VelocityChange);
                            }
                    }
                    else
                    {
                        // Swim vertical speed moves at 4 per second toward 3 with jump held under
                        // water, toward -3 with crouch held, toward -0.2 when idle under water,
                        // and to 0 at the surface.
                        if (Input.GetKey(FPSScript.jump))
                        {
                            if (belowWater)
                            {
                                swimmingVerticalSpeed = Mathf.MoveTowards(swimmingVerticalSpeed, 3f, Time.deltaTime * 4);

                                if (holdingBreath)
                                    canWaterJump = false;
                            }
                            else
                                swimmingVerticalSpeed = 0;
                        }
                        else if (Input.GetKey(FPSScript.crouch))
                        {
                            swimmingVerticalSpeed = Mathf.MoveTowards(swimmingVerticalSpeed, -3f, Time.deltaTime * 4);
                        }
                        else if (belowWater)
                        {
                            swimmingVerticalSpeed = Mathf.MoveTowards(swimmingVerticalSpeed, -0.2f, Time.deltaTime * 4);
                        }
                        else
                        {
                            swimmingVerticalSpeed = 0;
                        }
                        // Water jumps become allowed again only at the surface with jump released.
                        // Rising while holding breath disables them.
                        if (!belowWater && !Input.GetKey(FPSScript.jump))
                            canWaterJump = true;

                        GetComponent<Rigidbody>().AddForce(new Vector3(0, swimmingVerticalSpeed, 0), ForceMode.VelocityChange);
                    }
                    // Unity gravity is off while swimming or climbing, so only the forces above
                    // move the player vertically.
                    GetComponent<Rigidbody>().useGravity = false;
                }
            }
            else
                GetComponent<Rigidbody>().useGravity = false;

        }

        // If any horizontal axis exceeds the stance limit (prone 1, crouched 2, sprinting or
        // jumping 8, otherwise 4), the whole horizontal velocity is set to 0 and only vertical
        // speed is kept.
        if (proned)
        {
            if (GetComponent<Rigidbody>().velocity.x > 1f || GetComponent<Rigidbody>().velocity.z > 1f || GetComponent<Rigidbody>().velocity.x < -1f || GetComponent<Rigidbody>().velocity.z < -1f)
                GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);
        }
        else if (crouched)
        {
            if (GetComponent<Rigidbody>().velocity.x > 2f || GetComponent<Rigidbody>().velocity.z > 2f || GetComponent<Rigidbody>().velocity.x < -2f || GetComponent<Rigidbody>().velocity.z < -2f)
                GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);
        }
        else
        {
            if (sprintActive || jumping)
            {
                if (GetComponent<Rigidbody>().velocity.x > 8f || GetComponent<Rigidbody>().velocity.z > 8f || GetComponent<Rigidbody>().velocity.x < -8f || GetComponent<Rigidbody>().velocity.z < -8f)
                    GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);
            }
            else if (GetComponent<Rigidbody>().velocity.x > 4f || GetComponent<Rigidbody>().velocity.z > 4f || GetComponent<Rigidbody>().velocity.x < -4f || GetComponent<Rigidbody>().velocity.z < -4f)
                GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);
        }

    }

    /// <summary>
    /// Damage is fall distance × 7 rounded by Convert.ToInt32. A 6.1 drop gives 42.7, which becomes
    /// 43.
    /// </summary>
    void CalculateFallingDamage(float fallDistance)
    {
        GetComponent<FPSPlayer>().ApplyDamage(Convert.ToInt32(fallDistance * 7f));
    }

    /// <summary>
    /// Touching any collider on layer 21 sets FreezePlayer, and leaving it clears the flag. Frozen
    /// movement runs at 5% speed and sprint is cancelled.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == 21)
            FreezePlayer = true;

    }
    void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.layer == 21)
            FreezePlayer = false;
    }
}
