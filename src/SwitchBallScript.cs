using UnityEngine;

/// <summary>
/// A switch ball (named "SwitchBall", tagged "switchball"). A creature's contact turns it on;
/// when every switch ball is on, MainLevelScript scores them and makes them all puff.
/// </summary>
[System.Serializable]
public class SwitchBallScript : MonoBehaviour
{
	//known components
	public Material OnSkin;
	public AudioClip SwitchBallOffSound;
	public ParticleAnimator PuffBurst;
	//script variables
	public bool SwitchOn;
	public MainLevelScript mainLevelScript;

	public virtual void Start()
	{
		mainLevelScript = (MainLevelScript) GameObject.Find("Launchpad").GetComponent(typeof(MainLevelScript));
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		if (!SwitchOn && other.gameObject.CompareTag("gluddle"))
		{
			SwitchOn = true;
			renderer.material = OnSkin;
			mainLevelScript.SwitchBallOnCount++;
			mainLevelScript.CheckSwitchBalls();
		}
	}

	// Played while some switch balls are still off.
	public virtual void PlaySwitchBallOffSound()
	{
		audio.PlayOneShot(SwitchBallOffSound);
	}

	public virtual void Puff()
	{
		Instantiate(PuffBurst, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}

	public virtual void Main () {}
}
