/*
 * Declares an empty MonoBehaviour whose constructor, Update and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Instantiate_LevelselectImmediately : MonoBehaviour
{

	public Instantiate_LevelselectImmediately()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
