using UnityEngine;

/// <summary>
/// A frozen gluddletron placed in the level, tagged "gluddle".
/// </summary>
[System.Serializable]
public class FrozenGluddletronScript : MonoBehaviour
{
	//known components
	public Material NormalSkin;

	public virtual void ResetGluddleSkin()
	{
		renderer.material = NormalSkin;
	}

	public virtual void Main () {}
}
