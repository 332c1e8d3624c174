/*
 * Runs one archer's aiming, shooting and score display in a bow game, driven each frame by
 * `gameController.arrowState`. Touch drags become a target aim velocity, which
 * `UpdateArrowDirection` smooths and uses to turn this transform; the aiming sign's world position
 * becomes `lastAimPosition`. `StartFire` projects that point onto the target plane, applies
 * navigator or wind correction, scores it, and builds `arrowInterpolator`. `UpdateFiring` then
 * moves the arrow until the state becomes Dead, where `Update` clones the arrow and `ShowResult`
 * posts the score. Opponent turns are driven by `SetVsTarget`/`UpdateVSAiming` or by the pvp
 * fields in `GameVar`, and a two-sided chat queue runs on timed `Invoke` calls.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerAiming : MonoBehaviour
{

    public PlayerChangeEquiptment playerchangeequiptment;
    /// <summary>
    /// Capacity of each side's chat queue; `ShowChatByText` silently drops new messages once a side
    /// already holds this many.
    /// </summary>
    private const int LENGTH_PENDING = 10;//接收聊天消息最大个数
    /// <summary>
    /// Index 0 is the left-side label and index 1 the right-side label, matching the `is_left`
    /// mapping in `ShowChatByText`.
    /// </summary>
    public UILabel[] textChat;//用于显示玩家收到的聊天信息
    public UILabel shoot_result;

    //箭头随机偏移量最大值
    private float aimVelocityLength = 10f;
    /// <summary>
    /// Distance along `transform.forward` to the point that `UpdateArrowDirection` nudges and then
    /// looks at.
    /// </summary>
    private float arrowLength = 0.82f;
    //箭头接下面的摇杆的速度
    public float aimTargetSpeed = 1f;
    /// <summary>
    /// Pixels of drag that give a full-length aim velocity: a 125-pixel drag gives 10*125/250 = 5,
    /// half of `aimVelocityLength`.
    /// </summary>
    public float aimTouchScale = 250;
    //箭头偏移最大值
    public float velocityMax = 40;
    //箭头飞行速度
    public float flyingSpeed = 1.2f;
    //每次射击后箭头瞄准的随机偏移值
    public float speedRange = 20f;
    public float maxSpeedRange = 80f;
    //控制随机偏移的最大值
    public float touchScaleRange = 400f;
    /// <summary>
    /// Seconds a shooting turn may last before the shot is fired automatically; `Init` sets it to
    /// 25 for VsOnline and 10 otherwise.
    /// </summary>
    public float TIME_TOTAL = 10.0f;

    public UILabel textTimeCountingDown;
    public UILabel textTimeCountingDownVs;
    //Timming
    public UISprite spriteTimeCountingDown;
    public UISprite spriteTimeCountingDown_add;
    public UISprite spriteTimeCountingDownVs;
    public UISprite spriteTimeCountingDownVs_add;
    public GameObject textConnectionIsSlow;

    public GameController gameController;

    public Transform arrowTransform;
    /// <summary>
    /// Tail child of the live arrow; `ArrowClone` copies its pose onto each clone's tail.
    /// </summary>
    private Transform arrowTail;
    public Transform targetTransform;
    public ArrowFollow arrowFollowSecond;

    private PlayerAnimation playerAnimation;

    public CameraMove cameraSlowMoveEffect;
    private ShakeEffect targetShakeEffect;
    private TargetSetPosition targetSetPosition;
    /// <summary>
    /// Screen position where the current drag began; drag deltas are measured from here.
    /// </summary>
    private Vector3 touchInitPos = new Vector3();
    /// <summary>
    /// Smoothed aim velocity that actually steers the aim; it eases toward `aimTargetVelocity`.
    /// </summary>
    private Vector3 aimVelocity = new Vector3();
    /// <summary>
    /// Desired aim velocity, set from the drag or from random idle sway.
    /// </summary>
    private Vector3 aimTargetVelocity = new Vector3();

    /// <summary>
    /// World position of the aiming sign after the last aim update; during flight it is the arrow's
    /// current position instead.
    /// </summary>
    private Vector3 lastAimPosition;
    /// <summary>
    /// The aim projected to the target's depth; during flight it is itself eased toward
    /// `targetAimAdjustPosition`.
    /// </summary>
    private Vector3 targetAimPosition;
    /// <summary>
    /// Final flight endpoint after navigator or wind correction, or after ground truncation for
    /// misses.
    /// </summary>
    private Vector3 targetAimAdjustPosition;
    /// <summary>
    /// Per-second drift velocity for a missed arrow in the Dead state; it is also passed to each
    /// `ArrowAuto` through `SetOffset`.
    /// </summary>
    private Vector3 targetAimSpeed;
    /// <summary>
    /// Captured once in `Awake`; every shot and `Reset` put the arrow back here.
    /// </summary>
    private Vector3 startArrowPosition;
    /// <summary>
    /// Turn timer advanced by `TimeCountingDown`; `Update` compares it with `TIME_TOTAL` and
    /// `randomTime` to force a shot.
    /// </summary>
    private float timer;
    private float roundTimer;
    private float arrowYOffset;

    /// <summary>
    /// Cleared by `StartFire` and set by `ShowResult`, so the result is shown only once per shot in
    /// the Dead state.
    /// </summary>
    private bool showResulted = false;//已经显示了结果
    private bool isHitGround;
    /// <summary>
    /// Drives the arrow's flight as a 0..1 ratio; it is set to null once the flight completes.
    /// </summary>
    private Interpolator arrowInterpolator;
    /// <summary>
    /// Its radius is set to the distance from this transform to the aiming sign in
    /// `CalculateVSTargetAngles`.
    /// </summary>
    private SphereCollider mSphereCollider;

    public GameObject[] arrowMaterials;
    public Rotator arrowFollowSecondRotator;
    public List<ArrowTypeChanger> arrowTypeChangerList = new List<ArrowTypeChanger>();
    /// <summary>
    /// Index into `Var.arrowStability`, which gives the arrow's wind resistance, and into the arrow
    /// materials used for clones.
    /// </summary>
    private int equipArrowIndex;
    /// <summary>
    /// Index into `Var.bowDistance`, which gives range, and into `Var.bowAimSpeedRatio`, which
    /// gives aim speed.
    /// </summary>
    private int equipBowIndex;

    public GameObject playerMale;
    public GameObject playerFemale;
    public GameObject playerBody;
    public GameObject playerArrowPackage;
    public Material[] handMaterials;
    SkinnedMeshRenderer handRenderer;

    /// <summary>
    /// Must be set through `SetAimingSignTransform` before any aim update, because
    /// `UpdateArrowDirection` reads its position every call.
    /// </summary>
    private Transform aimingSignTransform;
    /// <summary>
    /// Holds the most recently awakened instance, which `Instance()` returns.
    /// </summary>
    private static PlayerAiming _instance;
    /// <summary>
    /// One-shot equipment flag; `ShowResult` clears it after the shot it applied to.
    /// </summary>
    private bool hasEquipNavigator;
    private bool hasEquipStabilizer;
    /// <summary>
    /// Counts down from 2.5 s after the result appears; in VsOnline the round advances only after
    /// it drops below zero.
    /// </summary>
    private float timeDeadFloating = 0f;
    /// <summary>
    /// Set by `SetVsTarget` and cleared by `Init`; it switches `StartFire` and `UpdateVSAiming` to
    /// the opponent path.
    /// </summary>
    private bool isOpponentTurn;

    /// <summary>
    /// The opponent's aim point as an offset from the target's position, so it follows a moving
    /// target.
    /// </summary>
    private Vector3 opponentAimTargetOriginal;
    private Vector3 opponentAimScreen;
    private Vector3 opponentTargetPos;
    /// <summary>
    /// The opponent's net wind push, computed in the same way as the player's wind correction in
    /// `StartFire`.
    /// </summary>
    private float opponentAirEffect;
    public Camera mCamera;
    public GameObject arrowObject;
    /// <summary>
    /// Euler angles that point the aiming sign at the opponent's aim; `UpdateVSAiming` blends
    /// toward them.
    /// </summary>
    private Vector3 opponentTargetEulerAngle;
    private Vector3 opponentTargetStartEulerAngle = new Vector3();
    /// <summary>
    /// Created on first use in `SetVsTarget`; it paces the opponent's aim sweep over 2 to 5
    /// seconds.
    /// </summary>
    private Interpolator opponentTargetInterpolater;
    public AnimationCurve opponentCurve;
    /// <summary>
    /// Timestamp in `DateTime` ticks of 100 ns, so the 1000000-tick gap checked in
    /// `HandleTouchEvent` equals 0.1 s between aim uploads.
    /// </summary>
    private long lastUploadAimingTime = 0;
    /// <summary>
    /// Time accumulated in the Idle state and reset only by `Init`; an online opponent starts
    /// aiming once it passes 1.5 s.
    /// </summary>
    private float timer_vsonline = 0;
    /// <summary>
    /// Random moment, from 3 s up to `TIME_TOTAL`, at which an online opponent's shot fires.
    /// </summary>
    private float randomTime;

    /// <summary>
    /// Line endpoints recorded for `OnDrawGizmos` only.
    /// </summary>
    private Vector3 posStart = new Vector3 (0, 0, 0);
    private Vector3 posEnd = new Vector3 (0, 0, 1);
    private Vector3 posHit = new Vector3 (0, 0, 1);

    //玩家射击飞行的特效
    public int flyingEffect;
    /// <summary>
    /// Latch that makes `StartFire` run once per shot; the Prepare and Idle states clear it.
    /// </summary>
    private bool isShooting;
    private bool isTargetCenterShoot = false;//是否射中靶心
    private bool isDistanceNotEnough = false;//距离不够
    private Vector3 arrowLastPosition;
    /// <summary>
    /// Value -1 means a miss; the field is written by `BalloonShoot`, `ResultCalc`, `StartFire` and
    /// `VSAddScore`.
    /// </summary>
    private int score;
    private int balloonCount = 0;
    /// <summary>
    /// Arrow clones and opponent arrows kept so that `DestroyArrows` can remove them.
    /// </summary>
    private List<GameObject> arrows = new List<GameObject> ();

    public Vector3 adjustPos;
    public bool noAdjust;
    /// <summary>
    /// Direction that `ResetPlayerAiming` faces: almost straight along +z, tilted slightly right
    /// and up.
    /// </summary>
    private Vector3 targetOffset = new Vector3 (0.01f, 0.03f, 1.0f);
    /// <summary>
    /// Caches components and the arrow's start pose, then sets the first state;
    /// `startArrowPosition` must be read here, before any shot moves the arrow.
    /// </summary>
    void Awake ()
    {
        _instance = this;

        targetShakeEffect = targetTransform.GetComponent<ShakeEffect> ();
        targetSetPosition = targetTransform.GetComponent<TargetSetPosition> ();
        arrowTail = arrowTransform.Find ("arrowTail");

        timer = 0;
        shoot_result.text = string.Empty;
        //箭的位置
        startArrowPosition = arrowTransform.position;//箭头的位置赋给位置变量
        // An online match starts directly in Idle, while other modes start in Prepare, which waits
        // for a tap in `HandleTouchEvent`.
        if (GameVar.gameMode == GameMode.VsOnline) {
            gameController.ChangeState (GameState.Idle);
        } else {
            gameController.ChangeState (GameState.Prepare);
        }

        // Saved preferences override the inspector values of these three tuning fields.
        aimTargetSpeed = PlayerPrefs.GetFloat ("speed", 10f);
        velocityMax = PlayerPrefs.GetFloat ("maxSpeed", 40f);
        aimTouchScale = PlayerPrefs.GetFloat ("touchScale", 250f);
        ShowArrowAndJoyStick (false);
        mSphereCollider = gameObject.GetComponent<SphereCollider> ();
        // Gives every changer the same material array so that `ChangeArrow` can pick from it.
        foreach (ArrowTypeChanger arrowTypeChanger in arrowTypeChangerList) {
            if (arrowTypeChanger != null) {
                arrowTypeChanger.arrows = arrowMaterials;
            }
        }

        // Both references are taken from the male model, because `Update` uses that model's hand
        // mesh in the aiming states.
        playerAnimation = playerMale.GetComponent<PlayerAnimation> ();
        handRenderer = playerMale.transform.Find ("gebo").GetComponent<SkinnedMeshRenderer> ();

    }

    /// <summary>
    /// Records a balloon hit by lowering `balloonCount` and setting `score` from the color, scaled
    /// by the coin multiplier. With a scale of 2, color 0 gives 10, color 1 gives 4 and color 2
    /// gives 2; in Gift mode colors 0 to 2 all give 16. Any other color scores -1, which
    /// `ShowResult` shows as MISS.
    /// </summary>
    public void BalloonShoot (int color)
    {
        balloonCount--;
        int coinScale = gameController.GetRewardCoinScale ();
        if (GameVar.gameMode == GameMode.Gift) {
            //送分
            if (color == 0 || color == 2) {
                score = 8 * coinScale;
            } else if (color == 1) {
                score = 8 * coinScale;
            } else {
                score = -1;
            }
        } else if (color == 0) {
            score = 5 * coinScale;
        } else if (color == 1) {
            score = 2 * coinScale;
        } else if (color == 2) {
            score = coinScale;
        } else {
            score = -1;
        }
    }

    /// <summary>
    /// Finds the euler angles that point the aiming sign at `targetAimPos`. The point is pushed
    /// sideways by the opponent's wind, and a ray is cast from it toward the camera-plane point
    /// that covers it on screen. The ray's hit point and the sign are taken into this transform's
    /// unrotated local space, and yaw and pitch are read from their horizontal (xz) and vertical
    /// (yz) projections. Example: if both projections point the same way, the dot product is 1,
    /// Acos gives 0 and the angle is 0.
    /// </summary>
    void CalculateVSTargetAngles (Vector3 targetAimPos)
    {
        //测量对战两个人的原型观瞄器的角
        targetAimPos.x += opponentAirEffect * 0.061f;
        // Zeroing the rotation makes `worldToLocalMatrix` below measure from the neutral pose;
        // `SetVsTarget` restores the previous angles afterwards.
        transform.localEulerAngles = new Vector3 (0, 0, 0);
        RaycastHit hit;
        // Screen depth 0 maps back to a point on the camera's own plane, so the ray runs from the
        // aim point straight toward the viewer.
        Vector3 screenAimPos = mCamera.WorldToScreenPoint (targetAimPos);
        screenAimPos.z = 0;
        screenAimPos = mCamera.ScreenToWorldPoint (screenAimPos);

        float length = Vector3.Distance (transform.position, aimingSignTransform.position);
        mSphereCollider.radius = length;
        if (Physics.Raycast(targetAimPos, screenAimPos - targetAimPos,out hit, 1000f)) {
            posStart = targetAimPos;
            posEnd = screenAimPos;
            posHit = hit.point;
        }

        Vector3 a = transform.worldToLocalMatrix.MultiplyPoint3x4 (aimingSignTransform.position);
        Vector3 b = transform.worldToLocalMatrix.MultiplyPoint3x4 (hit.point);
        Vector3 a1 = new Vector3 (a.x, 0, a.z);
        Vector3 b1 = new Vector3 (b.x, 0, b.z);
        Vector3 a2 = new Vector3 (0, a.y, a.z);
        Vector3 b2 = new Vector3 (0, b.y, b.z);
        // Clamping keeps rounding error from pushing the dot product past ±1, where `Acos` would
        // return NaN.
        float c2 = Mathf.Clamp (Vector3.Dot (a1.normalized, b1.normalized), -1f, 1f);
        float c3 = Mathf.Clamp (Vector3.Dot (a2.normalized, b2.normalized), -1f, 1f);
        // Acos gives only the size of the angle; the sign of the cross product's y decides left or
        // right, and its x decides up or down on the next line.
        float rotAngle1 = Mathf.Acos (c2) * Mathf.Rad2Deg * Mathf.Sign (Vector3.Cross (a1, b1).y);
        float rotAngle2 = Mathf.Acos (c3) * Mathf.Rad2Deg * Mathf.Sign (Vector3.Cross (b2, a2).x);
        // Stored as (pitch, yaw, 0), each passed through `MathUtil.ClampAngle` with the range
        // -180..180 so that the blend in `UpdateVSAiming` works on signed angles.
        opponentTargetEulerAngle = new Vector3 (MathUtil.ClampAngle (-rotAngle2, -180, 180), 
                                   MathUtil.ClampAngle (rotAngle1, -180f, 180f), 0);
    }

    /// <summary>
    /// Stores the arrow index used for wind resistance and clones, and switches every listed arrow
    /// model to it.
    /// </summary>
    public void ChangeArrowIndex (int arrowIndex)
    {
        equipArrowIndex = arrowIndex;
        foreach (ArrowTypeChanger arrowTypeChanger in arrowTypeChangerList) {
            if (arrowTypeChanger != null) {
                arrowTypeChanger.ChangeArrow (arrowIndex, false);
            }
        }
    }

    public void ChangeBowIndex (int bowIndex)
    {
        equipBowIndex = bowIndex;
        // Aim speed comes from the bow's ratio times 10; a ratio of 1.2 gives a smoothing rate of
        // 12.
        aimTargetSpeed = Var.bowAimSpeedRatio [equipBowIndex] * 10;
    }

    /// <summary>
    /// Called by name through `Invoke` from `DismissChat0` once the fade-out ends.
    /// </summary>
    public void CheckChat0 ()
    {
        ShowNextChat (0);
    }

    public void CheckChat1 ()
    {
        ShowNextChat (1);
    }

    /// <summary>
    /// Destroys every clone and opponent arrow, then clears the list so that no destroyed
    /// references remain in it.
    /// </summary>
    public void DestroyArrows ()
    {
        foreach (GameObject arrow in arrows) {
            Destroy (arrow);
        }
        arrows.Clear ();
    }

    /************
 * 聊天接口  **
 *************/
    public void DismissChat0 ()
    {
        StartTweenAlpha (1, 0, 0.1f, textChat [0].GetComponent<TweenAlpha> ());
        Invoke ("CheckChat0", 0.1f);
    }
	
    /// <summary>
    /// Right-side counterpart of `DismissChat0`.
    /// </summary>
    public void DismissChat1 ()
    {
        StartTweenAlpha (1, 0, 0.1f, textChat [1].GetComponent<TweenAlpha> ());
        Invoke ("CheckChat1", 0.1f);
    }
    /************
 * 聊天接口 #**
 *************/
    private int[] pending_chat_top = new int[2];			//最旧消息下标
    /// <summary>
    /// One row per side, each holding up to `LENGTH_PENDING` messages in arrival order.
    /// </summary>
    private string[,] pending_chat = new string[2, LENGTH_PENDING];		//消息列队

    public int GetBalloonCount ()
    {
        return balloonCount;
    }

    /// <summary>
    /// Returns the corrected endpoint of the current or last flight.
    /// </summary>
    public Vector3 GetFlyingEndPosition ()
    {
        return targetAimAdjustPosition;
    }

    public Vector3 GetFlyingStartPosition ()
    {
        return startArrowPosition;
    }

    //得到最后玩家射击的方向
    public Vector3 getLastAimDirection ()
    {
        // Despite the name, this returns a world position, not a direction.
        return lastAimPosition;
    }

    /// <summary>
    /// Advances the touch state machine by one frame. Prepare waits for a tap; Idle records where a
    /// press begins and moves to StartTouching. StartTouching and Touching steer the aim while the
    /// button is held, but only Touching fires on release. In Dead, a release after the result is
    /// shown returns the camera, except online.
    /// </summary>
    public void HandleTouchEvent ()
    {	
        switch (gameController.arrowState) {
        case GameState.Prepare:
            if (Input.GetMouseButtonDown (0)) {
                gameController.ChangeState (GameState.Idle);
            }
            break;
        case GameState.Idle:
            if (Input.GetMouseButtonDown (0)) {
                RecordTouchStartPosition ();
                gameController.ChangeState (GameState.StartTouching);
            }
            break;
        case GameState.StartTouching:
            if (Input.GetMouseButtonUp (0)) {
                gameController.ChangeState (GameState.Idle);
            }
            if (Input.GetMouseButtonDown (0)) {
                RecordTouchStartPosition ();
            }
            if (Input.GetMouseButton (0)) {
                UpdateAimVelocity (Input.mousePosition);
                IdleAimVelocity (0.5f);
                UpdateArrowDirection (1f);

                // While steering on our online turn, uploads the current angles at most once per
                // 0.1 s, tagged with the next round index.
                if (GameVar.gameMode == GameMode.VsOnline && GameVar.isMyTurn) {
                    long current_ticks = System.DateTime.Now.Ticks;
                    if (current_ticks - lastUploadAimingTime > 1000000L) {
                        lastUploadAimingTime = current_ticks;
                        GameVar.SetPvpOpponentPara (transform.localEulerAngles, targetTransform.position, GameVar.roundIndex + 1);
                    }
                }
            }
            break;
        case GameState.Touching:
            if (Input.GetMouseButtonDown (0)) {
                RecordTouchStartPosition ();
            }
            if (Input.GetMouseButton (0)) {
                UpdateAimVelocity (Input.mousePosition);
                IdleAimVelocity (0.5f);
                UpdateArrowDirection (1f);
                if (GameVar.gameMode == GameMode.VsOnline && GameVar.isMyTurn == true) {
                    long current_ticks = System.DateTime.Now.Ticks;
                    if (current_ticks - lastUploadAimingTime > 1000000L) {
                        lastUploadAimingTime = current_ticks;
                        GameVar.SetPvpOpponentPara (transform.localEulerAngles, targetTransform.position, GameVar.roundIndex + 1);
                    }
                }
            }
            // Releasing in Touching fires the shot; releasing in StartTouching only goes back to
            // Idle.
            if (Input.GetMouseButtonUp (0)) {
                StartFire ();
            }
            break;
        case GameState.Dead:
            // Online matches advance from Dead through the `timeDeadFloating` countdown in
            // `Update` instead of a tap.
            if (GameVar.gameMode != GameMode.VsOnline && showResulted) {
                if (Input.GetMouseButtonUp (0)) {
                    shoot_result.text = string.Empty;
                    gameController.ChangeState (GameState.CameraMoveBack);
                }
            }
            break;
        }
    }

    public bool HasEquipNavigator ()
    {
        //判断是否使用了导航仪
        return hasEquipNavigator;
    }

    public bool HasEquipStabilizer ()
    {
        return hasEquipStabilizer;
    }

    /// <summary>
    /// Makes idle sway. Once the smoothed velocity is within 0.01 of its target, it picks a new
    /// random target in a square of half-width 10*ratio/20, which is 0.25 at ratio 0.5 and 0.5 at
    /// ratio 1, so the aim drifts continuously.
    /// </summary>
    private void IdleAimVelocity (float ratio)
    {
        //箭头刚生成的时候，箭头的准心和靶范围的准心的结合
        if (Vector3.Distance (aimTargetVelocity, aimVelocity) < 0.01f) {
            float rand = aimVelocityLength * ratio / 20f;
            aimTargetVelocity = new Vector3 (Random.Range (-rand, rand), Random.Range (-rand, rand), 0f);
        }
    }
	
    /// <summary>
    /// Resets per-round state. `Reset` rewinds the live arrow, `DestroyArrows` removes leftover
    /// arrows, and the turn length is chosen by game mode.
    /// </summary>
    public void Init ()
    {
        isOpponentTurn = false;
        timer_vsonline = 0;
        timer = 0;
        roundTimer = 0;
        // The slow-connection notice is hidden at the start of every round.
        textConnectionIsSlow.SetActiveRecursively (false);
        Reset ();
        DestroyArrows ();
        if (GameVar.gameMode == GameMode.VsOnline) {
            TIME_TOTAL = 25;
        } else {
            TIME_TOTAL = 10;
        }
    }

    /// <summary>
    /// Returns the instance set in the most recent `Awake`, which may be null before any has run.
    /// </summary>
    public static PlayerAiming Instance ()
    {
        return _instance;
    }

    public bool isArrowHitGround ()
    {
        return isHitGround;
    }

    public bool IsDistanceNotEnough ()
    {
        return isDistanceNotEnough;
    }

    /// <summary>
    /// True within 0.031 of the target centre, roughly half of the 0.061 innermost ring used by
    /// `ResultCalc`.
    /// </summary>
    private bool IsTargetCenter (Vector3 aimPos)
    {
        return Vector3.Distance (targetTransform.position, aimPos) < 0.031;//有个系数
    }

    public bool IsTargetCenterShoot ()
    {
        return isTargetCenterShoot;
    }
    //万向瞄器的位置同步 
    public void OnDrawGizmos ()
    { 
        Gizmos.color = Color.white;
        Gizmos.DrawLine (posStart, posEnd);
        Gizmos.color = Color.green;
        Gizmos.DrawLine (transform.position, posHit);
        if (aimingSignTransform != null) {
            Gizmos.color = Color.red;
            Gizmos.DrawLine (transform.position, aimingSignTransform.position);
        }
    }

    /// <summary>
    /// Applies the saved arrow type and hides both character models; `Update` re-enables the right
    /// model on the next frame.
    /// </summary>
    void OnEnable ()
    {
        ChangeArrowIndex (GameVar.GetArrowIndex ());
        playerMale.SetActiveRecursively (false);
        playerFemale.SetActiveRecursively (false);

    }

    /// <summary>
    /// Zeroing both velocities makes each new drag start from rest instead of carrying over the
    /// previous movement.
    /// </summary>
    private void RecordTouchStartPosition ()
    {
        //触摸的坐标
        Vector3 vector = Input.mousePosition;
        touchInitPos.Set (vector.x, vector.y, 0);
        aimTargetVelocity.Set (0, 0, 0);
        aimVelocity.Set (0, 0, 0);
    }

    //复原
    public void Reset ()
    {
        arrowTransform.gameObject.SetActiveRecursively (false);
        //防止是玩家太过刁蛮 快速射击 所以初始化射箭的位置
        arrowTransform.position = startArrowPosition;
        arrowTransform.rotation = Quaternion.LookRotation (targetTransform.position - arrowTransform.position);
        arrowFollowSecond.gameObject.SetActiveRecursively (false);
        ResetPlayerAiming ();
    }

    /// <summary>
    /// Clears both aim velocities and faces `targetOffset`, so the next aim begins near straight
    /// ahead.
    /// </summary>
    private void ResetPlayerAiming ()
    {
        aimVelocity = new Vector3 (0, 0, 0);
        aimTargetVelocity = new Vector3 (0, 0, 0);
        transform.LookAt (transform.position + targetOffset);
    }

    /// <summary>
    /// Scores by ring distance from the target centre in steps of 0.061. Distance under 0.061
    /// scores 10, under 0.122 scores 9, and so on down to 1 under 0.61; anything farther is -1.
    /// Example: 0.15 first passes at i=3 (0.183), giving 8. Reward and Gift always return -1,
    /// because their points come from `BalloonShoot`.
    /// </summary>
    private int ResultCalc (Vector3 aimPos)
    {
        if (GameVar.gameMode == GameMode.Reward || GameVar.gameMode == GameMode.Gift) {
            return -1;
        }
        float distance = Vector3.Distance (targetTransform.position, aimPos);
        for (int i = 1; i < 11; i++) {
            if (distance < i * 0.061f) {
                return (11 - i);
            }
        }
        return -1;
    }

    public void SetAimingSignTransform (Transform aimSign)
    {
        aimingSignTransform = aimSign;
    }

    public void SetBalloonCount (int count)
    {
        balloonCount = count;
    }

    public void SetHasEquipNavigator (bool use)
    {
        hasEquipNavigator = use;
    }

    /// <summary>
    /// While equipped, the aim speed uses the next bow's ratio; at the top bow index (6 and above)
    /// it is fixed at 15. Example: bow index 2 gives `Var.bowAimSpeedRatio[3]*10`.
    /// </summary>
    public void SetHasEquipStabilizer (bool use)
    {
        hasEquipStabilizer = use;
        if (use) {
            equipBowIndex = GameVar.GetBowEquipIndex ();
            int nextEquip = equipBowIndex + 1;
            if (nextEquip >= 7) {
                aimTargetSpeed = 1.5f * 10;
            } else
                aimTargetSpeed = Var.bowAimSpeedRatio [equipBowIndex + 1] * 10;
        }
    }

    /// <summary>
    /// Sets up an opponent turn from an aim offset relative to the target. The opponent's wind push
    /// is |airSpeed| minus arrow stability, floored at 0 and signed against the wind. Example:
    /// airSpeed 3 and stability 1 give 2, which becomes -2. On the opponent's first shot, the aim
    /// sweeps toward the computed angles over 2 to 5 s. Otherwise an automatic arrow is spawned
    /// that calls `VSAddScore` when it finishes.
    /// </summary>
    public void SetVsTarget (bool isOpponentFirstShoot, Vector3 aimPos)
    {
        isOpponentTurn = true;
        opponentAimTargetOriginal = aimPos;
        // The current angles are saved here because `CalculateVSTargetAngles` zeroes the rotation;
        // they are restored below and used as the start of the sweep.
        Vector3 localEuler = transform.localEulerAngles;
        Vector3 targetAimPos = targetTransform.position + aimPos;
        opponentTargetPos = targetAimPos;
        //射击点角度是得到对方的角度
        opponentAirEffect = Mathf.Abs (GameVar.airSpeed) - Var.arrowStability [equipArrowIndex];
        if (opponentAirEffect < 0) {
            opponentAirEffect = 0;
        } else {
            opponentAirEffect *= GameVar.airSpeed >= 0 ? -1 : 1;
        }

        if (isOpponentFirstShoot) {
            CalculateVSTargetAngles (targetAimPos);
            if (opponentTargetInterpolater == null) {
                // Created once with placeholder values, then re-initialised each turn with a
                // random duration.
                opponentTargetInterpolater = Interpolator.CREATE (Interpolator.EaseType.Linear, 0, 1, 1);
            }
            opponentTargetInterpolater.Init (0, 1, Random.value * 3 + 2); 
            gameController.ChangeState (GameState.StartTouching);

            //对方射箭
        } else {
            GameObject arrow = Instantiate (arrowObject) as GameObject;
            //寻找箭，并且瞄准箭靶

            posStart = targetAimPos;
            arrow.layer = 0;
            arrow.GetComponent<TrailRenderer> ().time = 0.5f;

            ArrowTypeChanger arrowChanger = arrow.GetComponent<ArrowTypeChanger> ();
            arrowChanger.arrows = arrowMaterials;
            arrowChanger.ChangeArrow (equipArrowIndex, false);

            ArrowAuto arrowAuto = arrow.GetComponent<ArrowAuto> ();
            arrowAuto.SetOnFinished (new EventDelegate (this, "VSAddScore"));
            // The arrow starts 10 units of z before the aim point: when the z gap is 30, the lerp
            // factor is 1-10/30, about 0.667.
            arrowAuto.Init (gameController, targetTransform, Vector3.Lerp (startArrowPosition, targetAimPos, 1 - (10 / (targetAimPos.z - startArrowPosition.z))), targetAimPos, 0.3f);


            arrow.transform.LookAt (targetAimPos);
            arrows.Add (arrow);
        }

        // Restores the pose from before `CalculateVSTargetAngles` so the sweep begins where the
        // aim actually was.
        transform.localEulerAngles = localEuler;
        //当前射击点
        opponentTargetStartEulerAngle.x = MathUtil.ClampAngle (localEuler.x, -180, 180);
        opponentTargetStartEulerAngle.y = MathUtil.ClampAngle (localEuler.y, -180, 180);
        opponentTargetStartEulerAngle.z = localEuler.z;


    }

    /// <summary>
    /// Only the live arrow is compared with its current active state before switching; the follower
    /// is set every call.
    /// </summary>
    private void ShowArrowAndJoyStick (bool arrowShow)
    {
        //显示箭和瞄准箭
        if (arrowTransform.gameObject.active != arrowShow) {
            arrowTransform.gameObject.SetActiveRecursively (arrowShow);
        }
        arrowFollowSecond.gameObject.SetActiveRecursively (arrowShow);
    }

    /// <summary>
    /// Queues a chat line for the left or right label. When the game is over, both queues are
    /// emptied and the message is dropped. Text is cut to three lines, and a message equal to the
    /// newest queued one on that side is skipped; messages already on screen are no longer in the
    /// queue. Display starts right away only when the label is idle, and otherwise the dismiss
    /// chain picks the message up.
    /// </summary>
    public void ShowChatByText (string msg, bool is_left)
    {
        if (gameController.IsGameOver ()) {//遊戲結束清空聊天
            pending_chat_top [0] = 0;
            pending_chat_top [1] = 0;
            return;
        }
        if (Utils.isNull (msg)) {//无效消息
            return;
        }
        msg = FixString (msg);
        int j = 1;
        if (is_left) {//0.左侧，1.右侧
            j = 0;
        }
        if (pending_chat_top [j] > 0 && pending_chat [j, pending_chat_top [j] - 1].Equals (msg)) {//若跟之前重复则不再显示
            return;
        }
        if (pending_chat_top [j] < LENGTH_PENDING) {//未满可加入缓存
            // Resets a negative count to 0 before it is used as an index.
            if (pending_chat_top [j] < 0) {
                pending_chat_top [j] = 0;			//不知为何会出现负值
            }
            pending_chat [j, pending_chat_top [j]++] = msg;//先加入缓存
            if (!textChat [j].gameObject.active) {//没显示则显示
                ShowNextChat (j);
            }
        } 
    }

    /// <summary>
    /// Shows the shot result and records it. In Reward and Gift, a score of 0 or less shows MISS;
    /// otherwise -1 shows MISS. An online bullseye scoring 10 is shown as 12: `AddScore` still gets
    /// 10, but the per-round score array gets 12. Any stabilizer or navigator is used up here, and
    /// the popup tweens restart from their beginning.
    /// </summary>
    private void ShowResult (Vector3 aimPos)
    {
        showResulted = true;
        int bonus = 0;
        if (GameVar.gameMode == GameMode.Reward || GameVar.gameMode == GameMode.Gift) {
            if (score <= 0) {
                shoot_result.transform.FindChild ("icon").gameObject.SetActive (false);
                shoot_result.text = "MISS";
            } else {
                shoot_result.text = "+" + score;
            }
        } else {
            if (score == -1) {
                //在射击结果FindChild("icon")中取得对象
                shoot_result.transform.FindChild ("icon").gameObject.SetActive (false);
                shoot_result.text = "MISS";
            } else {
                // The +2 bonus applies only when a 10 is also inside the 0.031 centre radius.
                if (GameVar.gameMode == GameMode.VsOnline && isTargetCenterShoot && score == 10) {
                    shoot_result.text = "12";
                    shoot_result.transform.FindChild ("icon").gameObject.SetActive (false);
                    bonus = 2;
                } else {
                    shoot_result.text = string.Empty + score;
                    shoot_result.transform.FindChild ("icon").gameObject.SetActive (false);
                }
            }
        }
        gameController.AddScore (score);
        // Used equipment is turned off and reported to `GameVar`; after the stabilizer, the bow
        // index is read again from the saved equipment.
        if (hasEquipStabilizer) {
            hasEquipStabilizer = false;
            GameVar.SetEquipStatus (2, 2, 0);
            equipBowIndex = GameVar.GetBowEquipIndex ();
        }
        if (hasEquipNavigator) {
            hasEquipNavigator = false;
            GameVar.SetEquipStatus (2, 1, 0);
        }

        shoot_result.gameObject.active = true;
        shoot_result.transform.localPosition = aimPos;
        TweenPosition shootResultTweenPos = shoot_result.GetComponent<TweenPosition> ();
        TweenAlpha shootResultTweenAlpha = shoot_result.GetComponent<TweenAlpha> ();
        TweenScale shootResultTweenScale = shoot_result.GetComponent<TweenScale> ();
        //将游戏得分数显示在最上面
        shootResultTweenPos.ResetToBeginning ();
        shootResultTweenAlpha.ResetToBeginning ();
        shootResultTweenScale.ResetToBeginning ();
        shootResultTweenPos.PlayForward ();
        shootResultTweenAlpha.PlayForward ();
        shootResultTweenScale.PlayForward ();
        //匹配玩家得分
        GameVar.SetTwoScoreArray (gameController.IsMyTurn (), GameVar.roundIndex, score + bonus);
    }

    private Vector3 GetWorldPos ()
    {
        Vector3 screenPos = Input.mousePosition;
        Ray ray = Camera.main.ScreenPointToRay (screenPos);
        RaycastHit hit;
        int distance = 1000000;
        if (Physics.Raycast (ray, out hit, distance, 0)) {
            return hit.transform.position;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Fires once per shot, guarded by `isShooting`, and works out where the arrow will end. A
    /// target farther than bow range plus 1 is a miss that falls short: with range 20 and the
    /// target at z 22, 21 &lt; 22. Opponent shots in Vs mode go straight to their stored offset.
    /// Player shots are projected onto the target plane, then either snapped to the centre by the
    /// navigator or pushed by wind. The function then scores the shot, sets up the flight
    /// interpolator and camera effect, and enters Flying.
    /// </summary>
    private void StartFire ()
    {
        if (!isShooting) {
            isShooting = true;
            if (Var.bowDistance [equipBowIndex] + 1 < targetTransform.position.z) {//射击点阈值修正
                score = -1;
                isDistanceNotEnough = true;

            } else {
                isDistanceNotEnough = false;
            }

            if (GameVar.gameMode == GameMode.Vs && isOpponentTurn) {
                targetAimAdjustPosition = opponentAimTargetOriginal + targetTransform.position;
                isDistanceNotEnough = false;
            } else {
                // Going through screen space keeps the aimed point under the same pixel while its
                // depth is moved to the target's plane.
                Vector3 screenAimPos = Camera.main.WorldToScreenPoint (lastAimPosition);
                screenAimPos.z = targetTransform.position.z;
                targetAimPosition = Camera.main.ScreenToWorldPoint (screenAimPos);//最后玩家的线在世界坐标中的点
                if (isDistanceNotEnough) {
                    targetAimPosition.z = Var.bowDistance [equipBowIndex];//玩家目标的Z=规定值
                } else {
                    targetAimPosition.z = targetTransform.position.z;
                }

                //校正准心   
                //由导航仪得出的校正位置
                if (GameVar.gameMode != GameMode.Reward && GameVar.gameMode != GameMode.Gift && hasEquipNavigator && !isDistanceNotEnough) {
                    targetAimPosition = targetTransform.position;
                    targetAimAdjustPosition.Set (targetAimPosition.x, targetAimPosition.y, targetAimPosition.z);
                } else {
                    // Net wind is |airSpeed| minus arrow stability, floored at 0 and pushing
                    // against the wind direction; each unit shifts x by one ring width of 0.061.
                    float airEffect = Mathf.Abs (GameVar.airSpeed) - Var.arrowStability [equipArrowIndex];
                    if (airEffect < 0) {
                        airEffect = 0;
                    } else {
                        airEffect *= GameVar.airSpeed >= 0 ? -1 : 1;
                    }
                    targetAimAdjustPosition.Set (targetAimPosition.x + airEffect * 0.061f, targetAimPosition.y, targetAimPosition.z);
                }

                // Only player shots use up an arrow; the Vs opponent branch above skips this.
                gameController.AddArrow (-1);
                // On our online turn the endpoint is sent to the opponent; on theirs, the received
                // endpoint replaces the local one.
                if (GameVar.gameMode == GameMode.VsOnline) {
                    if (GameVar.isMyTurn) {
                        GameVar.SetPvpOpponentPara (targetAimAdjustPosition, targetTransform.position, GameVar.roundIndex + 1);
                    } else {
                        targetAimAdjustPosition = GameVar.pvpAimPos;
                        screenAimPos = Camera.main.WorldToScreenPoint (GameVar.pvpAimPos);
                        screenAimPos.z = targetTransform.position.z;
                        targetAimPosition = Camera.main.ScreenToWorldPoint (screenAimPos);

                    }
                }
            }
            showResulted = false;
            arrowTransform.position = startArrowPosition;
            //箭应对准玩家对靶心的瞄准，由此形成一个整体
            arrowTransform.rotation = Quaternion.LookRotation (targetAimAdjustPosition - startArrowPosition);



            //射击点校正
            Vector3 fireAimPosition = new Vector3 (targetAimAdjustPosition.x, targetAimAdjustPosition.y, targetTransform.position.z);

            // Shots that fall short keep the -1 set above. In Reward and Gift, `ResultCalc`
            // returns -1, so those shots always take the miss branch below.
            if (!isDistanceNotEnough) {
                score = ResultCalc (fireAimPosition);//经过校正后的射击情况

            }
            isHitGround = false;//箭坠地标志

            if (score != -1) {
                isTargetCenterShoot = IsTargetCenter (fireAimPosition);
                if (GameVar.gameMode == GameMode.VsOnline && gameController.IsMyTurn ()) {
                    GameVar.SetRingCount (isTargetCenterShoot ? 11 : score);
                }

                //声音是根据箭头射击的位置和射击点得出相应的音效
                if (isTargetCenterShoot || gameController.IsLastArrow (score)) {
                    gameController.soundManager.PlaySound (SoundIds.SOUND_SHOOT_LONG);
                    flyingEffect = 0;
                } else {
                    gameController.soundManager.PlaySound (SoundIds.SOUND_SHOOT);
                    flyingEffect = 2;
                }
                // Flight time grows with target depth: 0.4*30/20 = 0.6 s for a target at z 30.
                float effectDuration = 0.4f * targetTransform.position.z / 20;
                arrowInterpolator = Interpolator.CREATE (Interpolator.EaseType.Linear, 0, 1, effectDuration);
                cameraSlowMoveEffect.InitSlowEffect (flyingEffect, effectDuration);
                // Starting the interpolator 40% in for the long effect, or 2% for the normal one,
                // shortens the visible flight.
                if (flyingEffect == 0) {
                    arrowInterpolator.Update (effectDuration * 0.4f);
                } else if (flyingEffect == 2) {
                    arrowInterpolator.Update (effectDuration * 0.02f);
                }
            } else {
                gameController.soundManager.PlaySound (SoundIds.SOUND_SHOOT);
                //箭坠地效果动画
                float arrowMoveTime = 0.5f;

                if (isDistanceNotEnough) {
                    flyingEffect = 4;
                } else {
                    flyingEffect = 2;
                }
                // A missed arrow drifts at 0.3 of its path per 0.5 s, which is 0.6 of the path per
                // second, once it reaches the Dead state.
                targetAimSpeed = 0.3f * (targetAimAdjustPosition - startArrowPosition) / arrowMoveTime;
                if (targetAimAdjustPosition.y < 0) {
                    // An endpoint below ground is cut to where the path crosses y 0: a start
                    // height of 1.4 and an end height of -0.6 give 1.4/2.0 = 0.7.
                    float ratio = startArrowPosition.y / (startArrowPosition.y - targetAimAdjustPosition.y);
                    targetAimAdjustPosition = MathUtil.LerpX (startArrowPosition, targetAimAdjustPosition, ratio);
                    isHitGround = true;
                    arrowInterpolator = Interpolator.CREATE (Interpolator.EaseType.Linear, 0, 1, arrowMoveTime);
                } else {

                    isHitGround = false;
                    arrowInterpolator = Interpolator.CREATE (Interpolator.EaseType.Linear, 0, 1, arrowMoveTime);
                }

                cameraSlowMoveEffect.InitSlowEffect (flyingEffect, arrowMoveTime);
                arrowInterpolator.Update (arrowMoveTime * 0.02f);
            }

            gameController.ChangeState (GameState.Flying);
        }
    }

    /// <summary>
    /// Shows the oldest queued message for side j and shifts the rest up one slot. It fades the
    /// label in over 0.2 s and schedules `DismissChat0` or `DismissChat1` after 1.5 s. That
    /// dismissal calls back here, so messages show one by one until the queue is empty and the
    /// label is hidden.
    /// </summary>
    private void ShowNextChat (int j)
    {
        if (pending_chat_top [j] <= 0) {						//没有消息则不显示
            textChat [j].gameObject.SetActiveRecursively (false);
            return;
        }
        string nextMsg = pending_chat [j, 0];
        pending_chat_top [j]--;
        for (int i = 0; i < pending_chat_top[j]; i++) {	//所有消息往上移
            pending_chat [j, i] = pending_chat [j, i + 1];
        }
        textChat [j].gameObject.SetActiveRecursively (true);
        textChat [j].text = nextMsg;
        textChat [j].MakePixelPerfect ();
        StartTweenAlpha (0, 1, 0.2f, textChat [j].GetComponent<TweenAlpha> ());
        //1.5秒后隐藏
        Invoke ("DismissChat" + j, 1.5f);
    }

    //聊天
    private string FixString (string msg)
    {
        msg = msg.Trim ();
        char[] splitter = { '\n' };
        string[] tokens = msg.Split (splitter);
        if (tokens.Length > 3) {
            return tokens [0].Trim () + "\n" + tokens [1].Trim () + "\n" + tokens [2].Trim () + "\n...";
        }
        return msg;
    }

    /// <summary>
    /// Reconfigures the tween and restarts it from the beginning, so a tween that is already
    /// running is cut off and replayed.
    /// </summary>
    private void StartTweenAlpha (float a, float b, float duration, TweenAlpha action)
    {
        action.enabled = true;
        action.from = a;										//alpha由a变化到b
        action.to = b;
        action.duration = duration;								//a变到b需要的时间
        action.ResetToBeginning ();
        action.PlayForward ();
    }

    /// <summary>
    /// Leaves a copy of the live arrow at its final pose, tail included, on layer 0. Its offset is
    /// set from the score, or -1 in Reward and Gift. The clone is added to `arrows` so that
    /// `DestroyArrows` can remove it later.
    /// </summary>
    private void ArrowClone ()
    {
        GameObject go = Instantiate (arrowObject) as GameObject;
        go.layer = 0;
        go.transform.position = arrowTransform.position;
        go.transform.rotation = arrowTransform.rotation;

        ArrowTypeChanger changer = go.GetComponent<ArrowTypeChanger> ();
        changer.arrows = arrowMaterials;
        changer.ChangeArrow (equipArrowIndex, false);
        ArrowAuto auto = go.GetComponent<ArrowAuto> ();

        auto.targetTransform = targetTransform;
        auto.gameController = gameController;
        if (GameVar.gameMode == GameMode.Reward || GameVar.gameMode == GameMode.Gift) {
            auto.SetOffset (-1, targetAimSpeed);
        }else {
            auto.SetOffset(score, targetAimSpeed);
        }

        Transform tail = go.transform.Find ("arrowTail");
        tail.gameObject.layer = 0;
        tail.position = arrowTail.position;
        tail.rotation = arrowTail.rotation;
        if (changer.arrowDefault != null) {
            changer.arrowDefault.gameObject.layer = 0;
        }

        arrows.Add (go);
    }

    //射击倒计时
    //计时条变绿
    private void TimeCountingDown ()
    {
        if (GameVar.gameMode == GameMode.VsOnline) {//联网对战才显示倒计時
            if (gameController.arrowState == GameState.Idle || gameController.arrowState == GameState.StartTouching || gameController.arrowState == GameState.Touching) {
                timer += Time.deltaTime;//双方倒计时
                float time = TIME_TOTAL - timer;
                time = Mathf.Clamp (time, 0f, TIME_TOTAL);
                if (GameVar.isMyTurn) {
                    spriteTimeCountingDownVs_add.transform.parent.gameObject.SetActive (true);
                    spriteTimeCountingDownVs.gameObject.SetActive (false);

                    SetTimeCirclePos ();
                    spriteTimeCountingDownVs_add.fillAmount = 0.8f * time / TIME_TOTAL;
                } else {
                    spriteTimeCountingDownVs_add.transform.parent.gameObject.SetActive (false);
                    spriteTimeCountingDownVs.gameObject.SetActive (true);

                    spriteTimeCountingDownVs.fillAmount = time / TIME_TOTAL;
                    if (time < 1) {
                        // The `"{0:#.0}"` format drops the leading zero below 1, so 0.5 prints as
                        // ".5"; the '0' prefix makes it "0.5".
                        textTimeCountingDownVs.text = '0' + string.Format ("{0:#.0}", time);
                    } else {
                        textTimeCountingDownVs.text = string.Format ("{0:#.0}", time);
                    }

                }
            }
            if (gameController.arrowState == GameState.Flying) {
                spriteTimeCountingDownVs_add.transform.parent.gameObject.SetActive (false);
            }

            roundTimer += Time.deltaTime;
        } else {
            switch (gameController.arrowState) {
            case GameState.Flying:
                spriteTimeCountingDown_add.transform.parent.gameObject.SetActive (false);
                spriteTimeCountingDown.gameObject.SetActive (false);
                break;
            case GameState.Prepare:
            case GameState.Idle:
            case GameState.StartTouching:	
            case GameState.CameraMoveBack:	
                spriteTimeCountingDown_add.transform.parent.gameObject.SetActive (false);
                timer = 0;
                textTimeCountingDown.text = string.Format ("{0:#.0}", TIME_TOTAL);
                spriteTimeCountingDown.fillAmount = 1;
                spriteTimeCountingDown.gameObject.SetActive (false);
                break;
            case GameState.Touching:
                //射击者的射击时间 单人游戏 直接进入倒计时
                timer += Time.deltaTime;
                float time = TIME_TOTAL - timer;
                time = Mathf.Clamp (time, 0f, TIME_TOTAL);
                spriteTimeCountingDown.fillAmount = time / TIME_TOTAL;
                SetTimeCirclePos ();

                spriteTimeCountingDown_add.transform.parent.gameObject.SetActive (true);
                spriteTimeCountingDown_add.fillAmount = 0.8f * time / TIME_TOTAL;

                if (time < 1) {
                    textTimeCountingDown.text = '0' + string.Format ("{0:#.0}", time);
                    spriteTimeCountingDown.gameObject.SetActive (false);
                } else {
                    textTimeCountingDown.text = string.Format ("{0:#.0}", time);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Places the countdown ring over the current bow's sign child, named "sign" plus bow index+1.
    /// It projects that child to the screen and back into the UI camera's world. The ring's color
    /// shades from red at empty to green at full according to its fill.
    /// </summary>
    private void SetTimeCirclePos ()
    {
        Transform signTransform = playerchangeequiptment.bowDefault.transform.FindChild ("sign" + (playerchangeequiptment.bowIndex + 1));
        Vector3 signPos = Camera.main.WorldToScreenPoint (signTransform.position);
        signPos.z = 0;
        if (GameVar.gameMode == GameMode.VsOnline) {
            Vector3 signTimerPos = UICamera.FindCameraForLayer (spriteTimeCountingDownVs_add.gameObject.layer).camera.ScreenToWorldPoint (signPos);
            spriteTimeCountingDownVs_add.transform.parent.gameObject.transform.position = signTimerPos;
            spriteTimeCountingDownVs_add.color = Color.Lerp (Color.red, Color.green, spriteTimeCountingDownVs_add.fillAmount);
        } else {
            Vector3 signTimerPos = UICamera.FindCameraForLayer (spriteTimeCountingDown_add.gameObject.layer).camera.ScreenToWorldPoint (signPos);
            spriteTimeCountingDown_add.transform.parent.gameObject.transform.position = signTimerPos;
            spriteTimeCountingDown_add.color = Color.Lerp (Color.red, Color.green, spriteTimeCountingDown_add.fillAmount);
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (gameController.arrowState == GameState.Prepare || gameController.arrowState == GameState.Flying) {
            if (GameVar.GetCharacterIndex () == 1) {
                if (!playerFemale.active) {
                    playerFemale.SetActiveRecursively (true);
                    playerMale.SetActiveRecursively (false);
                    playerAnimation = playerFemale.GetComponent<PlayerAnimation> ();
                }
            } else {
                if (!playerMale.active) {
                    playerMale.SetActiveRecursively (true);
                    playerFemale.SetActiveRecursively (false);
                    playerAnimation = playerMale.GetComponent<PlayerAnimation> ();
                }
                playerBody.SetActiveRecursively (true);
            }
        } else {
            if (!playerMale.active) {
                handRenderer.material = handMaterials [GameVar.GetCharacterIndex ()];
                playerMale.SetActiveRecursively (true);
                playerFemale.SetActiveRecursively (false);
                playerAnimation = playerMale.GetComponent<PlayerAnimation> ();
            }
        }


        if (gameController.paused) {
            return;
        }
        TimeCountingDown ();
        switch (gameController.arrowState) {
        case GameState.Prepare:
            ShowArrowAndJoyStick (false);
            isShooting = false;
            break;
        case GameState.Idle:
            // Once 1.5 s of Idle time pass on an online opponent turn, a random firing time is
            // picked and the opponent starts aiming.
            timer_vsonline += Time.deltaTime;
            ShowArrowAndJoyStick (false);
            if (GameVar.gameMode == GameMode.VsOnline && !GameVar.isMyTurn) {
                if (timer_vsonline > 1.5f) {
                    randomTime = Random.Range (3, TIME_TOTAL);
                    gameController.ChangeState (GameState.StartTouching);
                }
            } else {
                // On our online turn, reaching the time limit while still in Idle fires the shot
                // automatically.
                if (GameVar.gameMode == GameMode.VsOnline && GameVar.isMyTurn && timer > TIME_TOTAL) {
                    StartFire ();
                }
                UpdateArrowDirection (0.5f);
            }
            IdleAimVelocity (1f);
            isShooting = false;
            break;
        case GameState.Touching:
            ShowArrowAndJoyStick (false);
            // Our shots, or any shot outside online play, fire at the time limit; an online
            // opponent's shot fires at `randomTime` instead.
            if (timer > TIME_TOTAL && (GameVar.gameMode != GameMode.VsOnline || gameController.IsMyTurn ())) {
                StartFire ();
            } else
            if (timer > randomTime && GameVar.gameMode == GameMode.VsOnline && !gameController.IsMyTurn ()) {
                StartFire ();
            }

            // After our online time runs out, the current angles are uploaded every frame.
            if (GameVar.gameMode == GameMode.VsOnline && GameVar.isMyTurn) {
                if (timer > TIME_TOTAL) {
                    GameVar.SetPvpOpponentPara (transform.localEulerAngles, targetTransform.position, GameVar.roundIndex + 1);
                }
            }
            break;
        case GameState.Flying:
            // The arrow appears and moves only after the bow-release animation has played.
            if (playerAnimation.IsFireAnimationPlayed ()) {
                arrowTransform.gameObject.SetActiveRecursively (true);
                if (flyingEffect == 0 || flyingEffect == 2) {
                    arrowFollowSecond.gameObject.SetActiveRecursively (false);
                } else {			
                    arrowFollowSecond.gameObject.SetActiveRecursively (true);
                    arrowFollowSecond.GetComponent<TrailRenderer> ().time = 0.05f;
                }
                UpdateFiring ();
            }
            break;
        case GameState.Dead:
            // A hit hides both arrows. A miss drifts by `targetAimSpeed` until it reaches ground
            // level, with the follower's rotator spinning while it moves.
            if (score != -1) {
                arrowFollowSecond.gameObject.SetActiveRecursively (false);
                arrowTransform.gameObject.SetActiveRecursively (false);
            } else {
                if (arrowTransform.position.y <= 0) {
                    arrowFollowSecondRotator.enabled = false;
                } else {
                    //直接动画处理，所以这里加
                    arrowTransform.position += Time.deltaTime * targetAimSpeed;
                    arrowFollowSecondRotator.enabled = true;
                }
                arrowTransform.gameObject.SetActiveRecursively (false);
                arrowFollowSecond.gameObject.SetActiveRecursively (true);
                arrowFollowSecond.GetComponent<TrailRenderer> ().time = 0.5f;
            }

            // On the first Dead frame, the countdown starts, the arrow is cloned and the result
            // appears 50 pixels above screen centre.
            if (showResulted == false) {
                timeDeadFloating = 2.5f;
                ArrowClone ();
                ShowResult (new Vector3 (Screen.width / 2, Screen.height / 2 + 50, Camera.main.transform.position.z));
            }
            timeDeadFloating -= Time.deltaTime;
            // After 2.5 s online: a decided result ends the game. A queued later round replaces
            // the current turn, round, data and wind. Otherwise, if the opponent just shot, play
            // moves to our turn of the next round.
            if (GameVar.gameMode == GameMode.VsOnline && timeDeadFloating < 0) {
                GameVar.gameResult = GameVar.CalcuGameResult ();
                if (GameVar.gameResult != -1) {
                    gameController.CheckGameEnd ();
                } else if (GameVar.pvpNextRoundIndex != -1 && GameVar.pvpNextRoundIndex > GameVar.roundIndex) {
                    GameVar.isMyTurn = GameVar.pvpNextIsMyTurn;
                    GameVar.roundIndex = GameVar.pvpNextRoundIndex;
                    GameVar.vsOnlineData = GameVar.pvpNextRoundData;
                    if (GameVar.pvpNextRoundData != null) {
                        GameVar.airSpeed = GameVar.pvpNextRoundData.WindSpeed;
                    } else {
                        GameVar.airSpeed = 0f;
                    }
                    gameController.StartVsOnlineRound ();
                    GameVar.pvpNextRoundIndex = -1;

                } else {
                    if (GameVar.isMyTurn == false) {
                        GameVar.pvpType = -1;
                        GameVar.pvpNextRoundIndex = -1;
                        GameVar.isMyTurn = true;
                        GameVar.roundIndex = GameVar.roundIndex + 1;
                        GameVar.SetVSOnlineData ();

                        if (GameController.Instance () != null) {
                            GameController.Instance ().StartVsOnlineRound ();
                        }
                    }
                }
            }
            break;
        case GameState.CameraMoveBack:
            ResetPlayerAiming ();
            break;
        }

        // Vs mode blends the opponent aim every frame. Online opponent turns use `pvpType`: -1
        // makes random sway, 1 eases the angles toward the received values, and 2 fires; repeated
        // fire calls return early through the `isShooting` latch.
        if (GameVar.gameMode == GameMode.Vs) {
            UpdateVSAiming ();
        } else if (GameVar.gameMode == GameMode.VsOnline && !GameVar.isMyTurn) {

            if (GameVar.pvpType == -1) {
                float rand = aimVelocityLength * 0.5f / 20f;
                aimTargetVelocity = new Vector3 (Random.Range (-rand, rand), Random.Range (-rand, rand), 0f);
                UpdateArrowDirection (0.5f);
            } else if (GameVar.pvpType == 1) {
                ChangeArrowIndex (GameVar.pvpArrowIndex);
                // Moving by a Time.deltaTime fraction each frame gives an exponential approach
                // rather than a fixed-length sweep.
                transform.localEulerAngles = Vector3.Lerp (transform.localEulerAngles, GameVar.pvpAimPos, Time.deltaTime);
            } else if (GameVar.pvpType == 2) {
                ChangeArrowIndex (GameVar.pvpArrowIndex);
                StartFire ();
            }    
        } 
    }

    /// <summary>
    /// Turns the drag into a target velocity of magnitude up to `aimVelocityLength`. A 100-pixel
    /// drag with scale 250 gives 4, and a 300-pixel drag gives 12, which is capped at 10. The later
    /// steps rescale the vector to length 10*`touchLength`, which only matters when the cap
    /// applies.
    /// </summary>
    private void UpdateAimVelocity (Vector3 touchNowPos)
    {
        Vector3 touchMoveDelta = touchNowPos - touchInitPos;
        aimTargetVelocity = touchMoveDelta;
        aimTargetVelocity = aimTargetVelocity.normalized * 2;
        aimTargetVelocity.z = 0;

        aimTargetVelocity = aimVelocityLength * (touchMoveDelta / aimTouchScale);
        aimTargetVelocity.z = 0;

        float touchLength = 0;
        if (aimTargetVelocity.magnitude > aimVelocityLength) {
            aimTargetVelocity = aimTargetVelocity.normalized * aimVelocityLength;
            touchLength = 1;
        } else {
            touchLength = aimTargetVelocity.magnitude / aimVelocityLength;
        }
        //玩家活动范围的最大值，确定行动杆的行动范围
        touchLength = Mathf.Clamp (touchLength, 0f, 1f);
        aimTargetVelocity = aimTargetVelocity.normalized * aimVelocityLength * touchLength;

    }

    /// <summary>
    /// Eases `aimVelocity` toward its target, nudges the point ahead of the bow by it, and clamps
    /// that point to a fixed world window. It then turns this transform toward the point and
    /// records the sign's position. The lerp factor is ratio*speed*dt: 1*10/60 is about 0.17 per
    /// frame at 60 fps.
    /// </summary>
    private void UpdateArrowDirection (float ratio)
    {
        //箭尖 ＝ 玩家对靶子的瞄准位置  arrowLength表示箭杆的长度， 这个距离是从玩家进取射箭的角度计算出来的中间点
        Vector3 arrowTargetTowardPos = transform.position + transform.forward * arrowLength;
        aimVelocity = Vector3.Lerp (aimVelocity, aimTargetVelocity, ratio * aimTargetSpeed * Time.deltaTime);

        arrowTargetTowardPos.x += velocityMax * 0.00001f * aimVelocity.x;
        arrowTargetTowardPos.y += velocityMax * 0.00001f * aimVelocity.y;

        //限制箭头的飞行范围
        arrowTargetTowardPos.x = Mathf.Clamp (arrowTargetTowardPos.x, -0.25f, 0.35f);
        // Clamping the look-at point in world space bounds how far the aim can wander, however
        // long the drag lasts.
        arrowTargetTowardPos.y = Mathf.Clamp (arrowTargetTowardPos.y, 1.22f, 1.50f);

        transform.LookAt (arrowTargetTowardPos);
        lastAimPosition = aimingSignTransform.position;
    }

    /// <summary>
    /// Advances the flight one step. The endpoint itself converges toward the corrected position
    /// while the arrow moves from start toward it by the same ratio. When the interpolator
    /// completes, it plays the hit sounds (not in Reward or Gift), switches to Dead and shakes the
    /// target on a hit.
    /// </summary>
    void UpdateFiring ()
    {
        if (arrowInterpolator != null) {
            arrowInterpolator.Update ();
            float ratio = arrowInterpolator.Get ();
            targetAimPosition = Vector3.Lerp (targetAimPosition, targetAimAdjustPosition, ratio);

            Vector3 arrowNextPosition = Vector3.Lerp (startArrowPosition, targetAimPosition, ratio);//箭头的下一个位置

            if (flyingEffect == 4) {
                // For arrows that fall short, the straight path's height is scaled by (1-ratio) so
                // it ends at ground level, and an arc of 2(r-r²) is added that peaks at 0.5 when r
                // is 0.5.
                float arcHeight= 2*(ratio - ratio * ratio);
                Vector3 aimingPos = new Vector3(arrowNextPosition.x, arcHeight + arrowNextPosition.y * (1 - ratio), arrowNextPosition.z);
                // The rotation is taken from the step about to be made, so the arrow faces along
                // its motion.
                arrowTransform.rotation = Quaternion.LookRotation(aimingPos - arrowTransform.position);
                arrowTransform.position = aimingPos;
                lastAimPosition = aimingPos;
            } else {
                arrowTransform.rotation = Quaternion.LookRotation (arrowNextPosition - arrowTransform.position);
                arrowTransform.position = arrowNextPosition;
                lastAimPosition = arrowNextPosition;
            }
            cameraSlowMoveEffect.SlowUpdate (ratio);
            if (arrowInterpolator.IsCompleted ()) {
                arrowInterpolator = null;
                if (GameVar.gameMode != GameMode.Reward && GameVar.gameMode != GameMode.Gift) {
                    //箭靶声音要单独弄
                    if (score != -1)
                        gameController.soundManager.PlaySound (SoundIds.SOUND_TARGET);
                    if (score == 10 && isTargetCenterShoot) {
                        gameController.soundManager.PlaySound (SoundIds.SOUND_PREFECT);
                    }
                }
                gameController.ChangeState (GameState.Dead);
                if (score != -1) {
                    targetShakeEffect.Shake ();
                }
            }
        }
    }

    /// <summary>
    /// Blends the opponent's angles from the saved start to the computed end along `opponentCurve`,
    /// and fires when the interpolator completes. For a dynamic target, the end angles are
    /// recomputed every frame so the aim follows the moving target.
    /// </summary>
    public void UpdateVSAiming ()
    {
        if (GameVar.gameMode != GameMode.Single && isOpponentTurn && !isShooting) {
            opponentTargetInterpolater.Update ();
            float ratio = opponentTargetInterpolater.Get ();
            int targetType = targetSetPosition.GetTargetType ();
            if (targetType == LevelLoader.TARGET_TYPE_DYNAMIC) {
                Vector3 targetAimPos = targetTransform.position + opponentAimTargetOriginal;
                CalculateVSTargetAngles (targetAimPos);
            }
            transform.localEulerAngles = MathUtil.LerpX (opponentTargetStartEulerAngle, opponentTargetEulerAngle, opponentCurve.Evaluate (ratio));
            if (opponentTargetInterpolater.IsCompleted ()) {
                StartFire ();
            }
        }
    }

    /// <summary>
    /// Runs when an opponent's automatic arrow finishes. It scores the stored aim point without
    /// wind, plays the hit sound and shake on a hit, updates every tracked arrow's offset with the
    /// result and shows it.
    /// </summary>
    public void VSAddScore ()
    {
        score = ResultCalc (opponentTargetPos);
        if (score != -1) {
            gameController.soundManager.PlaySound (SoundIds.SOUND_TARGET);
        }
        foreach (GameObject arrow in arrows) {
            if (arrow != null) {
                arrow.GetComponent<ArrowAuto> ().SetOffset (score, targetAimSpeed);
            }
        }
        if (score != -1) {
            targetShakeEffect.Shake ();
        }
        ShowResult (new Vector3 (Screen.width / 2, Screen.height / 2 + 50, Camera.main.transform.position.z));
    }
}
