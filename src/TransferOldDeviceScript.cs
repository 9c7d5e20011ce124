using UnityEngine;

/// <summary>
/// The transfer_olddevice scene: old devices pass through it on the way to the scene that the
/// caller stored in the GotoLevel pref.
/// </summary>
[System.Serializable]
public class TransferOldDeviceScript : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel(PlayerPrefs.GetString("GotoLevel"));
	}

	public virtual void Main () {}
}
