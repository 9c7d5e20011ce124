using UnityEngine;

/// <summary>
/// The level's background (object "Background"), drawn at a fixed size by its own camera. To zoom
/// along with the main camera its scale goes with the main camera's orthographicSize: smaller
/// while the view zooms out, back to full size when it returns.
/// </summary>
[System.Serializable]
public class backgroundcamscript : MonoBehaviour
{
	//set per level: 1 picks the dark pause button
	public int PauseButtonImage;
	public static int PausebuttonImg;
	//cached components for optimization
	private Transform myTransform;
	private Vector3 oriScale;
	private float oriCamSize;

	public virtual void Awake()
	{
		// The scene creates Background before Launchpad, so this is set before MainLevelScript's
		// Awake reads it.
		PausebuttonImg = PauseButtonImage;
		myTransform = transform;
		oriScale = myTransform.localScale;
		oriCamSize = Camera.main.orthographicSize;
	}

	// The callers call these on every step of a zoom out or back in.
	public virtual void SmallerBG()
	{
		ZoomBG();
	}

	public virtual void LargerBG()
	{
		ZoomBG();
	}

	// Full size at once, when a pinch ends and the camera heads back to its own size.
	public virtual void LargerBGNOW()
	{
		myTransform.localScale = oriScale;
	}

	public virtual void ZoomBG()
	{
		myTransform.localScale = oriScale * (oriCamSize / Camera.main.orthographicSize);
	}

	public virtual void Main () {}
}
