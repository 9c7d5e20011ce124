using UnityEngine;

/// <summary>
/// The creature. MainLevelScript spawns it from the Launchpad, launches, freezes and glues it; the
/// statics describe the current creature for the camera and the black hole.
/// </summary>
[System.Serializable]
public class GluddleScript : MonoBehaviour
{
	//script variables
	public int Pickup;
	public bool RedEye;
	public bool Float;
	public bool GluddleStuck;
	public bool GluddleGlued;
	public bool GluddleLaunch;
	public bool Freeze;
	public int gluddleState;
	public int gluddleIdentity;
	public Vector3 RotateSpeed;
	//shared with the camera and the level objects
	public static float Gluddlevelo;
	public static int GluddleSoundlevel;
	public static Vector3 GluddlePos;
	//cached components for optimization
	private Transform myTransform;
	private Rigidbody myRigidbody;
	public MainLevelScript mainLevelScript;

	public virtual void Awake()
	{
		myTransform = transform;
		myRigidbody = rigidbody;
	}

	public virtual void Start()
	{
		mainLevelScript = (MainLevelScript) GameObject.Find("Launchpad").GetComponent(typeof(MainLevelScript));
	}

	public virtual void Update()
	{
		if (Freeze) return;
		myTransform.Rotate(RotateSpeed * Time.deltaTime);
		// Only the current creature, once launched, feeds the camera follow and the black hole.
		if (gluddleState == 3 && mainLevelScript.gluddleClone == myRigidbody)
		{
			Gluddlevelo = myRigidbody.velocity.magnitude;
			CalcGluddlePos();
		}
	}

	public virtual void CalcGluddlePos()
	{
		GluddlePos = myTransform.position;
	}

	public virtual void ReleasePickup()
	{
		// Callers also call this on a creature that holds nothing, so the child may be missing.
		Transform pickup = myTransform.Find("Pickup");
		if (pickup) pickup.parent = null;
		Pickup = 0;
	}

	public virtual void UnGlueGluddle(int power)
	{
		myTransform.parent = null;
		GluddleGlued = false;
		mainLevelScript.GluddleGlued = false;
		myRigidbody.useGravity = true;
		// The creature faces its aim, so its own x axis is the direction of the push.
		myRigidbody.AddRelativeForce(Vector3.right * power);
	}

	public virtual void Main () {}
}
