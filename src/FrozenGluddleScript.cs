using UnityEngine;

/// <summary>
/// A creature placed frozen in the level (objects named "FrozenGluddle", tagged "gluddle").
/// </summary>
[System.Serializable]
public class FrozenGluddleScript : MonoBehaviour
{
	//known components
	public Material NormalSkin;
	//script variables
	public bool RedEye;
	public bool GluddleStuck;
	public bool Float;

	public virtual void ResetGluddleSkin()
	{
		renderer.material = NormalSkin;
		RedEye = false;
	}

	public virtual void Main () {}
}
