/*
 * Runs one level of the game. Awake reads stored preferences and scene objects to set the camera
 * limits, the pause-menu layout and the level number. Start resets the per-level counters, builds
 * the aiming dots and starts the first spawn. Each frame, Update shakes and moves the orthographic
 * camera, then turns mouse or touch input into aiming, launching, freezing, removing touched
 * creatures, pinch zoom and three-finger drag; LateUpdate steps the gravity rotation. The field
 * state goes 1 (creature on the launcher), 2 (launched) and 3 (level over), and catch flags block
 * input until MakeActive clears them after a spawn. CheckEndLevel counts targets down, and
 * SetScore stores results in PlayerPrefs and chains popups and the end menu through Invoke.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

/// <summary>
/// Its own transform is the spawn point, and its transform.right feeds the launch force. It finds
/// other scene objects by name or tag ("Arrow", "Launchpad", "Background", "BorderBox",
/// "Portal_Orange", "bullseye" and others), so renaming those objects breaks the lookups in Awake,
/// Start and FreezeGluddle.
/// </summary>
[Serializable]
public class MainLevelScript : MonoBehaviour
{
	public bool CamDebug;
	public bool StaticCamera;

	public bool CamFollowY;
	public bool CamFollowX;

	public bool CamCanZoomBig;
	public float CamZoomDepthBig;
	public bool DramaticZoomInAllowed;
	public float DramaticZoomInDepth;
	public float DramaticZoomInReturnTime;
	public float ManualPinchModifier;
	public bool StartPinch;

	Vector2 curMiddlePoint;
	Vector2 prevMiddlePoint;
	/// <summary>
	/// Set to 0.05 in Awake. It scales a three-finger touch delta in pixels into a camera offset in
	/// world units.
	/// </summary>
	float dragFactor;
	/// <summary>
	/// World offset that Update adds to the camera position on every frame in which threefingerdrag
	/// and threefingerActive are both true. It is zeroed when a pinch ends and when the application
	/// pauses.
	/// </summary>
	Vector2 camDrag;
	public bool threefingerdrag;

	public bool threefingerActive;
	/// <summary>
	/// Counts consecutive touch frames with no finger down. threefingerActive is cleared only after
	/// more than four such frames, so a single frame without touches does not end a drag.
	/// </summary>
	public int PreventZeroFingersMistake;

	/// <summary>
	/// Halved once in Awake, so the inspector value is twice the speed actually used.
	/// </summary>
	public float CamZoomSpeed;
	public float CamFollowSpeed;
	public float CamFollowSpeedZoomOut;
	/// <summary>
	/// Multiplied by 0.1 in Start. Update then uses it as the SmoothDamp smooth time when the
	/// camera follows the creature.
	/// </summary>
	public float CamXYFollowSpeed;

	public float CamZoomBackTime;
	/// <summary>
	/// Doubled once in Awake.
	/// </summary>
	public float CamZoomDepth;

	public bool CamEndMove;
	public Vector3 CamEndPos;
	public int EndMenuDelay;
	public int CamEndZoomin;

	public bool CamLaunchpadCenter;
	/// <summary>
	/// Camera position from Awake, truncated to whole units. A shake jitters around CamX and CamY
	/// on any axis the camera does not follow, so the camera settles back on this spot.
	/// </summary>
	public int CamX;
	public int CamY;
	public bool CamLaunchpadReturn;
	public bool CamLaunchpadReturnX;
	public bool CamLaunchpadReturnY;
	public bool CamLaunchpadReturnZoom;

	public bool CamSlowMove;
	public int CamSlowMoveModifier;
	public float CamWaitTime;
	public Vector3 ActiveBullPos;

	public bool CamLaunchpadCenterNow;

	public bool ZoomOutWhenShooting;

	public Transform myTransform;
	Vector2 CamVelocity;
	/// <summary>
	/// Velocity shared by every SmoothDamp call on orthographicSize, in the follow, pinch and
	/// end-of-level branches alike.
	/// </summary>
	public float CamSizeVel;
	/// <summary>
	/// SmoothDamp velocity used when Update smooths the creature's speed into GluddleSpeed.
	/// </summary>
	public float GluddleDamp;

	public bool BorderReached;
	/// <summary>
	/// Largest orthographic size for a zoom-out, taken from the BorderBox in Awake. PinchZoom2
	/// comes from CalcMaxPos and is capped at this value.
	/// </summary>
	public int PinchZoom;
	public int PinchZoom2;
	public bool scrollwheeling;
	/// <summary>
	/// Local scale of the BorderBox. It is read only when a follow flag is set; otherwise it stays
	/// zero, and Awake then computes PinchZoom from zeros.
	/// </summary>
	public Vector3 BorderBoxSize;
	public Vector3 Gravity;
	public bool GravityShift;
	[NonSerialized]
	public static int GravityTransfer;
	[NonSerialized]
	public static bool ChangeGravity;
	[NonSerialized]
	public static bool GotoZero;
	[NonSerialized]
	public static bool GotoMinus180;
	[NonSerialized]
	public static int GravityY;

	public float GluddlePower;
	public float startAngle;
	public float extraPower;
	public GameObject Bullet;
	public GameObject Hinge;

	/// <summary>
	/// FixedUpdate counter that lets its body run on every second fixed step.
	/// </summary>
	public int Halfrate;
	/// <summary>
	/// Update counter that alternates between reading the camera corner points on one frame and
	/// testing the borders on the next.
	/// </summary>
	public int Halfrate2;
	/// <summary>
	/// Counter that makes the PC aiming path recompute only on every second frame.
	/// </summary>
	public int Halfrate44;

	public float CamMainPosX;
	public float CamMainPosY;
	public float CamMainPosOSize;

	[NonSerialized]
	public static float Timenow;
	public bool GluddleSick;
	[NonSerialized]
	public static bool GluddleExcited;
	public bool InSpace;
	/// <summary>
	/// 1 while the creature sits on the launcher and can be aimed, 2 after LaunchGluddle, 3 once
	/// the level ends or the Menu button is pressed. Input handling branches on this value.
	/// </summary>
	public int state;
	public float ScreenWidth;
	public float ScreenHeight;
	public bool arrowdrag;
	public bool mousearrowdrag;
	public float rotatespeed;
	public Vector3 shootangle;
	public GameObject ArrowCircle;
	public GameObject CamMain;
	public int OldDevice;
	public int LiteVersion;

	/// <summary>
	/// SetScore sets this to 0 to 3 by adding 1 for a launch-count record and 2 for a time record.
	/// The skip handlers in Update read it to decide which scheduled popups to cancel.
	/// </summary>
	public int showhicheck;
	public int rotatedir;
	public int rotateaxis;
	public bool rotatelock;

	public Rigidbody gluddle;
	/// <summary>
	/// The current creature, either on the launcher or in flight. SpawnGluddle replaces it, and
	/// RespawnGluddle moves it back to the launcher.
	/// </summary>
	public Rigidbody gluddleClone;
	public Material[] gluddletypes;
	/// <summary>
	/// Limits for the three-finger camera drag. Start sets them to the BorderBox edges, and
	/// CalcMaxPos widens them to take in the creature's position.
	/// </summary>
	public float MaxPosX;
	public float MinPosX;
	public float MaxPosY;
	public float MinPosY;

	public GameObject sticker;

	public int SwitchBallCount;
	public int SwitchBallOnCount;

	/// <summary>
	/// Material index of the previous creature. SpawnGluddle rerolls the static newColor until it
	/// differs from this.
	/// </summary>
	public int lastColor;
	[NonSerialized]
	public static int newColor;

	public int stars;
	/// <summary>
	/// Scene index minus LevelOffset. When that is zero or less it is forced to 56, and the value
	/// keys every per-level PlayerPrefs entry.
	/// </summary>
	public int thislevel;
	public int maxAllowedLevel;
	public int LevelOffset;
	public int nextlevel;
	public string NameOfThisLevel;
	[NonSerialized]
	public static bool onPC;
	public int TutorialState;

	public GameObject FoundTension;

	/// <summary>
	/// While true, a press ungllues the creature instead of using its pickup.
	/// </summary>
	public bool GluddleGlued;
	/// <summary>
	/// While true, FreezeGluddle does nothing.
	/// </summary>
	public bool GluddleJustUnglued;

	/// <summary>
	/// While true, the follow branch in Update is skipped. CamWaitTrue sets it, and CamWaitFalse
	/// clears it after CamWaitTime seconds.
	/// </summary>
	public bool CamWait;
	public bool RelaunchBool;
	/// <summary>
	/// The "Arrow" object, the same object as ArrowCircle. Its z rotation is the aim and its
	/// position is the start of the path.
	/// </summary>
	public GameObject hit;
	/// <summary>
	/// True while a creature other than the current one is selected. A second press on it or on its
	/// marker removes it through SetTouchGluddle.
	/// </summary>
	public bool gluddleTouch;
	public bool bulltouch;
	/// <summary>
	/// Blocks a second target reaction until removeBulltouchflag runs, half a second after
	/// resetBulltouch.
	/// </summary>
	public bool bulltouchflag;
	public GameObject touchedGluddle;
	/// <summary>
	/// Selection marker prefab. Its clone is made in Awake at x = -500, off screen, and
	/// ShowSelection moves it under a selected creature.
	/// </summary>
	public GameObject gluddleSelection;
	public GameObject gluddleSelection_clone;
	/// <summary>
	/// Set when a press lands on the selected creature, so the following release does not also
	/// launch. Each release clears it.
	/// </summary>
	public bool gluddleRemoving;
	public AudioClip[] FreezeSounds;
	public AudioClip[] ExcitedSounds2;
	public int ExcitedNumber;
	public AudioClip[] FreezeVoiceSounds;
	public AudioClip[] LaunchSounds;
	public AudioClip[] ImpatientSounds;
	public AudioClip[] TouchGluddleSounds;
	public AudioClip[] EasterEgg;
	public AudioClip[] BullTouchSounds;
	/// <summary>
	/// True from Start until the first launch, and again for 0.3 s after each launch. Resume
	/// respawns the creature while it is set.
	/// </summary>
	public bool justlaunched;
	public GUISkin PauseSkin;
	public Texture EmptyTexture;
	/// <summary>
	/// Set on every GUI pass while the pause menu is open and cleared by the next press. While it
	/// is set, a release does not launch.
	/// </summary>
	public bool ButtonTouch;
	public Rect PauseMenuRect;
	public bool PauseMenuOn;
	public float PauseLeft;
	public float PauseTop;
	public float PauseVspacer;
	public float PauseButtonWidth;
	public float PauseButtonHeight;
	public float PauseButtonSize;
	public float LeftSpacer;
	public float hratio;
	public float wratio;
	public float hcalc;
	public float vcalc;
	public float endbuttonh;
	public float endbuttonw;

	/// <summary>
	/// Tracks whether every finger has lifted. It goes false when a second finger begins after a
	/// full lift.
	/// </summary>
	public bool TouchEnded;

	public float PrevGluddleSpeed;
	/// <summary>
	/// Smoothed creature speed divided by ten, never below 1. At 3 or more the camera zooms out.
	/// </summary>
	public float GluddleSpeed;
	[NonSerialized]
	public static int Ammo;

	public bool Endlevel;
	/// <summary>
	/// Once 1, CheckIfBullsEye does nothing more, so the fade and level change are scheduled once.
	/// </summary>
	public int BullFlaggy;
	public ParticleAnimator freezeburst;
	public ParticleAnimator disappear;
	public int RotateGluddleCount;
	public GameObject FingerCircle;
	public Material[] FingerSkins;
	public Material[] ArrowSkins;
	/// <summary>
	/// Targets left to hit. CheckEndLevel lowers it by one and ends the level at zero, and
	/// RaiseStyleScore pays the chain bonus at once when only one target remains.
	/// </summary>
	public int BullsEyeCounter;
	/// <summary>
	/// True once the end menu has been scheduled. It stops the camera shake and scenery scoring and
	/// keeps a skip from calling ToggleEndMenu again.
	/// </summary>
	public bool EndMenuToggle;
	/// <summary>
	/// Stored fewest launches for this level, or 999 when nothing is stored.
	/// </summary>
	public int PersonalRecord;
	public int BouncesPerSecond;
	public bool BounceCheck;
	/// <summary>
	/// Launches this attempt. RespawnGluddle takes one back, so relaunching the same creature does
	/// not count twice.
	/// </summary>
	public int NumOfGluddles;
	[NonSerialized]
	public static int NumOfOis;
	[NonSerialized]
	public static int NumOfCoins;
	[NonSerialized]
	public static int BreakingBackThislevel;
	[NonSerialized]
	public static int DeepImpactThislevel;
	[NonSerialized]
	public static int DemonstrationThislevel;
	[NonSerialized]
	public static int AvalancheThislevel;
	[NonSerialized]
	public static int BallerinaThislevel;
	[NonSerialized]
	public static int OccupyThislevel;
	/// <summary>
	/// Counts end-of-level tosses that get a sound, so at most eight sounds are scheduled.
	/// </summary>
	public int NumOfRevivedGluddle;

	public bool interAction;

	/// <summary>
	/// Input guards. SpawnGluddle and RespawnGluddle set spawncatch, launchCatch and
	/// launchcatchcatch, and MakeActive, invoked 0.2 s after a creature is placed, clears them
	/// along with clickCatch, downCatch, freezeclickcatch and InPortal.
	/// </summary>
	public bool downCatch;
	public bool clickCatch;
	public bool launchCatch;
	public bool stickerCatch;
	public bool InPortal;
	/// <summary>
	/// True during the 0.3 s freeze spin. It blocks spawning, freezing and presses outside state 1.
	/// </summary>
	public bool gluddleRoto;
	public bool doubleclickcatch;
	/// <summary>
	/// Swallows the first release after a spawn, so the release of the press that froze a creature
	/// does not launch the next one.
	/// </summary>
	public bool launchcatchcatch;
	/// <summary>
	/// Set when a freeze starts and cleared by MakeActive. While it is set, touch handling is
	/// skipped and only the end-level skip branch can run.
	/// </summary>
	public bool freezeclickcatch;
	public bool spawncatch;
	/// <summary>
	/// Counts releases made while the creature is off screen. A mouse launch happens when it is
	/// already 2 (the third such release), a touch launch when it is already 1. An on-screen launch
	/// resets it to 0; an off-screen launch leaves it as it is.
	/// </summary>
	public int NotOnScreenClick;
	/// <summary>
	/// Set to 5 in Awake. The arrow enlargement and the arrow reset on touch end depend on this
	/// value.
	/// </summary>
	public int controlMethod;
	public bool cursortouch;
	public Transform objecthit;
	public Transform touchedBull;

	public MusicScript musicScript;
	public GluddleScript gluddleScript;

	public GameObject levelSelectmenu;
	public GameObject levelSelectmenu_Clone;
	public int TimeStartoffset;
	public int HiTime;
	public string PausebuttonStyle;
	public LevelTitles leveltitles;
	/// <summary>
	/// Reference to the LevelTitles time array, indexed by thislevel in Start.
	/// </summary>
	public UnityScript.Lang.Array levelchallengetime2;
	public UnityScript.Lang.Array levelchallengenumber2;
	public int levelchallenge_number;
	public int levelchallenge_time;
	public GameObject BestNewGluddle;
	public GameObject BestNewTime;
	public GameObject GluddleChallenge;
	public GameObject TimeChallenge;

	public bool ZoomNow;
	[NonSerialized]
	public static bool ZoomInNow2;
	[NonSerialized]
	public static bool ZoomOutNow;
	/// <summary>
	/// While set and not pinching, Update eases the size toward CamSize + CamZoomDepthBig and
	/// clears the flag once that size is reached.
	/// </summary>
	public bool ZoomBigNow;

	/// <summary>
	/// Last result of CheckTouch.
	/// </summary>
	public Transform mouseobjecthit;
	/// <summary>
	/// Base orthographic size captured in Start. Every zoom target is CamSize plus or minus a
	/// depth.
	/// </summary>
	public float CamSize;
	public int InBullRange;
	public GameObject BorderBox;

	/// <summary>
	/// World-space edges of the BorderBox, set in Awake only when a follow flag is on.
	/// </summary>
	public float CamLeftMax;
	public float CamRightMax;
	public float CamTopMax;
	public float CamBottomMax;
	/// <summary>
	/// Refreshed on every second frame by comparing the visible corners with the BorderBox edges.
	/// Following on that axis is then allowed only back toward the inside.
	/// </summary>
	public bool LeftBorderReached;
	public bool RightBorderReached;
	public bool TopBorderReached;
	public bool BottomBorderReached;
	public float CamWidthHalf;
	public float CamHeightHalf;
	/// <summary>
	/// World-space corners of the visible area, read on the other alternate frame.
	/// </summary>
	public Vector3 Camlefttop;
	public Vector3 Camrightbottom;
	public float Cheight;
	public float Cwidth;
	public Camera CamMain2;
	public GameObject Launchpad;
	public GameObject Background;
	public backgroundcamscript backgroundScript;
	public LineRenderer Line;
	/// <summary>
	/// Instance of Line. It is kept hidden, and its colors have zero alpha; the dots show the path.
	/// </summary>
	public LineRenderer sightLine1;
	/// <summary>
	/// Number of simulated path points. positions1 is sized from it in Start, so changing it after
	/// Start leaves the array at its old size.
	/// </summary>
	public int numVertices;
	public int maxnumofvertices;
	/// <summary>
	/// Target distance in world units between successive path points.
	/// </summary>
	public float segmentScale;
	GameObject hitObject1;
	Vector3[] positions1;
	public GameObject Dot;
	/// <summary>
	/// Filled in Start with ten dot instances written to Dots[0] to Dots[9], so the inspector array
	/// must have at least ten slots.
	/// </summary>
	public GameObject[] Dots;
	public bool ThereArePortals;

	Vector3 dVec;


	float minDist;
	float maxDist;
	/// <summary>
	/// Scales the change in finger distance into slide.
	/// </summary>
	float moveFactor;
	/// <summary>
	/// Manual zoom mode. While it is true the follow-size easing and the Zoom methods are skipped,
	/// and releasing a touch away from a selection ends it.
	/// </summary>
	public bool pinch;
	/// <summary>
	/// While true, Unpinch leaves pinch on.
	/// </summary>
	public bool pinchblock;
	/// <summary>
	/// Boxed touch count that RuntimeServices.EqualityOperator compares against 1, 2 and 3.
	/// </summary>
	object nTouch;


	/// <summary>
	/// Kept as fields, so touch2 still holds a value stored by an earlier two- or three-finger
	/// frame when the begin check reads it.
	/// </summary>
	Touch touch1;
	Touch touch2;
	Touch touch3;
	Vector2 curDist;
	Vector2 prevDist;
	/// <summary>
	/// Positive means zoom out and negative means zoom in. It comes from the scroll wheel, or from
	/// how much the distance between two fingers has shrunk.
	/// </summary>
	float slide;
	float mag;
	public bool OverridePauseButton;
	public bool LightPauseButton;
	/// <summary>
	/// Hides the pause buttons after Restart, so the level cannot be reloaded twice.
	/// </summary>
	public bool RestartWaiting;
	/// <summary>
	/// Number of "bullseye"-tagged objects found in Awake. It sizes the excited-sound loading and
	/// is added to KillBullTotal at the end.
	/// </summary>
	public int numBull;
	public int SceneryPoints;
	/// <summary>
	/// A rebound badge is placed only when this spot differs from PreviousBullReboundSpot.
	/// </summary>
	public Vector3 BullReboundSpot;
	public Vector3 PreviousBullReboundSpot;
	public int StylePoints;
	/// <summary>
	/// Hit chain length. RaiseStyleScore raises it and SetBullScoreMultiplayer pays it out and
	/// resets it.
	/// </summary>
	public int BullscoreMultiplyer;
	public int BullhitCounter;
	public GameObject BullBadge;
	/// <summary>
	/// Velocity for the end-of-level camera SmoothDamp.
	/// </summary>
	Vector3 velocity;
	public int ShowChallengePopups;
	public int DisableCameraShake;
	public Font Font2;
	public int HiResPref;
	[NonSerialized]
	public static float shakeInt;
	public float decrease = 8f;
	public float magnitude = 2f;

	/// <summary>
	/// Sets defaults. ScreenWidth and ScreenHeight are still zero here, so PauseMenuRect starts as
	/// an empty rectangle; OnGUI builds its window from the screen fields instead.
	/// </summary>
	public MainLevelScript()
	{
		PauseMenuRect = new Rect(0f, 0f, ScreenWidth, ScreenHeight);
		BounceCheck = true;
		levelchallengetime2 = new UnityScript.Lang.Array();
		levelchallengenumber2 = new UnityScript.Lang.Array();
		numVertices = 10;
		segmentScale = 3f;
		velocity = Vector3.zero;
	}
	
	/// <summary>
	/// Reads preferences and scene objects before Start runs. Start depends on the values set here:
	/// thislevel, CamLeftMax and the other edges, PausebuttonStyle, and the selection clone.
	/// </summary>
	public virtual void Awake()
	{
		LiteVersion = PlayerPrefs.GetInt("LiteVersion");
		HiResPref = PlayerPrefs.GetInt("HiRes");
		// Time nearly stops until Start sets timeScale back to 1 at the end of its setup.
		Time.timeScale = 0.0000000001f;
		DisableCameraShake = PlayerPrefs.GetInt("DisableCameraShake");
		ShowChallengePopups = PlayerPrefs.GetInt("ShowChallengePopups");
		// The stored preference is overwritten with 0, so SetScore always zeroes showhicheck and
		// only the end menu is scheduled.
		ShowChallengePopups = 0;
		Invoke("LoadExcitedSounds", 0.5f);
		OldDevice = PlayerPrefs.GetInt("OldDevice");
		UnityScript.Lang.Array allObjects = (UnityScript.Lang.Array)Resources.FindObjectsOfTypeAll(typeof(GameObject));
		if (Debug.isDebugBuild)
		{
			Debug.Log("num of gameobjects " + allObjects.length);
		}
		useGUILayout = false;
		myTransform = transform;
		// Doubled on every scene load. The field is per instance, so the doubling happens once per
		// level.
		CamZoomDepth = CamZoomDepth * 2;
		Physics.gravity = Gravity;
		// Removes leftover "BullDestroy(Clone)" objects carrying the BullDestroy tag.
		foreach (GameObject bullDestroy in GameObject.FindGameObjectsWithTag("BullDestroy"))
		{
			if (bullDestroy.name == "BullDestroy(Clone)")
			{
				Destroy(bullDestroy);
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bulldestroy in this level! Removed for You!");
				}
			}
		}
		if (GameObject.Find("GravityshiftBall"))
		{
			GravityShift = true;
		}
		numBull = GameObject.FindGameObjectsWithTag("bullseye").Length;
		if (Debug.isDebugBuild)
		{
			Debug.Log("numBull " + numBull);
		}
		// PlayExcitedSound walks ExcitedSounds2 downward from this index, which is the last clip
		// LoadExcitedSounds fills.
		ExcitedNumber = numBull - 1;
		CamMain2 = Camera.main;
		Launchpad = GameObject.Find("Launchpad");
		Background = GameObject.Find("Background");
		backgroundScript = (backgroundcamscript)Background.GetComponent(typeof(backgroundcamscript));

		// Border limits exist only for follow cameras. Example: a BorderBox at x = 0 with scale 60
		// gives CamLeftMax -30 and CamRightMax 30.
		if (CamFollowY || CamFollowX)
		{
			CamLaunchpadCenter = true;
			Cheight = 2f * Camera.main.orthographicSize;
			Cwidth = Cheight * Camera.main.aspect;
			BorderBox = GameObject.Find("BorderBox");
			BorderBoxSize = BorderBox.transform.localScale;
			CamLeftMax = BorderBox.transform.position.x - BorderBoxSize.x * 0.5f;
			CamRightMax = BorderBox.transform.position.x + BorderBoxSize.x * 0.5f;
			CamBottomMax = BorderBox.transform.position.y - BorderBoxSize.y * 0.5f;
			CamTopMax = BorderBox.transform.position.y + BorderBoxSize.y * 0.5f;
		}
		// For a box wider than one and a half times its height, PinchZoom is width / 3 -
		// ManualPinchModifier; otherwise it is height / 2 - ManualPinchModifier, truncated to an
		// integer. Example: 60 × 30 is wider than 45, so 20 - modifier; 40 × 30 is not, so 15 -
		// modifier.
		if (!(BorderBoxSize.x <= BorderBoxSize.y + BorderBoxSize.y / 2f))
		{
			PinchZoom = (int)(BorderBoxSize.x / 3f - ManualPinchModifier);
			if (Debug.isDebugBuild)
			{
				Debug.Log("BorderBoxX>Y");
			}
		}
		else
		{
			PinchZoom = (int)(BorderBoxSize.y / 2f - ManualPinchModifier);
			if (Debug.isDebugBuild)
			{
				Debug.Log("BorderBoxY>X");
			}
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("PinchZoom " + PinchZoom);
		}
		CamZoomSpeed /= 2;
		interAction = false;
		// OverridePauseButton picks the style from LightPauseButton. Otherwise the background
		// script's PausebuttonImg picks it, with 1 meaning dark. Start also uses the chosen style
		// to pick the dot alpha.
		if (OverridePauseButton)
		{
			if (LightPauseButton)
			{
				PausebuttonStyle = "Pausebuttonlight";
			}
			else
			{
				PausebuttonStyle = "Pausebuttondark";
			}
		}
		else if (backgroundcamscript.PausebuttonImg == 1)
		{
			PausebuttonStyle = "Pausebuttondark";
		}
		else
		{
			PausebuttonStyle = "Pausebuttonlight";
		}
		// Example: scene index 12 gives level 7 and nextlevel 8, and NextLevelTrigger then loads
		// scene 8 + 5 = 13.
		LevelOffset = 5;
		thislevel = Application.loadedLevel - LevelOffset;
		if (Debug.isDebugBuild)
		{
			Debug.Log("The loaded level is " + Application.loadedLevel);
		}
		NameOfThisLevel = PlayerPrefs.GetString("LoadedLevelName");
		if (Debug.isDebugBuild)
		{
			Debug.Log(NameOfThisLevel);
		}
		nextlevel = thislevel + 1;
		// LastPlayed is stored only for a real level. A scene index of 5 or below plays as level
		// 56.
		if (thislevel > 0)
		{
			PlayerPrefs.SetInt("LastPlayed", thislevel);
		}
		else
		{
			thislevel = 56;
			if (Debug.isDebugBuild)
			{
				Debug.Log("standardlevel 56");
			}
		}
		// Levels up to 55 always use a fixed camera, and so does any level without a follow flag.
		// Only level 56 and above with a follow flag can move the camera.
		if (thislevel <= 55)
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("below or equal to 55, staticCam!");
			}
			StaticCamera = true;
		}
		if (!CamFollowX && !CamFollowY)
		{
			StaticCamera = true;
		}
		// TutorialState is read outside the two named scenes, and a stored 0 becomes 1.
		// NextLevelTrigger moves it to 2 when it is 1.
		if (Application.loadedLevelName != "tutorial" && Application.loadedLevelName != "levelselect_final")
		{
			TutorialState = PlayerPrefs.GetInt("TutorialState");
			if (TutorialState == 0)
			{
				TutorialState = 1;
			}
		}
		// Missing record (stored 0) becomes 999, so any finished attempt beats it in SetScore.
		PersonalRecord = PlayerPrefs.GetInt("min" + thislevel);
		if (PersonalRecord == 0)
		{
			PersonalRecord = 999;
		}
		maxAllowedLevel = PlayerPrefs.GetInt("MaxLevel");
		if (maxAllowedLevel == 0)
		{
			maxAllowedLevel = 1;
		}
		Screen.sleepTimeout = 0;

		// The camera is resized and moved before CamX, CamY and CamSize are captured, so the shake
		// centre and the zoom base take in the change.
		if (SystemInfo.deviceModel == "iPad") {
			CamMain2.orthographicSize = 11.3f;
			Vector3 position = CamMain2.transform.position;
			position.y = 1;
			CamMain2.transform.position = position;
		}
		CamX = (int)Camera.main.transform.position.x;
		CamY = (int)Camera.main.transform.position.y;
		if (Debug.isDebugBuild)
		{
			Debug.Log("This level is " + thislevel);
		}
		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
		if (OldDevice == 1)
		{
			Application.targetFrameRate = 45;
		}
		else
		{
			Application.targetFrameRate = 60;
		}
		hcalc = 0.0010416667f * ScreenWidth;
		vcalc = 0.0015625f * ScreenHeight;
		// A height-to-width ratio below 0.6 gets a lower pause button. Example: 1920 × 1080 gives
		// 0.5625, so the height is 0.0833 × 1920 = 160 px; 1024 × 768 gives 0.75, so 0.125 × 1024
		// = 128 px.
		float screenRatio = ScreenHeight / ScreenWidth;
		if (!(screenRatio >= 0.6f))
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("Probably 16:9 device - " + screenRatio);
			}
			PauseButtonHeight = 0.08333334f * ScreenWidth;
			PauseVspacer = 0.08328125f * ScreenHeight;
		}
		else
		{
			PauseButtonHeight = 0.125f * ScreenWidth;
			PauseVspacer = 0.08328125f * ScreenHeight;
		}
		PauseLeft = 0.090625f * ScreenWidth;
		PauseTop = 0.05546875f * ScreenHeight;
		PauseButtonWidth = 0.8333333f * ScreenWidth;
		PauseButtonSize = 0.104166664f * ScreenWidth;
		LeftSpacer = 0.29f * ScreenWidth;
		hratio = 640f / ScreenHeight;
		if (hratio == 0)
		{
			hratio = 1f;
		}
		wratio = 960f / ScreenHeight;
		if (wratio == 0)
		{
			wratio = 1f;
		}
		endbuttonh = 80f * hratio;
		endbuttonw = 120f * wratio;
		InPortal = false;
		controlMethod = 5;
		EndMenuToggle = false;
		RotateGluddleCount = 0;
		clickCatch = false;
		launchCatch = false;
		stickerCatch = false;
		gluddleTouch = false;
		gluddleRoto = false;
		doubleclickcatch = false;
		launchcatchcatch = false;
		freezeclickcatch = false;
		GluddleGlued = false;
		rotatespeed = 24f;
		cursortouch = false;
		// A single selection marker is made once and parked off screen; ShowSelection and
		// HideSelection only move it and switch its renderer.
		gluddleSelection_clone = (GameObject)Instantiate(gluddleSelection, new Vector3(-500f, 0f, 3f), Quaternion.identity);
		InBullRange = 0;
		gluddleRemoving = false;
		ArrowCircle = GameObject.Find("Arrow");
		// FreezeGluddle looks up both portals by name only when this is set.
		if (GameObject.Find("Portal_Orange") != null)
		{
			ThereArePortals = true;
		}
		pinch = false;
		dVec = Vector3.zero;
		// The selection marker and the portal flag above are set up before these pinch defaults.
		minDist = 10f;
		maxDist = 30f;
		moveFactor = 1f;
		dragFactor = 0.05f;
		// InSpace keeps the path dots hidden and keeps end-of-level creatures weightless.
		if (GameObject.Find("AntiGravity"))
		{
			InSpace = true;
			if (Debug.isDebugBuild)
			{
				Debug.Log("we're in space!");
			}
		}
	}

	/// <summary>
	/// Resets per-level state, builds the aiming dots, starts the first spawn, and ends the time
	/// freeze set in Awake. It must run after Awake, because it reads thislevel, the border edges
	/// and PausebuttonStyle.
	/// </summary>
	public virtual void Start()
	{
		TouchEnded = true;
		// These statics would otherwise carry counts over from the previous attempt.
		BreakingBackThislevel = 0;
		DeepImpactThislevel = 0;
		DemonstrationThislevel = 0;
		AvalancheThislevel = 0;
		BallerinaThislevel = 0;
		OccupyThislevel = 0;
		SceneryPoints = 0;
		StylePoints = 0;
		BullscoreMultiplyer = 0;
		BullhitCounter = 0;
		GotoMinus180 = false;
		GotoZero = false;
		GravityTransfer = 0;
		ChangeGravity = false;
		GravityY = (int)Physics.gravity.y;
		CamXYFollowSpeed *= 0.1f;
		CamSize = Camera.main.orthographicSize;
		hit = GameObject.Find("Arrow");
		// onPC is false on iPhone and Android and true on every other platform. It selects mouse
		// input or touch input in Update.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			onPC = false;
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			onPC = false;
		}
		else
		{
			onPC = true;
		}
		musicScript = (MusicScript)Camera.main.GetComponent(typeof(MusicScript));
		// Volume is restored because FadeAudioOut lowers the global listener volume to 0 at the
		// end of a level.
		AudioListener.volume = 1f;
		shootangle = new Vector3(0f, 0f, startAngle);
		GameObject.Find("Arrow").transform.eulerAngles = shootangle;
		BounceCheck = true;
		downCatch = false;
		BullsEyeCounter = GameObject.FindGameObjectsWithTag("bullseye").Length;
		SwitchBallCount = GameObject.FindGameObjectsWithTag("switchball").Length;
		SwitchBallOnCount = 0;
		NumOfGluddles = 0;
		NumOfOis = 0;
		NumOfCoins = 0;
		Ammo = 0;
		leveltitles = (LevelTitles)GetComponent(typeof(LevelTitles));
		// levelchallengetime2 is indexed by thislevel, which can be as high as 56, so the
		// LevelTitles array needs enough entries.
		levelchallengetime2 = leveltitles.levelchallengetime;
		levelchallenge_time = RuntimeServices.UnboxInt32(levelchallengetime2[thislevel]);
		positions1 = new Vector3[numVertices];
		sightLine1 = (LineRenderer)Instantiate(Line, new Vector3(-100f, -100f, 3f), Quaternion.identity);
		sightLine1.renderer.enabled = false;
		// Each dot fades along the path. The dark style gives alpha 0.8, 0.72 and so on down to
		// 0.08; the light style gives 0.5 down to 0.05.
		for (int i = 0; i < 10; i++)
		{
			GameObject dot = (GameObject)Instantiate(Dot, new Vector3(-100f, -100f, 3f), Quaternion.identity);
			dot.transform.Rotate(-90f, 0f, 0f);
			Color color = dot.renderer.material.color;
			if (PausebuttonStyle == "Pausebuttondark")
			{
				color.a = 0.8f - i * 0.08f;
			}
			else
			{
				color.a = 0.5f - i * 0.05f;
			}
			dot.renderer.material.color = color;
			Dots[i] = dot;
		}
		if (InSpace)
		{
			HideLine();
		}
		// SpawnGluddle runs up to its first yield here, so its catch flags may already be set when
		// MakeActive clears them below. It invokes MakeActive again 0.2 s after the creature is
		// placed.
		StartCoroutine(SpawnGluddle());
		// Drag limits start at the border edges, which are all zero without a follow camera.
		MaxPosX = CamRightMax;
		MinPosX = CamLeftMax;
		MaxPosY = CamTopMax;
		MinPosY = CamBottomMax;
		if (CamLaunchpadCenter)
		{
			CamLaunchpadCenterNow = true;
		}
		else
		{
			CamLaunchpadCenterNow = false;
		}
		// With StartPinch the level opens zoomed out, and Unpinch returns it 4 s later unless
		// pinchblock is set.
		if (StartPinch)
		{
			backgroundScript.SmallerBG();
			pinch = true;
			Invoke("Unpinch", 4f);
		}
		AudioListener.pause = false;
		Time.timeScale = 1f;
		justlaunched = true;
		MakeActive();
	}

	/// <summary>
	/// Invoked 4 s after Start. It does nothing once the player has already ended the pinch, or
	/// while pinchblock holds it.
	/// </summary>
	public virtual void Unpinch()
	{
		if (pinch && !pinchblock)
		{
			StartPinch = false;
			pinch = false;
			backgroundScript.LargerBGNOW();
		}
	}

	/// <summary>
	/// GUI.Window callback. It runs on every GUI pass while the menu is shown and keeps time and
	/// audio paused each pass. Button rows stack as (n + 1) × PauseTop + n × PauseButtonHeight;
	/// with 50 and 100, Resume, Restart and Menu sit at 200, 350 and 500.
	/// </summary>
	public virtual void ShowPauseMenu(int windowID)
	{
		Time.timeScale = 1E-08f;
		AudioListener.pause = true;
		if (Debug.isDebugBuild)
		{
			Debug.Log("PauseButtonHeight " + PauseButtonHeight);
		}
		// Screens narrower than 800 px use the named "CustomBox" and "CustomButton" styles and go
		// straight to levelselect_final_gen3. Wider screens use the skin defaults, can swap in
		// Font2, and route old devices through the transfer scene.
		if (Screen.width < 800)
		{
			GUI.Box(new Rect(PauseLeft, PauseTop, PauseButtonWidth, PauseButtonHeight + 20f), "Level " + thislevel + "\n" + NameOfThisLevel, "CustomBox");
			GUI.skin = PauseSkin;
			if (!RestartWaiting)
			{
				if (GUI.Button(new Rect(LeftSpacer, 2f * PauseTop + PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Resume", "CustomButton"))
				{
					GC.Collect();
					Time.timeScale = 1f;
					AudioListener.pause = false;
					PauseMenuOn = false;
					// A resume within the justlaunched window puts the creature back on the
					// launcher. RespawnGluddle itself returns early while a spawn is in progress.
					if (justlaunched)
					{
						RespawnGluddle();
					}
				}
				if (GUI.Button(new Rect(LeftSpacer, 3f * PauseTop + 2f * PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Restart", "CustomButton"))
				{
					// The gravity statics and the camera roll are reset before the reload, because
					// statics survive LoadLevel.
					RestartWaiting = true;
					StoreStats();
					GravityTransfer = 0;
					GotoMinus180 = false;
					GotoZero = false;
					Camera.main.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
					Application.LoadLevel(Application.loadedLevel);
				}
				if (GUI.Button(new Rect(LeftSpacer, 4f * PauseTop + 3f * PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Menu", "CustomButton"))
				{
					StoreStats();
					musicScript.MusicState = 5;
					PauseMenuOn = false;
					state = 3;
					Application.LoadLevel("levelselect_final_gen3");
				}
			}
		}
		else
		{
			GUI.Box(new Rect(PauseLeft, PauseTop, PauseButtonWidth, PauseButtonHeight + 20f), "Level " + thislevel + "\n" + NameOfThisLevel);
			GUI.skin = PauseSkin;
			if (HiResPref == 1)
			{
				GUI.skin.font = Font2;
			}
			if (!RestartWaiting)
			{
				if (GUI.Button(new Rect(LeftSpacer, 2f * PauseTop + PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Resume"))
				{
					GC.Collect();
					Time.timeScale = 1f;
					AudioListener.pause = false;
					PauseMenuOn = false;
					if (justlaunched)
					{
						RespawnGluddle();
					}
				}
				if (GUI.Button(new Rect(LeftSpacer, 3f * PauseTop + 2f * PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Restart"))
				{
					RestartWaiting = true;
					StoreStats();
					GotoMinus180 = false;
					GotoZero = false;
					Camera.main.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
					GravityTransfer = 0;
					if (OldDevice == 1)
					{
						Application.LoadLevel(Application.loadedLevel);
					}
					else
					{
						GC.Collect();
						Application.LoadLevel(Application.loadedLevel);
					}
				}
				if (GUI.Button(new Rect(LeftSpacer, 4f * PauseTop + 3f * PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Menu"))
				{
					StoreStats();
					musicScript.MusicState = 5;
					PauseMenuOn = false;
					state = 3;
					if (OldDevice == 1)
					{
						// Old devices go through "transfer_olddevice" with the target scene name
						// stored under "GotoLevel".
						PlayerPrefs.SetString("GotoLevel", "levelselect_final_gen3");
						Application.LoadLevel("transfer_olddevice");
					}
					else
					{
						GC.Collect();
						Application.LoadLevel("levelselect_final");
					}
				}
			}
		}
	}

	/// <summary>
	/// While playing, it draws the pause toggle in the top-left corner. Once the toggle is on, it
	/// draws a full-screen window: the pause menu, or the empty DoWindow0 shade after the level
	/// ends. ButtonTouch is set on every pass while the menu is open, so the release that presses a
	/// button is not taken as a launch in Update.
	/// </summary>
	public virtual void OnGUI()
	{
		if (PauseMenuOn)
		{
			ButtonTouch = true;
			useGUILayout = true;
			GUI.skin = PauseSkin;
			if (!Endlevel)
			{
				GUI.Window(0, new Rect(0f, 0f, ScreenWidth, ScreenHeight), ShowPauseMenu, EmptyTexture);
			}
			else
			{
				GUI.Window(0, new Rect(0f, 0f, ScreenWidth, ScreenHeight), DoWindow0, EmptyTexture);
				if (Debug.isDebugBuild)
				{
					Debug.Log("show shade from menu");
				}
			}
		}
		else if (!Endlevel)
		{
			GUI.skin = PauseSkin;
			PauseMenuOn = GUI.Toggle(new Rect(0f, 0f, PauseButtonSize, PauseButtonSize), PauseMenuOn, string.Empty, PausebuttonStyle);
		}
	}
	
	public virtual void DoWindow0(int windowID)
	{
	}

	/// <summary>
	/// Timenow is refreshed on every fixed step. The rest runs on every second step: Halfrate goes
	/// 0 to 1 and returns, then resets to 0 and runs.
	/// </summary>
	public virtual void FixedUpdate()
	{
		Timenow = Time.deltaTime;
		if (Halfrate != 1)
		{
			Halfrate++;
			return;
		}
		Halfrate = 0;
		if (GravityShift)
		{
			// Rotation stops once the roll has reached either end of its 0 to -180 range.
			if (GravityTransfer >= 0 || GravityTransfer <= -180)
			{
				ChangeGravity = false;
			}
			GravityY = (int)Physics.gravity.y;
		}
	}

	/// <summary>
	/// Sends the camera back toward the launcher, unless the player is pinching. Centring cameras
	/// only set CamLaunchpadCenterNow; the others also clear the zoom flags and the target range.
	/// </summary>
	public virtual void ReturnToInnocence()
	{
		if (pinch)
		{
			return;
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("ReturnToInnocence");
		}
		if (CamCanZoomBig)
		{
			CamLaunchpadReturn = true;
			CamLaunchpadReturnX = false;
			CamLaunchpadReturnY = false;
			CamLaunchpadReturnZoom = false;
		}
		else
		{
			CamLaunchpadReturnX = false;
			CamLaunchpadReturnY = false;
			CamLaunchpadReturnZoom = false;
		}
		if (CamLaunchpadCenter)
		{
			CamLaunchpadCenterNow = true;
		}
		else
		{
			CamLaunchpadReturn = true;
			CamLaunchpadReturnX = false;
			CamLaunchpadReturnY = false;
			CamLaunchpadReturnZoom = false;
			InBullRange = 0;
			ZoomNow = false;
			ZoomBigNow = false;
			ZoomOutNow = false;
		}
	}

	/// <summary>
	/// Pauses camera following for CamWaitTime seconds. RespawnGluddle calls it when the camera is
	/// not already centring.
	/// </summary>
	public virtual void CamWaitTrue()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("CamWait");
		}
		CamWait = true;
		Invoke("CamWaitFalse", CamWaitTime);
	}

	public virtual void CamWaitFalse()
	{
		CamWait = false;
	}

	/// <summary>
	/// The zoom methods below only flip flags, and each does nothing while pinching. ZoomInNow2 is
	/// read by Update for the dramatic zoom-in.
	/// </summary>
	public virtual void ZoomIn2()
	{
		if (!pinch)
		{
			ZoomInNow2 = true;
		}
	}

	public virtual void ZoomOut2()
	{
		if (!pinch)
		{
			ZoomInNow2 = false;
		}
	}

	public virtual void ZoomIn()
	{
		if (!pinch)
		{
			ZoomOutNow = false;
		}
	}

	public virtual void ZoomGluddle()
	{
		if (!pinch)
		{
			ZoomOutNow = false;
		}
	}

	public virtual void ZoomOut()
	{
		if (!pinch)
		{
			ZoomNow = false;
		}
	}

	public virtual void CalculateBullRange()
	{
	}

	/// <summary>
	/// Only fixed cameras that are not pinching get the zoom-out flag.
	/// </summary>
	public virtual void DeZoom()
	{
		if (!CamFollowY && !CamFollowX && !pinch)
		{
			ZoomOutNow = true;
		}
	}

	/// <summary>
	/// The cancel keeps repeated calls from stacking timers. Wake then runs every 0.2 s until
	/// LateUpdate cancels it when the roll reaches an end.
	/// </summary>
	public virtual void StartWakeThem()
	{
		CancelInvoke("Wake");
		InvokeRepeating("Wake", 0.2f, 0.2f);
	}

	/// <summary>
	/// Wakes every rigidbody in the scene, so sleeping bodies respond to the changing gravity.
	/// </summary>
	public virtual void Wake()
	{
		foreach (Rigidbody body in FindObjectsOfType(typeof(Rigidbody)) as Rigidbody[])
		{
			body.WakeUp();
		}
	}

	/// <summary>
	/// Steps the gravity shift one unit per frame, so a full turn takes 180 frames. With Gravity.y
	/// = -9, GotoMinus180 adds 0.1 to gravity.y each frame, going from -9 toward +9 while the
	/// camera rolls toward -180; GotoZero runs it back. Each direction stops changing gravity once
	/// GravityY, refreshed in FixedUpdate, passes the inspector magnitude.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (GravityShift)
		{
			if (ChangeGravity)
			{
				Camera.main.transform.rotation = Quaternion.Euler(0f, 0f, GravityTransfer);
			}
			if (GotoMinus180)
			{
				if (GravityTransfer <= -180)
				{
					ChangeGravity = false;
					CancelInvoke("Wake");
				}
				else
				{
					ChangeGravity = true;
					GravityTransfer--;
				}
				if (!(GravityY > Mathf.Abs(Gravity.y)))
				{
					Vector3 gravity = Physics.gravity;
					gravity.y = Physics.gravity.y - Gravity.y / 180f * 2f;
					Physics.gravity = gravity;
				}
			}
			if (GotoZero)
			{
				if (GravityTransfer >= 0)
				{
					ChangeGravity = false;
					CancelInvoke("Wake");
				}
				else
				{
					ChangeGravity = true;
					GravityTransfer++;
				}
				if (!(GravityY < Gravity.y))
				{
					Vector3 gravity = Physics.gravity;
					gravity.y = Physics.gravity.y + Gravity.y / 180f * 2f;
					Physics.gravity = gravity;
				}
			}
		}
	}

	/// <summary>
	/// Turns on the zoom-in and schedules ResetZoom after DramaticZoomInReturnTime seconds. Each
	/// call adds its own ResetZoom.
	/// </summary>
	public virtual void DramaticZoom()
	{
		if (!ZoomInNow2)
		{
			ZoomInNow2 = true;
		}
		Invoke("ResetZoom", DramaticZoomInReturnTime);
	}

	public virtual void ResetZoom()
	{
		ZoomInNow2 = false;
		ZoomBigNow = false;
	}

	/// <summary>
	/// Runs, in this order: camera shake, camera movement and size while playing (or the end
	/// glide), then mouse input on PC or touch input elsewhere. The camera block reads its position
	/// first and writes the eased values afterwards.
	/// </summary>
	public virtual void Update()
	{
		if (DisableCameraShake == 0 && !EndMenuToggle)
		{
			// A negative shake is clamped to zero. Each frame removes decrease × shakeInt ×
			// deltaTime; with decrease 8 at 60 fps that keeps about 87% per frame, so 1 falls to
			// about 0.24 after ten frames.
			if (!(shakeInt >= 0f))
			{
				shakeInt = 0f;
			}
			if (shakeInt != 0f)
			{
				shakeInt -= 1f * decrease * shakeInt * Time.deltaTime;
			}
			Transform camTransform = CamMain2.transform;
			if (!(shakeInt <= 0f))
			{
				// A followed axis jitters from its current position, and following then corrects
				// it. An axis that is not followed jitters around CamX or CamY, so the camera ends
				// back on its fixed spot.
				if (CamFollowX)
				{
					Vector3 position = camTransform.position;
					position.x = camTransform.position.x + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
					camTransform.position = position;
				}
				else
				{
					Vector3 position = camTransform.position;
					position.x = CamX + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
					camTransform.position = position;
				}
				if (CamFollowY)
				{
					Vector3 position = camTransform.position;
					position.y = camTransform.position.y + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
					camTransform.position = position;
				}
				else
				{
					Vector3 position = camTransform.position;
					position.y = CamY + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
					camTransform.position = position;
				}
			}
		}
		if (!Endlevel)
		{
			if (!StaticCamera)
			{
				CamMainPosX = CamMain2.transform.position.x;
				CamMainPosY = CamMain2.transform.position.y;
				CamMainPosOSize = CamMain2.orthographicSize;
				// Corner points are read on one frame and compared with the border edges on the
				// next, halving the ScreenToWorldPoint work.
				if (Halfrate2 == 1)
				{
					Halfrate2 = 0;
					Camlefttop = CamMain2.ScreenToWorldPoint(new Vector3(0f, CamMain2.pixelHeight, 0f));
					Camrightbottom = CamMain2.ScreenToWorldPoint(new Vector3(CamMain2.pixelWidth, 0f, 0f));
				}
				else
				{
					if (CamFollowX)
					{
						if (!(Camlefttop.x >= CamLeftMax))
						{
							LeftBorderReached = true;
						}
						else
						{
							LeftBorderReached = false;
						}
						if (!(Camrightbottom.x <= CamRightMax))
						{
							RightBorderReached = true;
						}
						else
						{
							RightBorderReached = false;
						}
					}
					if (CamFollowY)
					{
						if (!(Camlefttop.y <= CamTopMax))
						{
							TopBorderReached = true;
						}
						else
						{
							TopBorderReached = false;
						}
						if (!(Camrightbottom.y >= CamBottomMax))
						{
							BottomBorderReached = true;
						}
						else
						{
							BottomBorderReached = false;
						}
					}
					Halfrate2++;
				}
				// Opening overview zoom. slide starts at 0, so the camera first eases to the
				// BorderBox centre at size PinchZoom. A negative slide eases it back to CamSize
				// around the creature and ends StartPinch within 0.2 of CamSize.
				if (StartPinch)
				{
					if (!(slide >= 0f))
					{
						if (!(CamMainPosOSize > CamSize + 0.2f))
						{
							StartPinch = false;
						}
						else
						{
							CamMain2.orthographicSize = Mathf.SmoothDamp(CamMainPosOSize, CamSize, ref CamSizeVel, 0.2f);
						}
						Vector3 position = CamMain2.transform.position;
						position.x = Mathf.SmoothDamp(CamMainPosX, GluddleScript.GluddlePos.x, ref CamVelocity.x, CamZoomBackTime * Timenow);
						CamMain2.transform.position = position;
						Vector3 position2 = CamMain2.transform.position;
						position2.y = Mathf.SmoothDamp(CamMainPosY, GluddleScript.GluddlePos.y, ref CamVelocity.y, CamZoomBackTime * Timenow);
						CamMain2.transform.position = position2;
						backgroundScript.LargerBG();
					}
					else
					{
						Vector3 position = CamMain2.transform.position;
						position.x = Mathf.SmoothDamp(CamMainPosX, BorderBox.transform.position.x, ref CamVelocity.x, CamZoomBackTime * Timenow);
						CamMain2.transform.position = position;
						Vector3 position2 = CamMain2.transform.position;
						position2.y = Mathf.SmoothDamp(CamMainPosY, BorderBox.transform.position.y, ref CamVelocity.y, CamZoomBackTime * Timenow);
						CamMain2.transform.position = position2;
						CamMain2.orthographicSize = Mathf.SmoothDamp(CamMainPosOSize, PinchZoom, ref CamSizeVel, 0.4f);
						backgroundScript.SmallerBG();
					}
				}
				else if (threefingerdrag || (pinch && scrollwheeling))
				{
					if (threefingerdrag && threefingerActive)
					{
						float newX = CamMain2.transform.position.x + camDrag.x;
						float newY = CamMain2.transform.position.y + camDrag.y;
						if (!(newX >= MaxPosX) && !(newX <= MinPosX))
						{
							Vector3 position = CamMain2.transform.position;
							position.x = newX;
							CamMain2.transform.position = position;
						}
						if (!(newY >= MaxPosY) && !(newY <= MinPosY))
						{
							Vector3 position = CamMain2.transform.position;
							position.y = newY;
							CamMain2.transform.position = position;
						}
					}
					if (pinch && scrollwheeling)
					{
						if (!(slide <= 0f) && !(CamMain2.orthographicSize > PinchZoom))
						{
							CamMain2.orthographicSize += 0.8f;
							backgroundScript.SmallerBG();
						}
						if (!(slide >= 0f))
						{
							if (!(CamMain2.orthographicSize < CamSize + 0.2f))
							{
								CamMain2.orthographicSize -= 0.8f;
								backgroundScript.LargerBG();
							}
							else
							{
								pinch = false;
							}
						}
					}
				}
				else if (!CamWait)
				{
					// The creature's velocity is smoothed and divided by ten, never below 1. A
					// smoothed velocity of 30 or more gives 3, which turns on the zoom-out below.
					if (CamFollowX || (CamFollowY && Halfrate2 == 1))
					{
						GluddleSpeed = Mathf.SmoothDamp(PrevGluddleSpeed, GluddleScript.Gluddlevelo, ref GluddleDamp, Timenow) * 0.1f;
						if (!(GluddleSpeed >= 1f))
						{
							GluddleSpeed = 1f;
						}
					}
					if (CamFollowY)
					{
						float newY = Mathf.SmoothDamp(CamMainPosY, GluddleScript.GluddlePos.y, ref CamVelocity.y, CamXYFollowSpeed);
						// At the top border the camera may only move down, and at the bottom only
						// up, so it never follows past the BorderBox.
						if (TopBorderReached)
						{
							if (!(newY >= CamMainPosY))
							{
								Vector3 position = CamMain2.transform.position;
								position.y = newY;
								CamMain2.transform.position = position;
							}
						}
						else if (BottomBorderReached)
						{
							if (!(newY <= CamMainPosY))
							{
								Vector3 position = CamMain2.transform.position;
								position.y = newY;
								CamMain2.transform.position = position;
							}
						}
						else
						{
							Vector3 position = CamMain2.transform.position;
							position.y = newY;
							CamMain2.transform.position = position;
						}
						// The zoom-out starts while the creature is glued or fast and stops once
						// it slows below 3.
						if (GluddleGlued)
						{
							if (!ZoomBigNow)
							{
								ZoomBigNow = true;
							}
						}
						else if (!(GluddleSpeed >= 3f))
						{
							ZoomBigNow = false;
						}
						else if (!ZoomBigNow)
						{
							ZoomBigNow = true;
						}
					}
					if (CamFollowX)
					{
						float newX = Mathf.SmoothDamp(CamMainPosX, GluddleScript.GluddlePos.x, ref CamVelocity.x, CamXYFollowSpeed);
						// At the left border the camera may only move right, and at the right
						// border only left.
						if (LeftBorderReached)
						{
							if (!(newX <= CamMainPosX))
							{
								Vector3 position = CamMain2.transform.position;
								position.x = newX;
								CamMain2.transform.position = position;
							}
						}
						else if (RightBorderReached)
						{
							if (!(newX >= CamMainPosX))
							{
								Vector3 position = CamMain2.transform.position;
								position.x = newX;
								CamMain2.transform.position = position;
							}
						}
						else
						{
							Vector3 position = CamMain2.transform.position;
							position.x = newX;
							CamMain2.transform.position = position;
						}
						// When both axes are followed, the Y branch has already decided the zoom,
						// so X does not decide it again.
						if (!CamFollowY)
						{
							if (GluddleGlued)
							{
								if (!ZoomBigNow)
								{
									ZoomBigNow = true;
								}
							}
							else if (!(GluddleSpeed >= 3f))
							{
								ZoomBigNow = false;
							}
							else if (!ZoomBigNow)
							{
								ZoomBigNow = true;
							}
						}
					}
					if (CamFollowX || CamFollowY)
					{
						PrevGluddleSpeed = GluddleScript.Gluddlevelo;
					}
				}
				// One size target per frame: the big zoom-out (smooth time 2 s, cleared once
				// reached and only for CamCanZoomBig), the dramatic zoom-in to CamSize -
				// DramaticZoomInDepth, or back to CamSize. None applies while pinching.
				if (ZoomBigNow && !pinch)
				{
					BorderReached = false;
					if (CamCanZoomBig)
					{
						if (!(CamMain2.orthographicSize < CamSize + CamZoomDepthBig))
						{
							ZoomBigNow = false;
						}
						else
						{
							CamMain2.orthographicSize = Mathf.SmoothDamp(CamMainPosOSize, CamSize + CamZoomDepthBig, ref CamSizeVel, 2f);
						}
					}
				}
				else if (ZoomInNow2 && !pinch)
				{
					if (DramaticZoomInAllowed)
					{
						CamMain2.orthographicSize = Mathf.SmoothDamp(CamMainPosOSize, CamSize - DramaticZoomInDepth, ref CamSizeVel, 0.2f);
					}
				}
				else if (!ZoomBigNow && !pinch)
				{
					CamMain2.orthographicSize = Mathf.SmoothDamp(CamMainPosOSize, CamSize, ref CamSizeVel, 0.2f);
				}
			}
		}
		else if (CamEndMove)
		{
			CamMain2.transform.position = Vector3.SmoothDamp(CamMain2.transform.position, new Vector3(CamEndPos.x, CamEndPos.y, CamMain2.transform.position.z), ref velocity, 0.3f);
			CamMain2.orthographicSize = Mathf.SmoothDamp(CamMain2.orthographicSize, CamEndZoomin, ref CamSizeVel, 0.2f);
		}
		if (onPC)
		{
			Vector2 mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector3 mouseWorldPoint = CamMain2.ScreenToWorldPoint(mousePosition);
			Vector3 arrowScreenPoint = CamMain2.WorldToScreenPoint(hit.transform.position);
			Vector2 arrowPoint = new Vector2(arrowScreenPoint.x, arrowScreenPoint.y);
			// Aiming follows the mouse. Atan2(x, y) measures clockwise from up, and the z angle is
			// 90 minus that. Example: mouse straight right gives 90, so z = 0; straight above
			// gives 0, so z = 90.
			if (state == 1)
			{
				Vector2 aimDirection = mousePosition - arrowPoint;
				float angle = Mathf.Atan2(aimDirection.x, aimDirection.y) * Mathf.Rad2Deg;
				if (!(angle >= 0f))
				{
					angle += 360f;
				}
				angle = angle * -1f + 90f;
				hit.transform.eulerAngles = new Vector3(0f, 0f, angle);
				shootangle = hit.transform.eulerAngles;
				if (gluddleClone)
				{
					gluddleClone.transform.eulerAngles = shootangle;
				}
				// extraPower is the aim's angle away from horizontal, against gravity. With
				// gravity down and z in (0, 180) it is z up to 90, else 180 - z: 60 and 120 both
				// give 60. With gravity up, z in (180, 360) gives z - 180 up to 270, else 360 - z.
				extraPower = 0f;
				if (gluddleClone)
				{
					if (!(Physics.gravity.y <= 0f))
					{
						if (!(gluddleClone.transform.eulerAngles.z <= 180f) && !(gluddleClone.transform.eulerAngles.z >= 360f))
						{
							if (!(gluddleClone.transform.eulerAngles.z <= 270f))
							{
								extraPower = gluddleClone.transform.eulerAngles.z * -1f + 360f;
							}
							else
							{
								extraPower = gluddleClone.transform.eulerAngles.z - 180f;
							}
						}
					}
					else if (!(Physics.gravity.y >= 0f) && !(gluddleClone.transform.eulerAngles.z <= 0f) && !(gluddleClone.transform.eulerAngles.z >= 180f))
					{
						if (!(gluddleClone.transform.eulerAngles.z <= 90f))
						{
							extraPower = gluddleClone.transform.eulerAngles.z * -1f + 180f;
						}
						else
						{
							extraPower = gluddleClone.transform.eulerAngles.z;
						}
					}
				}
				else
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("no gluddleClone yet!");
					}
				}
				// The path and dots are redrawn on every second frame only.
				if (Halfrate44 == 1)
				{
					Halfrate44 = 0;
					ShowLine();
					simulatePath();
				}
				else
				{
					Halfrate44++;
				}
			}
			// The scroll wheel zooms only follow cameras. Its value becomes slide, and pinch stays
			// on after the wheel stops.
			if (CamFollowY || CamFollowX)
			{
				if (Input.GetAxis("Mouse ScrollWheel") != 0f)
				{
					slide = Input.GetAxis("Mouse ScrollWheel");
					pinch = true;
					scrollwheeling = true;
				}
				else
				{
					scrollwheeling = false;
				}
			}
			// A new press cancels the impatience timer and resets the rotation and touch flags
			// before the press is handled.
			if (Input.GetKeyDown(KeyCode.Mouse0))
			{
				CancelInvoke("GluddleImpatient");
				rotatedir = 0;
				rotateaxis = 0;
				rotatelock = false;
				cursortouch = false;
				ButtonTouch = false;
				if (state == 1)
				{
					// The arrow grows to 11 when input is free, and to 13 when the press is on the
					// arrow or the current creature.
					if (!(clickCatch || launchCatch))
					{
						Vector3 arrowScale = hit.transform.localScale;
						arrowScale.x = 11f;
						arrowScale.y = 11f;
						hit.transform.localScale = arrowScale;
					}
					objecthit = CheckTouch(mousePosition);
					if (objecthit)
					{
						if (gluddleClone.gameObject)
						{
							if (controlMethod == 5 && objecthit.name == "Arrow" || objecthit.gameObject == gluddleClone.gameObject)
							{
								Vector3 arrowScale = hit.transform.localScale;
								arrowScale.x = 13f;
								arrowScale.y = 13f;
								hit.transform.localScale = arrowScale;
								cursortouch = true;
							}
						}
						// A press on the selected creature or its marker removes it through
						// SetTouchGluddle.
						if (objecthit.gameObject == touchedGluddle || objecthit.name == "GluddleSelection(Clone)")
						{
							SetTouchGluddle();
							gluddleRemoving = true;
						}
						else if ((objecthit.gameObject != gluddleClone.gameObject && objecthit.name == "Gluddle(Clone)") || objecthit.name == "FrozenGluddle")
						{
							if (objecthit.name == "Gluddle(Clone)")
							{
								GluddleScript gluddleScript = (GluddleScript)objecthit.gameObject.GetComponent(typeof(GluddleScript));
								if (!gluddleScript.RedEye && !gluddleScript.GluddleStuck)
								{
									gluddleTouch = true;
									touchedGluddle = objecthit.collider.gameObject;
									ShowSelection();
								}
							}
							else if (objecthit.name == "FrozenGluddle")
							{
								FrozenGluddleScript frozenGluddleScript = (FrozenGluddleScript)objecthit.gameObject.GetComponent(typeof(FrozenGluddleScript));
								if (!frozenGluddleScript.RedEye && !frozenGluddleScript.GluddleStuck)
								{
									gluddleTouch = true;
									touchedGluddle = objecthit.gameObject;
									ShowSelection();
								}
							}
						}
						else
						{
							HideSelection();
							gluddleTouch = false;
						}
						// A floating target reacts to the press, and its return is timed to the
						// music: resetBulltouch runs 0.1 s before the next beat.
						if (objecthit.name == "BullsEye" && !objecthit.rigidbody.useGravity && objecthit.gameObject != gluddleClone.gameObject)
						{
							if (!bulltouchflag)
							{
								float untilBeat = MusicScript.BeatTime - MusicScript.Timetime - 0.1f;
								bulltouchflag = true;
								bulltouch = true;
								BullsEyeScript bullsEyeScript = (BullsEyeScript)objecthit.GetComponent(typeof(BullsEyeScript));
								bullsEyeScript.LookAtPlayer = true;
								bullsEyeScript.NegativeBull();
								touchedBull = objecthit;
								Invoke("resetBulltouch", untilBeat);
							}
						}
						else
						{
							bulltouch = false;
						}
					}
					else
					{
						HideSelection();
						gluddleTouch = false;
					}
				}
				else if (!downCatch && !gluddleRoto && thislevel > 4)
				{
					if ((gluddleClone != null && state == 2) || state == 3)
					{
						// A press after the level ends skips the scheduled popups and opens the
						// end menu at once.
						if (Endlevel)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("Skip by MouseClick " + showhicheck);
							}
							switch (showhicheck)
							{
							case 0:
								break;
							case 1:
								CancelInvoke("ShowBestNewGluddle");
								if (!EndMenuToggle)
								{
									CancelInvoke("ToggleEndMenu");
									ToggleEndMenu();
								}
								break;
							case 2:
								CancelInvoke("ShowBestNewTime");
								if (!EndMenuToggle)
								{
									CancelInvoke("ToggleEndMenu");
									ToggleEndMenu();
								}
								break;
							case 3:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowBestNewTime");
								if (!EndMenuToggle)
								{
									CancelInvoke("ToggleEndMenu");
									ToggleEndMenu();
								}
								break;
							case 5:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowGluddleChallenge");
								if (!EndMenuToggle)
								{
									CancelInvoke("ToggleEndMenu");
									ToggleEndMenu();
								}
								break;
							case 7:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowGluddleChallenge");
								CancelInvoke("ShowBestNewTime");
								if (!EndMenuToggle)
								{
									CancelInvoke("ToggleEndMenu");
									ToggleEndMenu();
								}
								break;
							case 10:
								CancelInvoke("ShowBestNewTime");
								CancelInvoke("ShowTimeChallenge");
								if (!EndMenuToggle)
								{
									CancelInvoke("ToggleEndMenu");
									ToggleEndMenu();
								}
								break;
							case 11:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowBestNewTime");
								CancelInvoke("ShowTimeChallenge");
								if (!EndMenuToggle)
								{
									CancelInvoke("ToggleEndMenu");
									ToggleEndMenu();
								}
								break;
							case 15:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowGluddleChallenge");
								CancelInvoke("ShowBestNewTime");
								CancelInvoke("ShowTimeChallenge");
								if (!EndMenuToggle)
								{
									CancelInvoke("ToggleEndMenu");
									ToggleEndMenu();
								}
								break;
							default:
								if (!EndMenuToggle)
								{
									CancelInvoke("ToggleEndMenu");
									ToggleEndMenu();
								}
								break;
							}
							if (Debug.isDebugBuild)
							{
								Debug.Log("cancel levelchallenges etc and toggle endmenu");
							}
						}
						// The press acts by pickup: 0 and 2 freeze and count as Occupy, 1 jumps, 3
						// shoots toward the pointer, and 4 calls GoHinge. Any other value does
						// nothing here.
						if (!GluddleGlued)
						{
							int pickup = gluddleScript.Pickup;
							if (pickup == 0)
							{
								OccupyThislevel++;
								FreezeGluddle();
							}
							else if (pickup == 1)
							{
								AirJump();
							}
							else if (pickup == 2)
							{
								FreezeGluddle();
								OccupyThislevel++;
							}
							else if (pickup == 3)
							{
								Shoot(mouseWorldPoint);
								if (ZoomOutWhenShooting)
								{
									ZoomOutNow = true;
								}
							}
							else if (pickup == 4)
							{
								GoHinge(mouseWorldPoint);
							}
						}
						else
						{
							// A glued creature is released with the launch power truncated to an
							// integer.
							gluddleScript.UnGlueGluddle((int)GluddlePower);
							if (!pinch)
							{
								ZoomOutNow = true;
							}
						}
					}
				}
			}
			// A release resets the arrow. downCatch and launchcatchcatch each swallow one release;
			// otherwise it ends a pinch or, while aiming, launches.
			if (Input.GetKeyUp(KeyCode.Mouse0) && !clickCatch && !stickerCatch)
			{
				CancelInvoke("GluddleImpatient");
				Vector3 arrowScale = hit.transform.localScale;
				arrowScale.x = 10f;
				arrowScale.y = 10f;
				hit.transform.localScale = arrowScale;
				cursortouch = false;
				if (downCatch)
				{
					downCatch = false;
				}
				else if (launchcatchcatch)
				{
					launchcatchcatch = false;
				}
				else if (!ButtonTouch)
				{
					if (pinch && !gluddleTouch && !gluddleRemoving)
					{
						pinch = false;
						StartPinch = false;
					}
					else if (!clickCatch && !stickerCatch && state == 1 && !gluddleTouch && !gluddleRemoving)
					{
						gluddleScript.CalcGluddlePos();
						Vector3 gluddleScreenPoint = CamMain2.WorldToScreenPoint(GluddleScript.GluddlePos);
						// Off screen means beyond any screen edge. See NotOnScreenClick for how
						// many releases it takes to launch then.
						if (gluddleScreenPoint.x < 0f || gluddleScreenPoint.x > Screen.width || gluddleScreenPoint.y < 0f || !(gluddleScreenPoint.y <= Screen.height))
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("Gluddle not on Screen, Dudl-Dude!");
							}
							if (NotOnScreenClick == 2)
							{
								LaunchGluddle();
							}
							else
							{
								NotOnScreenClick++;
							}
						}
						else
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("Gluddle on Screen Dudl-Dude so launch!");
							}
							NotOnScreenClick = 0;
							LaunchGluddle();
						}
					}
				}
				gluddleRemoving = false;
			}
		}
		else if (!PauseMenuOn)
		{
			// The whole touch path is skipped while a freeze is settling.
			if (!freezeclickcatch)
			{
				// Only fingers still down are counted. Ended and canceled touches are left out.
				int fingerCount = 0;
				foreach (Touch touch in Input.touches)
				{
					if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
					{
						fingerCount++;
					}
				}
				if (fingerCount > 0)
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log(fingerCount + " finger(s) touching the screen");
					}
					PreventZeroFingersMistake = 0;
				}
				else
				{
					if (PreventZeroFingersMistake > 4)
					{
						if (threefingerActive)
						{
							threefingerActive = false;
						}
					}
					else
					{
						PreventZeroFingersMistake++;
					}
					if (!TouchEnded)
					{
						TouchEnded = true;
						if (Debug.isDebugBuild)
						{
							Debug.Log("Ended");
						}
					}
				}
				if (fingerCount > 1 && touch2.phase == TouchPhase.Began && TouchEnded)
				{
					TouchEnded = false;
					if (Debug.isDebugBuild)
					{
						Debug.Log("Start New");
					}
				}
				// The loop runs once per touch, but the positions come from touch 0 and only the
				// phase comes from the current touch. Single-finger handling runs only when
				// exactly one finger is down.
				foreach (Touch currentTouch in Input.touches)
				{
					Vector2 touchPosition = Input.GetTouch(0).position;
					Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
					Vector2 position = Input.touches[0].position;
					Vector3 touchWorldPoint = new Vector3(position.x, position.y, 1f);
					touchWorldPoint = CamMain2.ScreenToWorldPoint(touchWorldPoint);
					Transform touchedObject = null;
					nTouch = Input.touchCount;
					if (RuntimeServices.EqualityOperator(nTouch, 1))
					{
						if (currentTouch.phase == TouchPhase.Began)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("finger began");
							}
							CancelInvoke("GluddleImpatient");
							rotatedir = 0;
							rotateaxis = 0;
							rotatelock = false;
							cursortouch = false;
							ButtonTouch = false;
							if (state == 1)
							{
								if (!(clickCatch || launchCatch))
								{
									Vector3 arrowScale = hit.transform.localScale;
									arrowScale.x = 11f;
									arrowScale.y = 11f;
									hit.transform.localScale = arrowScale;
								}
								touchedObject = CheckTouch(touchPosition);
								if (Debug.isDebugBuild)
								{
									Debug.Log(touchedObject);
								}
								if (touchedObject)
								{
									if (touchedObject.gameObject == touchedGluddle || touchedObject.name == "GluddleSelection(Clone)")
									{
										SetTouchGluddle();
										gluddleRemoving = true;
										gluddleTouch = false;
										bulltouch = false;
									}
									else if ((touchedObject.gameObject != gluddleClone.gameObject && touchedObject.name == "Gluddle(Clone)") || touchedObject.name == "FrozenGluddle")
									{
										if (touchedObject.name == "Gluddle(Clone)")
										{
											GluddleScript gluddleScript = (GluddleScript)touchedObject.gameObject.GetComponent(typeof(GluddleScript));
											if (!gluddleScript.RedEye && !gluddleScript.GluddleStuck)
											{
												gluddleTouch = true;
												bulltouch = false;
												touchedGluddle = touchedObject.gameObject;
												ShowSelection();
											}
										}
										else if (touchedObject.name == "FrozenGluddle")
										{
											FrozenGluddleScript frozenGluddleScript = (FrozenGluddleScript)touchedObject.gameObject.GetComponent(typeof(FrozenGluddleScript));
											if (!frozenGluddleScript.RedEye && !frozenGluddleScript.GluddleStuck)
											{
												gluddleTouch = true;
												bulltouch = false;
												touchedGluddle = touchedObject.gameObject;
												ShowSelection();
											}
										}
									}
									else if (touchedObject.name == "BullsEye" && !touchedObject.rigidbody.useGravity && touchedObject.gameObject != gluddleClone.gameObject)
									{
										if (!bulltouchflag)
										{
											float untilBeat = MusicScript.BeatTime - MusicScript.Timetime;
											bulltouchflag = true;
											bulltouch = true;
											BullsEyeScript bullsEyeScript = (BullsEyeScript)touchedObject.GetComponent(typeof(BullsEyeScript));
											bullsEyeScript.NegativeBull();
											touchedBull = touchedObject;
											Invoke("resetBulltouch", untilBeat);
										}
									}
									else
									{
										HideSelection();
										if (!pinch)
										{
											gluddleTouch = false;
										}
										bulltouch = false;
										ShowLine();
									}
								}
							}
							else if (!downCatch && !gluddleRoto && thislevel > 4)
							{
								// This mirrors the mouse press, except that an unknown pickup
								// value freezes the creature too.
								if ((gluddleClone != null && state == 2) || state == 3)
								{
									if (!GluddleGlued)
									{
										int pickup = gluddleScript.Pickup;
										if (pickup == 0)
										{
											FreezeGluddle();
											OccupyThislevel++;
										}
										else if (pickup == 1)
										{
											AirJump();
										}
										else if (pickup == 2)
										{
											FreezeGluddle();
											OccupyThislevel++;
										}
										else if (pickup == 3)
										{
											Shoot(touchWorldPoint);
											if (ZoomOutWhenShooting)
											{
												ZoomOutNow = true;
											}
										}
										else if (pickup == 4)
										{
											GoHinge(touchWorldPoint);
										}
										else
										{
											FreezeGluddle();
											OccupyThislevel++;
										}
									}
									else
									{
										gluddleScript.UnGlueGluddle((int)GluddlePower);
										if (!pinch)
										{
											ZoomOutNow = true;
										}
									}
								}
							}
						}
						else if (currentTouch.phase == TouchPhase.Moved)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("finger moved");
							}
							// Dragging one finger turns the arrow from levels above 1 on. The turn
							// direction flips with which side of the creature the finger is on, so
							// circling the creature turns it steadily. Example: rotatespeed 24,
							// Timenow 0.02 and a 10 px move give 4.8 degrees.
							if (state == 1 && thislevel > 1)
							{
								arrowdrag = true;
								if (!(Physics.gravity.y >= 0f))
								{
									if (!(touchWorldPoint.y >= gluddleClone.transform.position.y))
									{
										hit.transform.Rotate(Vector3.forward * deltaPosition.x * Timenow * rotatespeed);
									}
									else
									{
										hit.transform.Rotate(Vector3.forward * deltaPosition.x * Timenow * (0f - rotatespeed));
									}
									if (!(touchWorldPoint.x >= gluddleClone.transform.position.x))
									{
										hit.transform.Rotate(Vector3.forward * deltaPosition.y * Timenow * (0f - rotatespeed));
									}
									else
									{
										hit.transform.Rotate(Vector3.forward * deltaPosition.y * Timenow * rotatespeed);
									}
								}
								else
								{
									if (!(touchWorldPoint.y >= gluddleClone.transform.position.y))
									{
										hit.transform.Rotate(Vector3.forward * deltaPosition.x * Timenow * (0f - rotatespeed));
									}
									else
									{
										hit.transform.Rotate(Vector3.forward * deltaPosition.x * Timenow * rotatespeed);
									}
									if (!(touchWorldPoint.x >= gluddleClone.transform.position.x))
									{
										hit.transform.Rotate(Vector3.forward * deltaPosition.y * Timenow * rotatespeed);
									}
									else
									{
										hit.transform.Rotate(Vector3.forward * deltaPosition.y * Timenow * (0f - rotatespeed));
									}
								}
								shootangle = hit.transform.eulerAngles;
								gluddleClone.transform.eulerAngles = shootangle;
								extraPower = 0f;
								if (!(Physics.gravity.y <= 0f))
								{
									if (!(gluddleClone.transform.eulerAngles.z <= 180f) && !(gluddleClone.transform.eulerAngles.z >= 360f))
									{
										if (!(gluddleClone.transform.eulerAngles.z <= 270f))
										{
											extraPower = gluddleClone.transform.eulerAngles.z * -1f + 360f;
										}
										else
										{
											extraPower = gluddleClone.transform.eulerAngles.z - 180f;
										}
									}
								}
								else if (!(Physics.gravity.y >= 0f) && !(gluddleClone.transform.eulerAngles.z <= 0f) && !(gluddleClone.transform.eulerAngles.z >= 180f))
								{
									if (!(gluddleClone.transform.eulerAngles.z <= 90f))
									{
										extraPower = gluddleClone.transform.eulerAngles.z * -1f + 180f;
									}
									else
									{
										extraPower = gluddleClone.transform.eulerAngles.z;
									}
								}
								simulatePath();
							}
						}
						else if (currentTouch.phase == TouchPhase.Ended)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("------------- Finger left " + fingerCount);
							}
							if (Debug.isDebugBuild)
							{
								Debug.Log("finger ended");
							}
							rotatedir = 0;
							rotateaxis = 0;
							rotatelock = false;
							if (controlMethod == 5)
							{
								Vector3 arrowScale = hit.transform.localScale;
								arrowScale.x = 10f;
								arrowScale.y = 10f;
								hit.transform.localScale = arrowScale;
								cursortouch = false;
							}
							if (downCatch)
							{
								downCatch = false;
							}
							else if (launchcatchcatch)
							{
								launchcatchcatch = false;
							}
							else if (!ButtonTouch)
							{
								// A release that ends an arrow drag does not launch.
								if (arrowdrag)
								{
									arrowdrag = false;
								}
								else
								{
									if (Debug.isDebugBuild)
									{
										Debug.Log("gluddletouch " + gluddleTouch + " gluddleremoving " + gluddleRemoving);
									}
									if (pinch && !gluddleTouch && !gluddleRemoving)
									{
										if (Debug.isDebugBuild)
										{
											Debug.Log("pinch && !gluddleTouch && !gluddleRemoving");
										}
										pinch = false;
										StartPinch = false;
										camDrag = new Vector2(0f, 0f);
										backgroundScript.LargerBGNOW();
									}
									else if (threefingerdrag && !threefingerActive && !gluddleClone.renderer.isVisible)
									{
										if (gluddleTouch || gluddleRemoving)
										{
											if (Debug.isDebugBuild)
											{
												Debug.Log("Touching frozen gluddle so cam op zn plek");
											}
										}
										else
										{
											if (Debug.isDebugBuild)
											{
												Debug.Log("fingerCount = " + fingerCount);
											}
											threefingerdrag = false;
											if (Debug.isDebugBuild)
											{
												Debug.Log("Stop threefingerdrag");
											}
										}
									}
									else
									{
										if (Debug.isDebugBuild)
										{
											Debug.Log("else ");
										}
										if (!clickCatch && !stickerCatch && state == 1 && !gluddleTouch && !gluddleRemoving)
										{
											if (threefingerdrag && !threefingerActive)
											{
												threefingerdrag = false;
											}
											gluddleScript.CalcGluddlePos();
											Vector3 gluddleScreenPoint = CamMain2.WorldToScreenPoint(GluddleScript.GluddlePos);
											if (gluddleScreenPoint.x < 0f || gluddleScreenPoint.x > Screen.width || gluddleScreenPoint.y < 0f || !(gluddleScreenPoint.y <= Screen.height))
											{
												if (Debug.isDebugBuild)
												{
													Debug.Log("Gluddle not on Screen, Dudl-Dude!");
												}
												// Touch launches off screen on the second such
												// release.
												if (NotOnScreenClick == 1)
												{
													LaunchGluddle();
													if (Debug.isDebugBuild)
													{
														Debug.Log("Launch Gluddle by security check");
													}
												}
												else
												{
													if (Debug.isDebugBuild)
													{
														Debug.Log("Gluddle not on screen");
													}
													NotOnScreenClick++;
												}
											}
											else
											{
												if (Debug.isDebugBuild)
												{
													Debug.Log("Gluddle on Screen so launch!");
												}
												NotOnScreenClick = 0;
												LaunchGluddle();
											}
										}
									}
								}
							}
							gluddleRemoving = false;
							if (Debug.isDebugBuild)
							{
								Debug.Log("gluddleremoving to false");
							}
						}
					}
					// Two moving fingers set slide to the shrink in their distance. Example: 300
					// px apart before and 280 now gives +20, so Update zooms out. Lifting either
					// finger stops the scrolling.
					if (RuntimeServices.EqualityOperator(nTouch, 2) && !threefingerActive)
					{
						if (Debug.isDebugBuild)
						{
							Debug.Log("pinch 2");
						}
						if (Debug.isDebugBuild)
						{
							Debug.Log("Threefingeractive " + threefingerActive);
						}
						if (state == 1 && !StaticCamera)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("ntouch=2 and state=1 and moving Cam");
							}
							touch1 = Input.GetTouch(0);
							touch2 = Input.GetTouch(1);
							dVec = Vector3.zero;
							if (touch1.phase == TouchPhase.Moved && touch2.phase == TouchPhase.Moved)
							{
								pinch = true;
								scrollwheeling = true;
								curDist = touch1.position - touch2.position;
								prevDist = touch1.position - touch1.deltaPosition - (touch2.position - touch2.deltaPosition);
								slide = moveFactor * (prevDist.magnitude - curDist.magnitude);
							}
							else if (touch1.phase == TouchPhase.Ended || touch2.phase == TouchPhase.Ended)
							{
								scrollwheeling = false;
							}
						}
					}
					else if (RuntimeServices.EqualityOperator(nTouch, 3) && state == 1 && !StaticCamera)
					{
						if (Debug.isDebugBuild)
						{
							Debug.Log("ntouch=3 and state=1");
						}
						touch1 = Input.GetTouch(0);
						touch2 = Input.GetTouch(1);
						touch3 = Input.GetTouch(2);
						if (touch1.phase == TouchPhase.Moved)
						{
							threefingerdrag = true;
							threefingerActive = true;
							camDrag = touch1.deltaPosition * dragFactor * -1f;
						}
						else if (touch1.phase == TouchPhase.Stationary && touch2.phase == TouchPhase.Stationary && touch3.phase == TouchPhase.Stationary)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("all quiet!");
							}
							threefingerActive = false;
						}
						else if (touch1.phase == TouchPhase.Ended && touch2.phase == TouchPhase.Ended && touch3.phase == TouchPhase.Ended)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("all ended!");
							}
							threefingerActive = false;
						}
						else if (touch1.phase == TouchPhase.Ended || touch2.phase == TouchPhase.Ended || touch3.phase == TouchPhase.Ended)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("one or more ended!");
							}
						}
					}
				}
			}
			else if (Endlevel && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Skip by Touch " + showhicheck);
				}
				switch (showhicheck)
				{
				case 0:
					break;
				case 1:
					CancelInvoke("ShowBestNewGluddle");
					if (!EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					break;
				case 2:
					CancelInvoke("ShowBestNewTime");
					if (!EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					break;
				case 3:
					CancelInvoke("ShowBestNewGluddle");
					CancelInvoke("ShowBestNewTime");
					if (!EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					break;
				case 5:
					CancelInvoke("ShowBestNewGluddle");
					CancelInvoke("ShowGluddleChallenge");
					if (!EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					break;
				case 7:
					CancelInvoke("ShowBestNewGluddle");
					CancelInvoke("ShowGluddleChallenge");
					CancelInvoke("ShowBestNewTime");
					if (!EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					break;
				case 10:
					CancelInvoke("ShowBestNewTime");
					CancelInvoke("ShowTimeChallenge");
					if (!EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					break;
				case 11:
					CancelInvoke("ShowBestNewGluddle");
					CancelInvoke("ShowBestNewTime");
					CancelInvoke("ShowTimeChallenge");
					if (!EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					break;
				case 15:
					CancelInvoke("ShowBestNewGluddle");
					CancelInvoke("ShowGluddleChallenge");
					CancelInvoke("ShowBestNewTime");
					CancelInvoke("ShowTimeChallenge");
					if (!EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					break;
				default:
					if (!EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					break;
				}
				if (Debug.isDebugBuild)
				{
					Debug.Log("cancel levelchallenges etc and toggle endmenu");
				}
			}
		}
	}

public virtual void ResetPinchBlock()
{
	pinchblock = false;
}

	/// <summary>
	/// Probes the press point and four corners 10 px away with rays up to 200 units long on every
	/// layer except the one with bit 1024. A probe that hits a creature named "Gluddle(Clone)"
	/// wins, in the order centre, top-left, bottom-left, bottom-right, top-right. Otherwise the
	/// centre result is returned, which is this object's own transform when that ray hits nothing.
	/// </summary>
	public virtual Transform CheckTouch(Vector2 Position)
	{
		int layerMask = ~1024;
		RaycastHit hitInfo = default(RaycastHit);
		Transform centreHit = null;
		Transform topLeftHit = null;
		Transform bottomLeftHit = null;
		Transform bottomRightHit = null;
		Transform topRightHit = null;
		float offset = 10f;
		Vector3 offsetVector = new Vector3(0f, 0f, 0f);
		Ray ray = CamMain2.ScreenPointToRay(Position + (Vector2)offsetVector);
		if (Physics.Raycast(ray, out hitInfo, 200f, layerMask))
		{
			centreHit = hitInfo.transform;
		}
		else
		{
			centreHit = this.transform;
		}
		offsetVector = new Vector3(0f - offset, offset, 0f);
		ray = CamMain2.ScreenPointToRay(Position + (Vector2)offsetVector);
		if (Physics.Raycast(ray, out hitInfo, 200f, layerMask))
		{
			topLeftHit = hitInfo.transform;
		}
		else
		{
			topLeftHit = this.transform;
		}
		offsetVector = new Vector3(0f - offset, 0f - offset, 0f);
		ray = CamMain2.ScreenPointToRay(Position + (Vector2)offsetVector);
		if (Physics.Raycast(ray, out hitInfo, 200f, layerMask))
		{
			bottomLeftHit = hitInfo.transform;
		}
		else
		{
			bottomLeftHit = this.transform;
		}
		offsetVector = new Vector3(offset, 0f - offset, 0f);
		ray = CamMain2.ScreenPointToRay(Position + (Vector2)offsetVector);
		if (Physics.Raycast(ray, out hitInfo, 200f, layerMask))
		{
			bottomRightHit = hitInfo.transform;
		}
		else
		{
			bottomRightHit = this.transform;
		}
		offsetVector = new Vector3(offset, offset, 0f);
		ray = CamMain2.ScreenPointToRay(Position + (Vector2)offsetVector);
		if (Physics.Raycast(ray, out hitInfo, 200f, layerMask))
		{
			topRightHit = hitInfo.transform;
		}
		else
		{
			topRightHit = this.transform;
		}
		if (centreHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = centreHit;
		}
		else if (topLeftHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = topLeftHit;
		}
		else if (bottomLeftHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = bottomLeftHit;
		}
		else if (bottomRightHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = bottomRightHit;
		}
		else if (topRightHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = topRightHit;
		}
		else if (centreHit)
		{
			mouseobjecthit = centreHit;
		}
		else if (topLeftHit)
		{
			mouseobjecthit = topLeftHit;
		}
		else if (bottomLeftHit)
		{
			mouseobjecthit = bottomLeftHit;
		}
		else if (bottomRightHit)
		{
			mouseobjecthit = bottomRightHit;
		}
		else if (topRightHit)
		{
			mouseobjecthit = topRightHit;
		}
		else
		{
			mouseobjecthit = null;
		}
		return mouseobjecthit;
	}

	public virtual void resetjustlaunched()
	{
		justlaunched = false;
	}

	/// <summary>
	/// Releases the creature into physics along the aim. AddRelativeForce works in the creature's
	/// local space, which was turned to shootangle, so with this object unrotated the push follows
	/// the aim. Example: GluddlePower 900 at z 60 gives 960 under downward gravity and 840 under
	/// upward gravity. When Physics.gravity.y is exactly 0, no force is added.
	/// </summary>
	public virtual void LaunchGluddle()
	{
		justlaunched = true;
		Invoke("resetjustlaunched", 0.3f);
		HideLine();
		CamLaunchpadCenterNow = false;
		gluddleScript.gluddleState = 3;
		gluddleScript.GluddleLaunch = false;
		gluddleClone.useGravity = true;
		gluddleClone.isKinematic = false;
		gluddleClone.transform.eulerAngles = shootangle;
		extraPower = 0f;
		int angle = (int)gluddleClone.transform.eulerAngles.z;
		if (angle > 0 && angle < 180)
		{
			if (angle > 90)
			{
				extraPower = angle * -1f + 180f;
			}
			else
			{
				extraPower = angle;
			}
		}
		if (!(Physics.gravity.y >= 0f))
		{
			gluddleClone.AddRelativeForce(transform.right * (GluddlePower + extraPower));
		}
		else if (!(Physics.gravity.y <= 0f))
		{
			gluddleClone.AddRelativeForce(transform.right * (GluddlePower - extraPower));
		}
		PlayFreezeSound(LaunchSounds[UnityEngine.Random.Range(0, LaunchSounds.Length)], 1f, UnityEngine.Random.Range(0.2f, 0.3f));
		HideArrow();
		// The first launch of the level starts the music composition and records the start time
		// that SetScore measures the level time from.
		if (musicScript.MusicState == 1)
		{
			musicScript.MusicState = 2;
			musicScript.CompositionState = 0;
			TimeStartoffset = (int)Time.fixedTime;
			musicScript.Block = RuntimeServices.UnboxInt32(musicScript.Composition[musicScript.CompositionState]);
			musicScript.Clip = -1;
		}
		NumOfGluddles++;
		clickCatch = false;
		state = 2;
	}

	/// <summary>
	/// Freezes the flying creature where it is, unless something is in progress (portal, RedEye,
	/// spin, spawn or unglue). Within 2 units of the launcher it respawns instead, and near either
	/// portal nothing happens. A freeze makes it kinematic (floating creatures stay dynamic),
	/// releases its pickup, mutes the excited sounds, and starts the spin that spawns the next
	/// creature.
	/// </summary>
	public virtual void FreezeGluddle()
	{
		if (!(gluddleClone != null) || InPortal || gluddleScript.RedEye || gluddleRoto || spawncatch || GluddleJustUnglued)
		{
			return;
		}
		int place = 0;
			// Distances are only checked for a creature under gravity or floating. Otherwise place
			// stays 0 and it freezes.
			if (gluddleClone.useGravity || gluddleScript.Float)
			{
				place = 0;
				Vector3 launcherPoint = new Vector3(myTransform.position.x, myTransform.position.y, 10f);
				if (!(Vector3.Distance(gluddleClone.position, launcherPoint) > 2f))
				{
					place = 1;
				}
				else if (ThereArePortals)
				{
					GameObject orangePortal = GameObject.Find("Portal_Orange");
					Vector3 orangePortalPoint = new Vector3(orangePortal.transform.position.x, orangePortal.transform.position.y, 10f);
					if (!(Vector3.Distance(gluddleClone.position, orangePortalPoint) > 2f))
					{
						place = 2;
					}
					else
					{
						GameObject bluePortal = GameObject.Find("Portal_Blue");
						Vector3 bluePortalPoint = new Vector3(bluePortal.transform.position.x, bluePortal.transform.position.y, 10f);
						if (!(Vector3.Distance(gluddleClone.position, bluePortalPoint) > 2f))
						{
							place = 2;
						}
					}
				}
			}
			switch (place)
			{
			case 0:
			{
				freezeclickcatch = true;
				gluddleClone.rigidbody.useGravity = false;
				gluddleClone.rigidbody.isKinematic = true;
				gluddleClone.rigidbody.drag = 1f;
				if (gluddleScript.Float)
				{
					gluddleClone.isKinematic = false;
				}
				if (gluddleScript.Pickup != 0)
				{
					gluddleScript.ReleasePickup();
				}
				GameObject[] excitedSounds = GameObject.FindGameObjectsWithTag("gluddleexcitedsound");
				GluddleExcited = false;
				if (!RuntimeServices.EqualityOperator(excitedSounds.Length, typeof(void)))
				{
					int i = 0;
					for (; i < excitedSounds.Length; i++)
					{
						AudioSource audioSource = (AudioSource)excitedSounds[i].GetComponent(typeof(AudioSource));
						audioSource.volume = 0f;
					}
				}
				PlayFreezeSound(FreezeSounds[UnityEngine.Random.Range(0, FreezeSounds.Length)], 1f, 0.25f);
				PlayFreezeSound(FreezeVoiceSounds[UnityEngine.Random.Range(0, FreezeVoiceSounds.Length)], 1f, UnityEngine.Random.Range(0.17f, 0.25f));
				StartGluddleFreezeAnimation();
				break;
			}
			case 1:
				RespawnGluddle();
				break;
			case 2:
				return;
			}
	}

	/// <summary>
	/// Sticks the creature to a glue ball by parenting it. The creature's glued flag and this
	/// controller's, which a press reads, are both set.
	/// </summary>
	public virtual void GlueGluddle(GameObject glueBall_clone)
	{
		if (gluddleClone)
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("glue gluddle!");
			}
			gluddleClone.rigidbody.useGravity = false;
			gluddleClone.rigidbody.velocity = new Vector3(0f, 0f, 0f);
			gluddleScript.GluddleGlued = true;
			GluddleGlued = true;
			gluddleClone.transform.parent = glueBall_clone.gameObject.transform;
		}
	}

	/// <summary>
	/// Coroutine that places a new creature on the launcher. It rerolls the color one frame at a
	/// time until it differs from the last one, with spawncatch blocking re-entry meanwhile, then
	/// sets up the arrow, state 1 and an impatience timer every 9.14 s that a press cancels.
	/// </summary>
	public virtual IEnumerator SpawnGluddle()
	{
		if (state == 3 || launchCatch || gluddleRoto || spawncatch)
		{
			yield break;
		}
		BullscoreMultiplyer = 0;
		BullhitCounter = 0;
		spawncatch = true;
		launchCatch = true;
		launchcatchcatch = true;
		GluddleGlued = false;
		GluddleScript.Gluddlevelo = 0;
		GluddleScript.GluddleSoundlevel = 0;
		ReturnToInnocence();
		MuteTensionSound();
		InBullRange = 0;
		while (newColor == lastColor)
		{
			newColor = UnityEngine.Random.Range(0, gluddletypes.Length);
			yield return null;
		}
		lastColor = newColor;
		// The creature is made off screen at -100, -100, then moved onto this object's position at
		// z 10.
		gluddleClone = (Rigidbody)Instantiate(gluddle, new Vector3(-100f, -100f, 10f), Quaternion.identity);
		gluddleClone.renderer.sharedMaterial = gluddletypes[newColor];
		gluddleClone.transform.eulerAngles = shootangle;
		gluddleClone.useGravity = false;
		gluddleClone.isKinematic = true;
		gluddleClone.transform.position = new Vector3(transform.position.x, transform.position.y, 10f);
		gluddleClone.tag = "gluddle";
		gluddleScript = (GluddleScript)gluddleClone.GetComponent(typeof(GluddleScript));
		GluddleScript.GluddlePos = gluddleClone.transform.position;
		gluddleScript.CalcGluddlePos();
		gluddleScript.gluddleIdentity = newColor;
		gluddleScript.GluddleLaunch = true;
		gluddleScript.gluddleState = 1;
		ShowArrow();
		Invoke("MakeActive", 0.2f);
		state = 1;
		InvokeRepeating("GluddleImpatient", 9.14f, 9.14f);
		CamLaunchpadCenterNow = true;
	}

	/// <summary>
	/// Puts the current creature back on the Launchpad instead of spawning a new one, restoring its
	/// scale unless glued and taking back one launch from the count. The camera pauses first when
	/// it is not already centring.
	/// </summary>
	public virtual void RespawnGluddle()
	{
		if (state == 3 || launchCatch || gluddleRoto || spawncatch)
		{
			return;
		}
		BullscoreMultiplyer = 0;
		BullhitCounter = 0;
		spawncatch = true;
		launchCatch = true;
		launchcatchcatch = true;
		MuteTensionSound();
		if (!CamLaunchpadCenterNow)
		{
			CamWaitTrue();
		}
		ReturnToInnocence();
		InBullRange = 0;
		PlayFreezeSound(FreezeVoiceSounds[UnityEngine.Random.Range(0, FreezeVoiceSounds.Length)], 1f, UnityEngine.Random.Range(0.17f, 0.25f));
		gluddleClone.transform.position = new Vector3(Launchpad.transform.position.x, Launchpad.transform.position.y, 10f);
		if (!GluddleGlued)
		{
			gluddleClone.transform.localScale = new Vector3(2f, 2f, 2f);
		}
		gluddleClone.transform.eulerAngles = shootangle;
		gluddleClone.useGravity = false;
		gluddleClone.isKinematic = true;
		gluddleScript.GluddleLaunch = true;
		gluddleScript.gluddleState = 1;
		ShowArrow();
		NumOfGluddles--;
		GluddleScript.Gluddlevelo = 0;
		GluddleScript.GluddleSoundlevel = 0;
		Invoke("MakeActive", 0.2f);
		if (Debug.isDebugBuild)
		{
			Debug.Log("Invoke MakeActive");
		}
		state = 1;
		gluddleScript.CalcGluddlePos();
	}

	/// <summary>
	/// Ends a spawn or freeze by clearing every input guard. It is invoked 0.2 s after a creature
	/// is placed.
	/// </summary>
	public virtual void MakeActive()
	{
		interAction = true;
		clickCatch = false;
		launchCatch = false;
		launchcatchcatch = false;
		downCatch = false;
		freezeclickcatch = false;
		spawncatch = false;
		InPortal = false;
		if (Debug.isDebugBuild)
		{
			Debug.Log("Execute MakeActive");
		}
	}

	/// <summary>
	/// Spins the creature fast for 0.3 s with a burst effect. StopGluddleFreezeAnimation then marks
	/// it frozen and spawns the next one.
	/// </summary>
	public virtual void StartGluddleFreezeAnimation()
	{
		gluddleRoto = true;
		gluddleScript.RotateSpeed = new Vector3(700f, 700f, 700f);
		Invoke("StopGluddleFreezeAnimation", 0.3f);
		Instantiate(freezeburst, new Vector3(gluddleClone.transform.position.x, gluddleClone.transform.position.y, 10f), Quaternion.identity);
	}

	public virtual void StopGluddleFreezeAnimation()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("gluddle stop freeze anim");
		}
		gluddleScript.Freeze = true;
		gluddleScript.gluddleState = 3;
		MusicScript.WeWantParticles = false;
		stickerCatch = false;
		gluddleRoto = false;
		StartCoroutine(SpawnGluddle());
	}

	/// <summary>
	/// Squashes the waiting creature and plays a sound, unless the level has ended (MusicState 9).
	/// Range(1, 500) gives 499 values, so the easter egg plays with a 1 in 499 chance. The size
	/// comes back after 0.2 s.
	/// </summary>
	public virtual void GluddleImpatient()
	{
		if (musicScript.MusicState != 9)
		{
			Vector3 localScale = gluddleClone.transform.localScale;
			localScale.x = UnityEngine.Random.Range(2f, 2.2f);
			gluddleClone.transform.localScale = localScale;
			Vector3 localScale2 = gluddleClone.transform.localScale;
			localScale2.y = UnityEngine.Random.Range(1.9f, 1.95f);
			gluddleClone.transform.localScale = localScale2;
			Vector3 localScale3 = gluddleClone.transform.localScale;
			localScale3.z = UnityEngine.Random.Range(2.05f, 2.09f);
			gluddleClone.transform.localScale = localScale3;
			if (UnityEngine.Random.Range(1, 500) == 400)
			{
				PlayFreezeSound(EasterEgg[UnityEngine.Random.Range(0, EasterEgg.Length)], 1f, UnityEngine.Random.Range(0.3f, 0.3f));
			}
			else
			{
				PlayFreezeSound(ImpatientSounds[UnityEngine.Random.Range(0, ImpatientSounds.Length)], 1f, UnityEngine.Random.Range(0.3f, 0.4f));
			}
			Invoke("GluddleSizeReset", 0.2f);
		}
	}

	public virtual void GluddleSizeReset()
	{
		Vector3 localScale = gluddleClone.transform.localScale;
		localScale.x = 2f;
		gluddleClone.transform.localScale = localScale;
		Vector3 localScale2 = gluddleClone.transform.localScale;
		localScale2.y = 2f;
		gluddleClone.transform.localScale = localScale2;
		Vector3 localScale3 = gluddleClone.transform.localScale;
		localScale3.z = 2f;
		gluddleClone.transform.localScale = localScale3;
	}

	/// <summary>
	/// Called for each target hit. At zero the level ends: scoring after 0.1 s, and the creatures
	/// are tossed after 0.1 + EndMenuDelay / 2 s with integer division, so a delay of 3 gives 1.1
	/// s.
	/// </summary>
	public virtual void CheckEndLevel()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("Check end level");
		}
		BullsEyeCounter--;
		if (BullsEyeCounter == 0)
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("it is endlevel!");
			}
			Endlevel = true;
			state = 3;
			CamLaunchpadCenter = false;
			musicScript.MusicState = 9;
			Invoke("SetScore", 0.1f);
			if (CamEndMove)
			{
				Invoke("MoveGluddle", 0.1f + EndMenuDelay / 2);
			}
			else
			{
				Invoke("MoveGluddle", 0.1f);
			}
		}
	}

	/// <summary>
	/// Tosses every visible creature, then clears the aiming visuals, the always-remove objects,
	/// and the signs and rocks that are off screen.
	/// </summary>
	public virtual void MoveGluddle()
	{
		NumOfRevivedGluddle = 0;
		if (Debug.isDebugBuild)
		{
			Debug.Log("MoveGluddle");
		}
		ArrowCircle.renderer.enabled = false;
		foreach (GameObject creature in GameObject.FindGameObjectsWithTag("gluddle"))
		{
			if (creature.renderer.isVisible)
			{
				StartCoroutine(MoveGluddleNow(creature));
			}
		}
		HideLine();
		HideArrow();
		foreach (GameObject removable in GameObject.FindGameObjectsWithTag("alwaysremove"))
		{
			Destroy(removable);
			if (Debug.isDebugBuild)
			{
				Debug.Log("destroy alwaysremove object (tutorial, ...");
			}
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("Remove non visible signs");
		}
		foreach (GameObject sign in GameObject.FindGameObjectsWithTag("sign"))
		{
			if (!sign.renderer.isVisible)
			{
				Destroy(sign);
				if (Debug.isDebugBuild)
				{
					Debug.Log("destroy a sign off screen");
				}
			}
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("Remove non visible rocks");
		}
		foreach (GameObject rock in GameObject.FindGameObjectsWithTag("rock"))
		{
			if (!rock.renderer.isVisible)
			{
				Destroy(rock);
				if (Debug.isDebugBuild)
				{
					Debug.Log("destroy a rock off screen");
				}
			}
		}
	}

	/// <summary>
	/// After a random 0.1 to 0.6 s it checks the creature still exists, then lets it fall (but not
	/// in space) with a spin and a random impulse. Integer Range excludes its upper end, so x is -2
	/// to 1, y is -1 to 0 and the scale is 4 to 8.
	/// </summary>
	public virtual IEnumerator MoveGluddleNow(GameObject gluddle)
	{
				yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.6f));
				  if (gluddle)
				{
				  	if (!InSpace)
				  	{
				   		gluddle.rigidbody.useGravity = true;
				  	}
				  	gluddle.tag = "endgluddle";
				  	gluddle.rigidbody.isKinematic = false;
				  	gluddle.rigidbody.AddTorque(0f, 2f, 0f, ForceMode.Impulse);
				  	gluddle.rigidbody.AddForce(new Vector3(UnityEngine.Random.Range(-2, 2), UnityEngine.Random.Range(-1, 1), 0f) * UnityEngine.Random.Range(4, 9), ForceMode.Impulse);				
				  	GluddleScript gluddleScript = (GluddleScript)gluddle.GetComponent("GluddleScript");
				  	if (gluddleScript)
				  	{
				   		gluddleScript.RedEye = false;
				  	}
				  	else
				  	{
				   FrozenGluddleScript frozengluddleScript = (FrozenGluddleScript)gluddle.GetComponent("FrozenGluddleScript");
				   if (frozengluddleScript)
				   {
				    frozengluddleScript.ResetGluddleSkin();
				   }
				   else
				   {
				    FrozenGluddletronScript frozengluddletronScript = (FrozenGluddletronScript)gluddle.GetComponent("FrozenGluddletronScript");
				    if (frozengluddletronScript)
				    {
				     frozengluddletronScript.ResetGluddleSkin();
				    }
				   }
				  	}
				  	if (gluddleScript)
				  	{
				   		gluddleScript.RedEye = false;
				  	}
				  	if (NumOfRevivedGluddle < 8)
				  	{
				   		Invoke("PlayTheSoundAfterMoving", UnityEngine.Random.Range(0.1f, 0.9f));
				   		NumOfRevivedGluddle++;
				  	}
				}
			}

	public virtual void PlayTheSoundAfterMoving()
	{
		PlayFreezeSound(LaunchSounds[UnityEngine.Random.Range(0, LaunchSounds.Length)], 1f, UnityEngine.Random.Range(0.4f, 0.45f));
		if (Debug.isDebugBuild)
		{
			Debug.Log("play freeze sound!");
		}
	}

	/// <summary>
	/// Stores the finished attempt. It unlocks the next level when this one is the highest, writes
	/// the last-run stats under keys ending in the level number, and adds the achievement counts to
	/// their totals. Example: 4 launches against a record of 6 adds 1, and 35 s against a best of
	/// 40 adds 2, giving 3; levels 1, 2, 5 and 8 or disabled popups reset it to 0. The switch then
	/// times the popups and the end menu.
	/// </summary>
	public virtual void SetScore()
	{
		if (thislevel >= maxAllowedLevel)
		{
			int newMaxLevel = thislevel + 1;
			PlayerPrefs.SetInt("MaxLevel", newMaxLevel);
			if (Debug.isDebugBuild)
			{
				Debug.Log("set Maxallowedlevel to " + newMaxLevel);
			}
		}
		musicScript.MusicState = 9;
		if (NumOfGluddles == 0)
		{
			NumOfGluddles = 1;
		}
		PlayerPrefs.SetInt("minlast" + thislevel, NumOfGluddles);
		PlayerPrefs.SetInt("numofoilast" + thislevel, NumOfOis);
		int killBullTotal = PlayerPrefs.GetInt("KillBullTotal") + numBull;
		PlayerPrefs.SetInt("KillBullTotal", killBullTotal);
		PlayerPrefs.SetInt("coinslast" + thislevel, NumOfCoins);
		PlayerPrefs.SetInt("scenerypoints" + thislevel, SceneryPoints);
		PlayerPrefs.SetInt("stylepoints" + thislevel, StylePoints);
		int breakingBack = PlayerPrefs.GetInt("BreakingBack");
		int deepImpact = PlayerPrefs.GetInt("DeepImpact");
		int demonstration = PlayerPrefs.GetInt("Demonstration");
		int avalanche = PlayerPrefs.GetInt("Avalanche");
		int ballerina = PlayerPrefs.GetInt("Ballerina");
		int occupy = PlayerPrefs.GetInt("Occupy");
		PlayerPrefs.SetInt("BreakingBack", breakingBack + BreakingBackThislevel);
		PlayerPrefs.SetInt("DeepImpact", deepImpact + DeepImpactThislevel);
		PlayerPrefs.SetInt("Demonstration", demonstration + DemonstrationThislevel);
		PlayerPrefs.SetInt("Avalanche", avalanche + AvalancheThislevel);
		PlayerPrefs.SetInt("Ballerina", ballerina + BallerinaThislevel);
		PlayerPrefs.SetInt("Occupy", occupy + OccupyThislevel);
		// The level time is whole seconds since the first launch, at least 1.
		int levelTime = (int)Mathf.Round(Time.fixedTime - TimeStartoffset);
		if (!(levelTime > 0))
		{
			levelTime = 1;
		}
		PlayerPrefs.SetInt("mintimelast" + thislevel, levelTime);
		showhicheck = 0;
		int record;
		if (PersonalRecord == 0)
		{
			record = 420000;
		}
		else
		{
			record = PersonalRecord;
		}
		if (NumOfGluddles < record)
		{
			PlayerPrefs.SetInt("min" + thislevel, NumOfGluddles);
			showhicheck++;
		}
		int bestTime = PlayerPrefs.GetInt("mintime" + thislevel);
		if (bestTime == 0)
		{
			bestTime = 400000;
		}
		if (!(levelTime >= bestTime))
		{
			PlayerPrefs.SetInt("mintime" + thislevel, levelTime);
			showhicheck += 2;
		}
		if (thislevel == 1 || thislevel == 2 || thislevel == 5 || thislevel == 8)
		{
			showhicheck = 0;
		}
		if (ShowChallengePopups == 0)
		{
			showhicheck = 0;
		}
		switch (showhicheck)
		{
		case 0:
			Invoke("ToggleEndMenu", 2f);
			break;
		case 1:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ToggleEndMenu", 2f);
			break;
		case 2:
			Invoke("ShowBestNewTime", 0.1f);
			Invoke("ToggleEndMenu", 2f);
			break;
		case 3:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowBestNewTime", 2f);
			Invoke("ToggleEndMenu", 4f);
			break;
		case 5:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowGluddleChallenge", 2f);
			Invoke("ToggleEndMenu", 4f);
			break;
		case 7:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowGluddleChallenge", 2f);
			Invoke("ShowBestNewTime", 4f);
			Invoke("ToggleEndMenu", 6f);
			break;
		case 10:
			Invoke("ShowBestNewTime", 0.1f);
			Invoke("ShowTimeChallenge", 2f);
			Invoke("ToggleEndMenu", 4f);
			break;
		case 11:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowBestNewTime", 2f);
			Invoke("ShowTimeChallenge", 4f);
			Invoke("ToggleEndMenu", 6f);
			break;
		case 15:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowGluddleChallenge", 2f);
			Invoke("ShowBestNewTime", 4f);
			Invoke("ShowTimeChallenge", 6f);
			Invoke("ToggleEndMenu", 8f);
			break;
		default:
			Invoke("ToggleEndMenu", 2f);
			break;
		}
	}

	/// <summary>
	/// Each popup prefab is made at a point converted from screen space, 1 unit in front of the
	/// camera.
	/// </summary>
	public virtual void ShowBestNewGluddle()
	{
		Vector3 position = CamMain2.ScreenToWorldPoint(new Vector3(CamMain2.transform.position.x + Screen.width / 2, CamMain2.transform.position.y + Screen.width / 3, 1f));
		Instantiate(BestNewGluddle, position, Quaternion.identity);
	}

	public virtual void ShowBestNewTime()
	{
		Vector3 position = CamMain2.ScreenToWorldPoint(new Vector3(CamMain2.transform.position.x + Screen.width / 2, CamMain2.transform.position.y + Screen.width / 3, 1f));
		Instantiate(BestNewTime, position, Quaternion.identity);
	}

	public virtual void ShowGluddleChallenge()
	{
		Vector3 position = CamMain2.ScreenToWorldPoint(new Vector3(CamMain2.transform.position.x + Screen.width / 2, CamMain2.transform.position.y + Screen.width / 3, 1f));
		Instantiate(GluddleChallenge, position, Quaternion.identity);
	}

	public virtual void ShowTimeChallenge()
	{
		Vector3 position = CamMain2.ScreenToWorldPoint(new Vector3(CamMain2.transform.position.x + Screen.width / 2, CamMain2.transform.position.y + Screen.width / 3, 1f));
		Instantiate(TimeChallenge, position, Quaternion.identity);
	}

	/// <summary>
	/// Loads the end-menu prefab and marks the menu as started. After 0.1 + EndMenuDelay s it hands
	/// over to ToggleEndMenuNow.
	/// </summary>
	public virtual void ToggleEndMenu()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("Load GUITouch from resources");
		}
		levelSelectmenu = (GameObject)Resources.Load("GUITouchScroll", typeof(GameObject));
		EndMenuToggle = true;
		Invoke("ToggleEndMenuNow", 0.1f + EndMenuDelay);
		if (Debug.isDebugBuild)
		{
			Debug.Log("ToggleEndmenu");
		}
	}

	/// <summary>
	/// Polls every 0.2 s until the music script reports that the end music has started, then frees
	/// unused assets and builds the menu 0.25 s later.
	/// </summary>
	public virtual void ToggleEndMenuNow()
	{
		if (musicScript.EndlevelAlreadyStarted)
		{
			Resources.UnloadUnusedAssets();
			if (Debug.isDebugBuild)
			{
				Debug.Log("unload unused assets");
			}
			Invoke("InstantiateEndmenu", 0.25f);
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("Wait for endmenu");
			}
			Invoke("ToggleEndMenuNow", 0.2f);
		}
	}

	public virtual void InstantiateEndmenu()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("Instantiate GUITouch");
		}
		levelSelectmenu_Clone = (GameObject)Instantiate(levelSelectmenu, new Vector3(0f, 0f, 10f), Quaternion.identity);
	}

	/// <summary>
	/// Fires toward the point while more than one ammo is left and shrinks the creature's "Pickup"
	/// child by 0.25 per shot. At 1 or below the pickup is dropped instead, so the last unit is
	/// never fired.
	/// </summary>
	public virtual void Shoot(Vector3 PointPosition)
	{
		if (Ammo > 1)
		{
			GameObject bullet = (GameObject)Instantiate(Bullet, gluddleClone.transform.position, Quaternion.identity);
			bullet.transform.LookAt(new Vector3(PointPosition.x, PointPosition.y, 10f));
			bullet.rigidbody.AddRelativeForce(transform.forward * 2000f);
			Ammo--;
			gluddleClone.transform.Find("Pickup").localScale = gluddleClone.transform.Find("Pickup").localScale - new Vector3(0.25f, 0.25f, 0.25f);
		}
		else
		{
			gluddleScript.Pickup = 0;
			gluddleScript.ReleasePickup();
		}
	}

	public virtual void GoHinge(Vector3 PointPosition)
	{
	}

	/// <summary>
	/// The rotation is cleared so the relative push of 700 points straight against gravity.
	/// </summary>
	public virtual void AirJump()
	{
		if (state != 3)
		{
			gluddleClone.transform.rotation = Quaternion.identity;
			if (!(Physics.gravity.y >= 0f))
			{
				gluddleClone.AddRelativeForce(transform.up * 700f);
			}
			else
			{
				gluddleClone.AddRelativeForce(transform.up * -700f);
			}
			PlayFreezeSound(LaunchSounds[UnityEngine.Random.Range(0, LaunchSounds.Length)], 1f, UnityEngine.Random.Range(0.15f, 0.2f));
		}
	}

	/// <summary>
	/// Runs once. It schedules the audio fade and the move to the next scene at the music script's
	/// ideal time.
	/// </summary>
	public virtual void CheckIfBullsEye()
	{
		int bullState = musicScript.BullState;
		if (bullState == 1 && BullFlaggy == 0)
		{
			BullFlaggy = 1;
			float delay = musicScript.idealTime - MusicScript.TimeFixedtime;
			Invoke("FadeAudioOut", delay);
			Invoke("NextLevelTrigger", delay);
		}
	}

	/// <summary>
	/// With Endlevel set, OnGUI then draws the empty DoWindow0 window as a shade.
	/// </summary>
	public virtual void ShowShade()
	{
		PauseMenuOn = true;
		if (Debug.isDebugBuild)
		{
			Debug.Log("show Shade");
		}
	}

	public virtual void RestartButMaxlevel()
	{
	}

	/// <summary>
	/// Reloads the current scene with audio paused.
	/// </summary>
	public virtual void ThisLevelTrigger()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("pausemenuontrue");
		}
		AudioListener.pause = true;
		Destroy(levelSelectmenu_Clone);
		PauseMenuOn = true;
		Resources.UnloadUnusedAssets();
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Chooses the next scene. Tutorial steps advance TutorialState; the last level of each set
	/// goes to its outro, and the last level overall or the lite cut-off goes to askformorelevels.
	/// Small screens and old devices mostly go through transfer_olddevice with the target in
	/// "GotoLevel". Every other level stores TutorialState 5 and loads scene nextlevel +
	/// LevelOffset.
	/// </summary>
	public virtual void NextLevelTrigger()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("pausemenuontrue");
		}
		Destroy(levelSelectmenu_Clone);
		PauseMenuOn = true;
		Resources.UnloadUnusedAssets();
		if (TutorialState == 1)
		{
			PlayerPrefs.SetInt("TutorialState", 2);
			CancelInvoke("CheckIfBullsEye");
			Application.LoadLevel(nextlevel + LevelOffset);
		}
		else if (Application.loadedLevelName == "level0_lesson2c")
		{
			PlayerPrefs.SetInt("TutorialState", 3);
			CancelInvoke("CheckIfBullsEye");
			Application.LoadLevel(nextlevel + LevelOffset);
		}
		else if (Application.loadedLevelName == "level0_lesson3c")
		{
			PlayerPrefs.SetInt("TutorialState", 4);
			CancelInvoke("CheckIfBullsEye");
			Application.LoadLevel(nextlevel + LevelOffset);
		}
		else if (Application.loadedLevelName == "level3_0087_gigagluddle")
		{
			CancelInvoke("CheckIfBullsEye");
			if (Screen.width < 800)
			{
				PlayerPrefs.SetString("GotoLevel", "outro_gen3");
				Application.LoadLevel("transfer_olddevice");
			}
			else if (OldDevice == 1)
			{
				PlayerPrefs.SetString("GotoLevel", "outro_gen3");
				Application.LoadLevel("transfer_olddevice");
			}
			else
			{
				Application.LoadLevel("outro");
			}
		}
		else if (Application.loadedLevelName == "g2_ries_1007_towerofballs")
		{
			CancelInvoke("CheckIfBullsEye");
			if (Screen.width < 800)
			{
				PlayerPrefs.SetString("GotoLevel", "outro2_gen3");
				Application.LoadLevel("transfer_olddevice");
			}
			else if (OldDevice == 1)
			{
				PlayerPrefs.SetString("GotoLevel", "outro2_gen3");
				Application.LoadLevel("transfer_olddevice");
			}
			else
			{
				Application.LoadLevel("outro2");
			}
		}
		else if (Application.loadedLevelName == "g3_reis_omhoog")
		{
			CancelInvoke("CheckIfBullsEye");
			if (Screen.width < 800)
			{
				Application.LoadLevel("askformorelevels_gen3");
			}
			else if (OldDevice == 1)
			{
				PlayerPrefs.SetString("GotoLevel", "askformorelevels_gen3");
				Application.LoadLevel("transfer_olddevice");
			}
			else
			{
				Application.LoadLevel("askformorelevels");
			}
		}
		else
		{
			CancelInvoke("CheckIfBullsEye");
			print("LiteVersion " + LiteVersion);
			if (LiteVersion == 1)
			{
				if (Application.loadedLevelName == "level3_0061_Tibbitappa")
				{
					if (Screen.width < 800)
					{
						Application.LoadLevel("askformorelevels_gen3");
					}
					else if (OldDevice == 1)
					{
						PlayerPrefs.SetString("GotoLevel", "askformorelevels_gen3");
						Application.LoadLevel("transfer_olddevice");
					}
					else
					{
						Application.LoadLevel("askformorelevels");
					}
					return;
				}
				PlayerPrefs.SetInt("TutorialState", 5);
				Application.LoadLevel(nextlevel + LevelOffset);
			}
			else
			{
				PlayerPrefs.SetInt("TutorialState", 5);
				Application.LoadLevel(nextlevel + LevelOffset);
			}
		}
	}

	/// <summary>
	/// Puts the arrow back on the launcher at z 11 with its active skin and shows the path.
	/// </summary>
	public virtual void ShowArrow()
	{
		ArrowCircle.renderer.enabled = true;
		ArrowCircle.transform.position = new Vector3(transform.position.x, transform.position.y, 11f);
		ArrowCircle.renderer.material = ArrowSkins[0];
		ShowLine();
	}

	public virtual void HideArrow()
	{
		ArrowCircle.renderer.material = ArrowSkins[1];
		HideLine();
	}

	public virtual void HideLine()
	{
		sightLine1.renderer.enabled = false;
		for (int i = 0; i < Dots.Length; i++)
		{
			Dots[i].renderer.enabled = false;
		}
	}

	/// <summary>
	/// The path is simulated before the dots are shown, so they appear in place. Space levels keep
	/// the dots hidden.
	/// </summary>
	public virtual void ShowLine()
	{
		simulatePath();
		sightLine1.renderer.enabled = false;
		if (!InSpace)
		{
			for (int i = 0; i < Dots.Length; i++)
			{
				Dots[i].renderer.enabled = true;
			}
		}
	}

	public virtual void flicker()
	{
		if (ArrowCircle.renderer.enabled)
		{
			ArrowCircle.renderer.enabled = false;
		}
		else
		{
			ArrowCircle.renderer.enabled = true;
		}
	}

	/// <summary>
	/// Moves the marker 0.1 left of the selected creature at z 3. A floating creature is made
	/// kinematic so physics stops moving it while it is selected.
	/// </summary>
	public virtual void ShowSelection()
	{
		if (touchedGluddle)
		{
			if (touchedGluddle.name == "Gluddle(Clone)")
			{
				gluddleSelection_clone.transform.position = new Vector3(touchedGluddle.transform.position.x - 0.1f, touchedGluddle.transform.position.y, 3f);
				gluddleSelection_clone.renderer.enabled = true;
				GluddleScript gluddleScript = (GluddleScript)touchedGluddle.GetComponent(typeof(GluddleScript));
				if (gluddleScript.Float && touchedGluddle.rigidbody)
				{
					touchedGluddle.rigidbody.isKinematic = true;
				}
			}
			else if (touchedGluddle.name == "FrozenGluddle")
			{
				gluddleSelection_clone.transform.position = new Vector3(touchedGluddle.transform.position.x - 0.1f, touchedGluddle.transform.position.y, 3f);
				gluddleSelection_clone.renderer.enabled = true;
				FrozenGluddleScript frozenGluddleScript = (FrozenGluddleScript)touchedGluddle.GetComponent(typeof(FrozenGluddleScript));
				if (frozenGluddleScript.Float && touchedGluddle.rigidbody)
				{
					touchedGluddle.rigidbody.isKinematic = true;
				}
			}
		}
	}

	/// <summary>
	/// Undoes ShowSelection and forgets the selection. Only objects with the two creature names are
	/// handled.
	/// </summary>
	public virtual void HideSelection()
	{
		if (touchedGluddle)
		{
			if (touchedGluddle.name == "Gluddle(Clone)")
			{
				GluddleScript gluddleScript = (GluddleScript)touchedGluddle.GetComponent(typeof(GluddleScript));
				if (gluddleScript.Float && touchedGluddle.rigidbody)
				{
					touchedGluddle.rigidbody.isKinematic = false;
				}
				gluddleSelection_clone.renderer.enabled = false;
				touchedGluddle = null;
			}
			else if (touchedGluddle.name == "FrozenGluddle")
			{
				FrozenGluddleScript frozenGluddleScript = (FrozenGluddleScript)touchedGluddle.GetComponent(typeof(FrozenGluddleScript));
				if (frozenGluddleScript.Float && touchedGluddle.rigidbody)
				{
					touchedGluddle.rigidbody.isKinematic = false;
				}
				gluddleSelection_clone.renderer.enabled = false;
				touchedGluddle = null;
			}
		}
	}

	/// <summary>
	/// Removes the selected creature with effects and a sound at a random pitch between 0.9 and
	/// 1.1. The pickup released is the current creature's, through gluddleScript.
	/// </summary>
	public virtual void SetTouchGluddle()
	{
		if (gluddleTouch)
		{
			if (gluddleScript.Pickup != 0)
			{
				gluddleScript.ReleasePickup();
			}
			Instantiate(freezeburst, new Vector3(touchedGluddle.transform.position.x, touchedGluddle.transform.position.y, 10f), Quaternion.identity);
			Instantiate(disappear, new Vector3(touchedGluddle.transform.position.x, touchedGluddle.transform.position.y, 10f), Quaternion.identity);
			PlayFreezeSound(TouchGluddleSounds[UnityEngine.Random.Range(0, TouchGluddleSounds.Length)], UnityEngine.Random.Range(0.9f, 1.1f), UnityEngine.Random.Range(0.2f, 0.3f));
			Destroy(touchedGluddle);
			HideSelection();
			gluddleTouch = false;
		}
	}

	/// <summary>
	/// Runs at the beat after a target is pressed. It plays a sound if the press is still counted,
	/// and allows a new press half a second later.
	/// </summary>
	public virtual void resetBulltouch()
	{
		if (bulltouch)
		{
			PlayFreezeSound(BullTouchSounds[UnityEngine.Random.Range(0, BullTouchSounds.Length)], 1f, UnityEngine.Random.Range(0.3f, 0.4f));
		}
		Invoke("removeBulltouchflag", 0.5f);
	}

	public virtual void removeBulltouchflag()
	{
		bulltouchflag = false;
		if (touchedBull)
		{
			BullsEyeScript bullsEyeScript = (BullsEyeScript)touchedBull.GetComponent(typeof(BullsEyeScript));
			bullsEyeScript.PositiveBull();
			bullsEyeScript.LookAtPlayer = false;
		}
	}

	/// <summary>
	/// Plays a one-shot clip on a temporary object destroyed 0.1 s after the clip ends. The last
	/// two arguments are used as given for pitch and volume, so sound must not be null.
	/// </summary>
	public virtual void PlayFreezeSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("play freeze sound");
		}
		GameObject soundObject = new GameObject("Temporary GameObject (Sound)");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		audioSource.priority = 30;
		audioSource.Play();
		Destroy(soundObject, sound.length + 0.1f);
	}

	/// <summary>
	/// The tag lets FreezeGluddle mute these clips and lets the overload below wait while one is
	/// playing. GluddleExcited stays true until the clip ends.
	/// </summary>
	public virtual void PlayExcitedSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GluddleExcited = true;
		GameObject soundObject = new GameObject("GluddleExcited");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		soundObject.tag = "gluddleexcitedsound";
		audioSource.priority = 20;
		audioSource.Play();
		float lifetime = sound.length + 0.1f;
		Destroy(soundObject, lifetime);
		Invoke("ResetExcitedBool", lifetime);
	}

	public virtual void ResetExcitedBool()
	{
		GluddleExcited = false;
	}

	/// <summary>
	/// Lerps the global listener volume from 1 to 0 as i grows by 0.1 × Timenow per frame. With a
	/// 0.02 step that is 500 frames, about 8 s at 60 fps.
	/// </summary>
	public virtual IEnumerator FadeAudioOut()
	{
	         float start = 1f;
		float end = 0.0f;
		float i = 0.0f;
		float step = 0.1f;
		if (Debug.isDebugBuild)
		{
			Debug.Log("fadeout");
		}
		while (i <= 1.0f) {
			i += step * Timenow;
			AudioListener.volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	
	}

	/// <summary>
	/// Plays the next clip from ExcitedNumber downward, but only when no excited clip is already
	/// playing.
	/// </summary>
	public virtual void PlayExcitedSound()
	{
		if (GameObject.FindGameObjectsWithTag("gluddleexcitedsound").Length == 0)
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("ExcitedNumber " + ExcitedNumber);
			}
			PlayExcitedSound(ExcitedSounds2[ExcitedNumber], 0.9f, 0.28f);
			ExcitedNumber--;
		}
	}

	/// <summary>
	/// Adds this attempt's launch and Ois counts to two running totals each, before a restart or a
	/// return to the menu.
	/// </summary>
	public virtual void StoreStats()
	{
		int gluddlesStored = PlayerPrefs.GetInt("numofgluddlestored");
		int totalGluddlesStored = PlayerPrefs.GetInt("totalnumofgluddlestored");
		int oisStored = PlayerPrefs.GetInt("numofoistored");
		int totalOisStored = PlayerPrefs.GetInt("totalnumofoistored");
		PlayerPrefs.SetInt("numofgluddlestored", gluddlesStored + NumOfGluddles);
		PlayerPrefs.SetInt("totalnumofgluddlestored", totalGluddlesStored + NumOfGluddles);
		PlayerPrefs.SetInt("numofoistored", oisStored + NumOfOis);
		PlayerPrefs.SetInt("totalnumofoistored", totalOisStored + NumOfOis);
	}

	/// <summary>
	/// Traces the launch path with Euler steps of fixed length: each step lasts segmentScale
	/// divided by the speed. Example: power 1000 and a fixed step of 0.02 give speed 20, so each
	/// step lasts 0.15 s and gravity -9.81 adds -1.47 to vy. Dot j takes path point j × 7 when that
	/// point exists.
	/// </summary>
	public virtual void simulatePath()
	{
		positions1[0] = new Vector3(hit.transform.position.x, hit.transform.position.y, 3f);
		float step;
		Vector3 pathVelocity = hit.transform.right * (GluddlePower + extraPower) * Time.fixedDeltaTime;
		hitObject1 = null;
		for (int i = 1; i < numVertices; i++)
		{
			if (pathVelocity.sqrMagnitude != 0f)
			{
				step = segmentScale / pathVelocity.magnitude;
			}
			else
			{
				step = 0f;
			}
			pathVelocity += Physics.gravity * step;
			maxnumofvertices = numVertices;
			positions1[i] = positions1[i - 1] + pathVelocity * step;
		}
		Color startColor = Color.white;
		Color endColor = Color.white;
		startColor.a = 0f;
		endColor.a = 0f;
		sightLine1.SetColors(startColor, endColor);
		sightLine1.SetVertexCount(maxnumofvertices);
		for (int j = 1; j < maxnumofvertices; j++)
		{
			sightLine1.SetPosition(j, positions1[j]);
			if (j < Dots.Length && j * 7 < maxnumofvertices)
			{
				Dots[j].transform.position = positions1[j * 7];
			}
		}
	}

	public virtual GameObject getHitObject()
	{
		return hitObject1;
	}

	/// <summary>
	/// Fades and destroys every tension sound after 1 s. FoundTension keeps only the last one
	/// found, and FadeOut lowers its volume by 0.05 every 0.1 s until it is gone.
	/// </summary>
	public virtual void MuteTensionSound()
	{
		foreach (GameObject tension in GameObject.FindGameObjectsWithTag("tensionsound"))
		{
			FoundTension = tension;
			FadeOut();
			Destroy(tension, 1f);
			if (Debug.isDebugBuild)
			{
				Debug.Log("stop tensionsound MLS");
			}
		}
	}

	public virtual void FadeOut()
	{
		if (FoundTension)
		{
			if (!(FoundTension.audio.volume <= 0f))
			{
				FoundTension.audio.volume -= 0.05f;
			}
			Invoke("FadeOut", 0.1f);
		}
	}

	/// <summary>
	/// With every switch ball on, pays the 5000 bonus and puffs them all. Otherwise it plays the
	/// off sound on the object named "SwitchBall".
	/// </summary>
	public virtual void CheckSwitchBalls()
	{
		if (SwitchBallCount == SwitchBallOnCount)
		{
			RaiseSceneryScore(8);
			foreach (GameObject switchBall in GameObject.FindGameObjectsWithTag("switchball"))
			{
				SwitchBallScript switchBallScript = (SwitchBallScript)switchBall.GetComponent(typeof(SwitchBallScript));
				switchBallScript.Puff();
			}
		}
		else
		{
			GameObject switchBall = GameObject.Find("SwitchBall");
			SwitchBallScript switchBallScript = (SwitchBallScript)switchBall.GetComponent(typeof(SwitchBallScript));
			switchBallScript.PlaySwitchBallOffSound();
		}
	}

	/// <summary>
	/// Going to the background opens the pause menu (unless the level is over), freezes time, frees
	/// memory and stops the music. On return only a finished level resumes by itself; otherwise the
	/// player resumes from the menu.
	/// </summary>
	public virtual void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log(Time.time);
			}
			AudioListener.pause = true;
			if (!Endlevel)
			{
				PauseMenuOn = true;
			}
			camDrag = new Vector2(0f, 0f);
			Time.timeScale = 1E-08f;
			GC.Collect();
			Resources.UnloadUnusedAssets();
			if (Debug.isDebugBuild)
			{
				Debug.Log("Application Paused");
			}
			if (!EndMenuToggle)
			{
				foreach (GameObject music in GameObject.FindGameObjectsWithTag("music"))
				{
					if (music.audio)
					{
						music.audio.Stop();
					}
				}
			}
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("Application Resumed");
			}
			if (Endlevel)
			{
				Time.timeScale = 1f;
				AudioListener.pause = false;
			}
		}
	}

	/// <summary>
	/// Loads one random clip per target. Range(1, 42) picks 1 to 41, and ExcitedSounds2 needs at
	/// least numBull slots.
	/// </summary>
	public virtual void LoadExcitedSounds()
	{
		for (int i = 0; i <= numBull - 1; i++)
		{
			int clipNumber = UnityEngine.Random.Range(1, 42);
			ExcitedSounds2[i] = (AudioClip)Resources.Load("oi-excited/excited" + clipNumber, typeof(AudioClip));
			if (Debug.isDebugBuild)
			{
				Debug.Log("Loading - oi-excited/excited" + clipNumber);
			}
		}
	}

	/// <summary>
	/// Adds a fixed bonus per scenery event, from 17 for type 1 up to 5000 for type 8. Unknown
	/// types and any event after the end menu starts add nothing.
	/// </summary>
	public virtual void RaiseSceneryScore(int ScoreType)
	{
		if (!EndMenuToggle)
		{
			switch (ScoreType)
			{
			case 1:
				SceneryPoints += 17;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bumper Bonus: " + SceneryPoints);
				}
				break;
			case 2:
				SceneryPoints += 23;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Pickup Bonus: " + SceneryPoints);
				}
				break;
			case 3:
				SceneryPoints += 31;
				break;
			case 4:
				SceneryPoints += 342;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Breakaball Bonus: " + SceneryPoints);
				}
				break;
			case 5:
				SceneryPoints += 54;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Gravityshift Bonus: " + SceneryPoints);
				}
				break;
			case 6:
				SceneryPoints += 69;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Duplicator Bonus: " + SceneryPoints);
				}
				break;
			case 7:
				SceneryPoints += 78;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Sticker Bonus: " + SceneryPoints);
				}
				break;
			case 8:
			{
				SceneryPoints += 5000;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Switchball Bonus: " + SceneryPoints);
				}
				break;
			}
			case 9:
				SceneryPoints += 81;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Rollaball Bonus: " + SceneryPoints);
				}
				break;
			case 10:
				SceneryPoints += 96;
				if (Debug.isDebugBuild)
				{
					Debug.Log("PuffBall Bonus: " + SceneryPoints);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Type 1 builds a hit chain: each hit raises the multiplier, shows a badge from the second hit
	/// on, and restarts a 3 s timer that pays out. On the last target it pays out at once. Type 2
	/// adds 500 and shows a badge once per new rebound spot.
	/// </summary>
	public virtual void RaiseStyleScore(int StyleType)
	{
		Vector3 position;
		GameObject badge = null;
		BullBadgeScript bullBadgeScript = null;
		switch (StyleType)
		{
		case 1:
		{
			BullhitCounter++;
			if (Debug.isDebugBuild)
			{
				Debug.Log(">>>>>>>>gluddle hits a bullseye and bullhitcounter is " + BullhitCounter);
			}
			CancelInvoke("LowerBullScoreMultiplayer");
			BullscoreMultiplyer++;
			if (BullscoreMultiplyer > 1)
			{
				position = new Vector3(GluddleScript.GluddlePos.x, GluddleScript.GluddlePos.y + 2f, 5f);
				badge = (GameObject)Instantiate(BullBadge, position, Quaternion.identity);
				badge.transform.eulerAngles = badge.transform.eulerAngles + new Vector3(90f, -180f, 0f);
				bullBadgeScript = (BullBadgeScript)badge.GetComponent(typeof(BullBadgeScript));
				switch (BullscoreMultiplyer)
				{
				case 2:
					bullBadgeScript.setBadge = 0;
					break;
				case 3:
					bullBadgeScript.setBadge = 1;
					break;
				case 4:
					bullBadgeScript.setBadge = 2;
					break;
				}
			}
			if (Debug.isDebugBuild)
			{
				Debug.Log(">>>>>>>>BullscoreMultiplyer is " + BullscoreMultiplyer);
			}
			if (Debug.isDebugBuild)
			{
				Debug.Log(">>>>>>>>BullsEyeCounter is " + BullsEyeCounter);
			}
			if (BullsEyeCounter > 1)
			{
				Invoke("LowerBullScoreMultiplayer", 3f);
			}
			else
			{
				SetBullScoreMultiplayer();
			}
			break;
		}
		case 2:
		{
			StylePoints += 500;
			if (Debug.isDebugBuild)
			{
				Debug.Log("Colliding Bullseye Bonus: " + StylePoints);
			}
			if (Debug.isDebugBuild)
			{
				Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + BullReboundSpot);
			}
			if (!(BullReboundSpot != PreviousBullReboundSpot))
			{
				break;
			}
			position = new Vector3(BullReboundSpot.x, BullReboundSpot.y + 2f, 5f);
			badge = (GameObject)Instantiate(BullBadge, position, Quaternion.identity);
			badge.transform.eulerAngles = badge.transform.eulerAngles + new Vector3(90f, -180f, 0f);
			bullBadgeScript = (BullBadgeScript)badge.GetComponent(typeof(BullBadgeScript));
			bullBadgeScript.setBadge = 3;
			PreviousBullReboundSpot = BullReboundSpot;
			break;
		}
		}
	}

	/// <summary>
	/// Widens the drag limits to the creature's position, then sets PinchZoom2 from the vertical
	/// span clamped to the BorderBox. Example: span 30 and modifier 5 give 25, which is capped at a
	/// PinchZoom of 20; a result of 10 or below becomes CamSize + 3.
	/// </summary>
	public virtual void CalcMaxPos()
	{
		if (!(GluddleScript.GluddlePos.x <= MaxPosX))
		{
			MaxPosX = GluddleScript.GluddlePos.x;
		}
		else if (!(GluddleScript.GluddlePos.x >= MinPosX))
		{
			MinPosX = GluddleScript.GluddlePos.x;
		}
		if (!(GluddleScript.GluddlePos.y <= MaxPosY))
		{
			MaxPosY = GluddleScript.GluddlePos.y;
		}
		else if (!(GluddleScript.GluddlePos.y >= MinPosY))
		{
			MinPosY = GluddleScript.GluddlePos.y;
		}
		float spanX = MaxPosX - MinPosX;
		float spanY = MaxPosY - MinPosY;
		if (!(spanX <= BorderBoxSize.x))
		{
			spanX = BorderBoxSize.x;
		}
		if (!(spanY <= BorderBoxSize.y))
		{
			spanY = BorderBoxSize.y;
		}
		if (!(spanX <= spanY + spanY / 2f))
		{
			PinchZoom2 = (int)(spanY - ManualPinchModifier);
		}
		else
		{
			PinchZoom2 = (int)(spanY - ManualPinchModifier);
		}
		if (PinchZoom2 <= 10)
		{
			PinchZoom2 = (int)(CamSize + 3f);
		}
		if (PinchZoom2 > PinchZoom)
		{
			PinchZoom2 = PinchZoom;
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("PinchZoom2 " + PinchZoom2 + " " + PinchZoom);
		}
	}

	public virtual void LowerBullScoreMultiplayer()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log(">>>>>>>>Bullseye Multiplyer TimeOut: " + BullscoreMultiplyer);
		}
		SetBullScoreMultiplayer();
	}

	/// <summary>
	/// Pays multiplier × hits × 1000 style points and resets the chain. Example: three quick hits
	/// give 3 × 3 × 1000 = 9000. A multiplier of 0 counts as 1.
	/// </summary>
	public virtual void SetBullScoreMultiplayer()
	{
		if (BullscoreMultiplyer <= 0)
		{
			BullscoreMultiplyer = 1;
		}
		StylePoints += BullscoreMultiplyer * (BullhitCounter * 1000);
		if (Debug.isDebugBuild)
		{
			Debug.Log(">>>>>>>>Rebound Bonus: " + BullscoreMultiplyer * (BullhitCounter * 1000));
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log(">>>>>>>>Total Stylepoints Bonus: " + StylePoints);
		}
		BullscoreMultiplyer = 0;
		BullhitCounter = 0;
	}

	public virtual void Main()
	{
	}
}
