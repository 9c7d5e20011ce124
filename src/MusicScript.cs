using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The level music, on the main camera. It keeps a beat clock and plays the composition's blocks
/// on the beats. MusicState: 1 before the first launch, 2 playing, 4 fall-off, 5 leaving for the
/// menu, 9 level end. BlackHoleScript and BorderBoxScript also read a state 3, which nothing sets.
/// </summary>
[System.Serializable]
public class MusicScript : MonoBehaviour
{
	//known components
	public AudioClip[] BlockClips;
	public AudioClip EndClip;
	public float Tempo;
	public int BlockBeats;
	//script variables
	public int MusicState;
	public int CompositionState;
	public int Block;
	public Array Composition;
	public int Clip;
	public bool EndlevelAlreadyStarted;
	public int BullState;
	public float idealTime;
	//the music clock, shared with the touch code
	public static float BeatTime;
	public static float Timetime;
	public static float TimeFixedtime;
	public static bool WeWantParticles;
	private float beatLength;
	private float beatZero;

	public MusicScript()
	{
		Composition = new Array();
	}

	public virtual void Awake()
	{
		// Block numbers index BlockClips: 0 opens, 1 and 2 alternate, 3 is the bridge. After the
		// last block the composition starts over.
		Composition.Push(0);
		Composition.Push(1);
		Composition.Push(2);
		Composition.Push(1);
		Composition.Push(2);
		Composition.Push(3);
		MusicState = 1;
	}

	public virtual void Start()
	{
		beatLength = 60f / Tempo;
		beatZero = Time.time;
		Timetime = Time.time;
		TimeFixedtime = Time.fixedTime;
		BeatTime = NextBeat(Timetime);
		idealTime = NextBeat(TimeFixedtime);
		EndlevelAlreadyStarted = false;
	}

	public virtual void FixedUpdate()
	{
		TimeFixedtime = Time.fixedTime;
		idealTime = NextBeat(TimeFixedtime);
	}

	public virtual void Update()
	{
		Timetime = Time.time;
		// Fall-off and leaving silence the music at once; Clip -1 restarts the block on the first
		// beat back in state 2.
		if ((MusicState == 4 || MusicState == 5) && Clip != -1)
		{
			audio.Stop();
			Clip = -1;
		}
		if (Timetime >= BeatTime)
		{
			BeatTime = NextBeat(Timetime);
			Beat();
		}
	}

	// Beats lie on one grid from Start, so both clocks agree on where they fall.
	public virtual float NextBeat(float t)
	{
		return beatZero + (Mathf.Floor((t - beatZero) / beatLength) + 1) * beatLength;
	}

	public virtual void Beat()
	{
		if (MusicState == 2)
		{
			// Clip counts the beats of the current block; a block lasts BlockBeats beats.
			Clip++;
			if (Clip == BlockBeats)
			{
				Clip = 0;
				CompositionState++;
				if (CompositionState >= Composition.length) CompositionState = 0;
				Block = RuntimeServices.UnboxInt32(Composition[CompositionState]);
			}
			if (Clip == 0) PlayClip(BlockClips[Block]);
		}
		else if (MusicState == 9 && !EndlevelAlreadyStarted)
		{
			PlayClip(EndClip);
			EndlevelAlreadyStarted = true;
		}
	}

	public virtual void PlayClip(AudioClip clip)
	{
		audio.clip = clip;
		audio.Play();
	}

	public virtual void Main () {}
}
