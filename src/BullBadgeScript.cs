using UnityEngine;

/// <summary>
/// A badge shown over a bullseye hit. RaiseStyleScore sets setBadge right after creating it:
/// 0, 1 and 2 for multipliers 2, 3 and 4, 3 for a rebound.
/// </summary>
[System.Serializable]
public class BullBadgeScript : MonoBehaviour
{
	//known components
	public Material[] BadgeSkins;
	//script variables
	public int setBadge;

	public virtual void Start()
	{
		renderer.material = BadgeSkins[setBadge];
		// Shown for a moment, then removed.
		Destroy(gameObject, 1.5f);
	}

	public virtual void Main () {}
}
