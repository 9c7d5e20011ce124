using UnityEngine;

/// <summary>
/// A target (objects named "BullsEye", tagged "bullseye"). It hangs without gravity until a
/// creature first touches it; that hit counts toward the level's end and then it falls.
/// </summary>
[System.Serializable]
public class BullsEyeScript : MonoBehaviour
{
	//known components
	public Material PositiveSkin;
	public Material NegativeSkin;
	//script variables
	public bool LookAtPlayer;
	//cached components for optimization
	private Transform myTransform;
	private Renderer myRenderer;
	private Rigidbody myRigidbody;
	private Quaternion oriRotation;
	public MainLevelScript mainLevelScript;

	public virtual void Awake()
	{
		myTransform = transform;
		myRenderer = renderer;
		myRigidbody = rigidbody;
	}

	public virtual void Start()
	{
		oriRotation = myTransform.rotation;
		mainLevelScript = (MainLevelScript) GameObject.Find("Launchpad").GetComponent(typeof(MainLevelScript));
	}

	public virtual void LateUpdate()
	{
		// While touched it turns to face the player at the screen.
		if (LookAtPlayer) myTransform.LookAt(Camera.main.transform.position);
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		// Gravity off means not hit yet, as the touch code reads it.
		if (!myRigidbody.useGravity && other.gameObject.CompareTag("gluddle"))
		{
			myRigidbody.useGravity = true;
			myRigidbody.isKinematic = false;
			// The style score is raised while this bullseye still counts as left, so the last
			// hit pays its multiplier at once.
			mainLevelScript.RaiseStyleScore(1);
			mainLevelScript.PlayExcitedSound();
			mainLevelScript.CheckEndLevel();
		}
	}

	public virtual void NegativeBull()
	{
		myRenderer.material = NegativeSkin;
	}

	public virtual void PositiveBull()
	{
		myRenderer.material = PositiveSkin;
		myTransform.rotation = oriRotation;
	}

	public virtual void Main () {}
}
