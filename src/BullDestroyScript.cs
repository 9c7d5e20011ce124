using UnityEngine;

/**
 * This is a script that you can add to destroy alien's bullets ;)
 */
[System.Serializable]
public class BullDestroyScript : MonoBehaviour
{

	public virtual void Start()
	{
    // Each instance removes itself 3 seconds after Start.
    Invoke("Suicide", 3);
    }
    public virtual void Suicide()
	{
    Destroy(gameObject);
    }
	public virtual void Main () {}
}
