/*
 * Declares a component whose only member is an empty Main.
 */
using UnityEngine;

[System.Serializable]
public class BorderScript : MonoBehaviour
{
	public virtual void Main () {}
}
