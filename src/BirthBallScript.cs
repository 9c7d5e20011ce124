/*
 * Spawns a spinning ball that grows to a random size and then splits when it stops touching
 * anything not tagged birthball: it instantiates the BirthBall prefab at its position and shrinks
 * itself to half its target size. The NoSplit flag is set while growing or shrinking and cleared
 * when each finishes, so only one split runs at a time. Both size changes step 0.1 per axis every
 * 0.01 s through InvokeRepeating until they snap to the target.
 */
using UnityEngine;

[System.Serializable]
public class BirthBallScript : MonoBehaviour
{
	//known components
	public AudioClip[] ThisSounds;	
	//script variables
	public int rx;
	public int ry;
    public int rz;
    public float oriSize;
    public Vector3 oriPos;
    public int ThisSoundMax;
    public GameObject BirthBall;
    public GameObject BirthBall_clone;
    public bool NoSplit;
	//cached components for optimization
	private Transform myTransform;
    private Renderer myRenderer;
    private Rigidbody myRigidbody;
    public virtual void Awake()
	{
        myTransform = transform;
        myRenderer = renderer;
        myRigidbody = rigidbody;
	}
    
    public virtual void Start () 
	{
 	    ThisSoundMax = ThisSounds.Length;
	    rx = Random.Range(-20,20);
	    ry = Random.Range(-20,20);
	    rz = Random.Range(-20,20);
	    myTransform.Rotate(rx,ry,rz);
	    // Mass follows the scale only here at start; later growing and shrinking leave it
	    // unchanged.
	    myRigidbody.mass = myTransform.localScale.x;

	    oriSize = Random.Range(3f,5f);
	    oriPos = transform.position;
	    NoSplit = true;
        StartGrow();

	}

	public virtual void LateUpdate () 
	{
        // Rotation per frame scales the integer rates by MainLevelScript.Timenow.
        myTransform.Rotate(MainLevelScript.Timenow*rx,MainLevelScript.Timenow*ry,MainLevelScript.Timenow*rz);
	}
	
    public virtual void OnCollisionExit (Collision other) 
	{	
	// Splits only while NoSplit is false, which Grow, Shrink and AllowSplit set; Start sets it
	// true before growth begins.
	if (other.gameObject.tag != "birthball" && NoSplit == false) {
        BirthBall_clone = (GameObject) Instantiate(BirthBall, myTransform.position, Quaternion.identity); 
	    NoSplit = true;
        StartShrink();
	}
	
	}
///// StartGrow ///////////////////////////////////////////////////////////////////

	public virtual void StartGrow()
	{
		InvokeRepeating("Grow", 0.01f, 0.01f);
	}

	public virtual void StartShrink()
	{
		InvokeRepeating("Shrink", 0.01f, 0.01f);
	}

	/// <summary>
	/// Clears the split guard directly, outside the grow and shrink cycles.
	/// </summary>
	public virtual void AllowSplit()
	{
	    NoSplit = false;	
	}

	public virtual void Grow()
	{
	print("grow!");
	    if (transform.localScale.x < oriSize)
    {
            Vector3 scale = myTransform.localScale;
            scale.x += 0.1f;
            scale.y += 0.1f;
            scale.z += 0.1f;
            myTransform.localScale = scale;
           	
    }
    else 
    {
	        Vector3 scale = myTransform.localScale;
	        scale.x = oriSize;
	        scale.y = oriSize;
	        scale.z = oriSize;
	        myTransform.localScale = scale;
	        CancelInvoke("Grow");
	        NoSplit = false;
    }
    
	}

	public virtual void Shrink()
	{
	print("shrink!");
	    if (transform.localScale.x > oriSize / 2)
    {
            Vector3 scale = myTransform.localScale;
            scale.x -= 0.1f;
            scale.y -= 0.1f;
            scale.z -= 0.1f;
            myTransform.localScale = scale;
           	
    }
    else 
    {
	        Vector3 scale = myTransform.localScale;
	        scale.x = oriSize/2;
	        scale.y = oriSize/2;
	        scale.z = oriSize/2;
	        myTransform.localScale = scale;
	        // Each split halves the target: from 4 the ball shrinks to 2, then 1, then 0.5, and
	        // that third halving drops below 1 and destroys it.
	        oriSize = oriSize/2;
	        if ( oriSize < 1 ) {
	        Destroy(gameObject);
	        }
	        CancelInvoke("Shrink");
	        NoSplit = false;
    }
	}

///// Sounds //////////////////////////////////////////////////////////////////////

	public virtual void PlayThisSound ( AudioClip sound,float randomPitch, float randomVolume)
	{
		var soundobj = new GameObject ("BirthballSound");
		var audiosource = (AudioSource)soundobj.AddComponent(typeof(AudioSource));
		audiosource.clip = sound;
		audiosource.pitch = randomPitch;
		audiosource.volume = randomVolume;
		soundobj.tag = "birthballsound";
		audiosource.priority = 70;
		audiosource.Play();
		// The temporary sound object outlives the clip by 0.1 s before it is destroyed.
		Destroy(soundobj, sound.length+0.1f);
	}
	public virtual void Main () {}
}
