/*
 * Runs a breakable object through crack stages on collisions and shatters it when something enters
 * it as a trigger. breakState indexes Breakskins, and each collision exit advances it up to 3.
 * Stages 1 and 2 swap the skin and play a crack, and stage 2 turns the collider into a trigger.
 * The first qualifying trigger entry then plays effects, adds score, hides the object and destroys
 * it half a second later.
 */
using UnityEngine;

[System.Serializable]
public class BreakableScript : MonoBehaviour
{
	//known components
	public ParticleAnimator BreakableBurst;
	public int breakState;
	public Material[] Breakskins;
	public AudioClip[] CrackSounds;
	public AudioClip[] BreakSounds;
	public int CrackSoundslength;
	public bool Broken;
	public ParticleAnimator BreakableDust;
	//script variables
	public int rx;
	public int ry;
    public int rz;
    public float oriSize;
        public float sizefactor;
	//cached components for optimization
	private Transform myTransform;
    private Renderer myRenderer;
    private Rigidbody myRigidbody;
    private Vector3 SpLoc;
	public GameObject Launchpad;
	public MainLevelScript MainLevelScript_Clone;
	public virtual void Awake()
	{
    Launchpad = GameObject.Find("Launchpad");
    MainLevelScript_Clone = (MainLevelScript) Launchpad.GetComponent(typeof(MainLevelScript)); //a bit convoluted Here
	}
    
    public virtual void Start () 
	{
    Broken = false;
    CrackSoundslength = CrackSounds.Length;
	    myTransform = transform;
	    myRenderer = renderer;
	    myRigidbody = rigidbody;
	    oriSize = transform.localScale.x;
	    // Bigger breakables sound lower: the pitch ranges drop by a twentieth of the size.
	    sizefactor = oriSize / 20;
	    rx = Random.Range(-20,20);
	    ry = Random.Range(-20,20);
	    rz = Random.Range(-20,20);
        myTransform.Rotate(rx,ry,rz);
	    // breakState may be preset, so Breakskins needs an entry at that index; a preset of 2
	    // makes the object a trigger from the start.
	    myRenderer.material = Breakskins[breakState];
		if (breakState == 2) collider.isTrigger = true;
 	}

	public virtual void LateUpdate () 
	{
        myTransform.Rotate(MainLevelScript.Timenow*rx,MainLevelScript.Timenow*ry,MainLevelScript.Timenow*rz);
	}
	
    public virtual void OnCollisionExit (Collision other) 
	{
	// Increments stop at 3, and no case handles 3, so further collisions change nothing.
	if (breakState < 3) breakState++;
	switch (breakState)
	{
	case 1:
	myRenderer.material = Breakskins[breakState];
	// With oriSize 4, sizefactor is 0.2, so the pitch falls between 0.3 and 0.4.
	PlaySound(CrackSounds[Random.Range(0,CrackSoundslength)],
        Random.Range(0.5f-sizefactor, 0.6f-sizefactor), Random.Range(0.1f, 0.2f ));

	break;
	case 2:
	myRenderer.material = Breakskins[breakState];
	collider.isTrigger = true;
	PlaySound(CrackSounds[Random.Range(0,CrackSoundslength)],
        Random.Range(0.5f-sizefactor, 0.6f-sizefactor), Random.Range(0.2f, 0.3f ));
	break;
	}
	}
    public virtual void OnTriggerEnter (Collider other) {
      // Broken limits this to one entry, and the listed object names never break it.
      if (Broken == false && other.gameObject.name != "BorderBox"
                && other.gameObject.name != "Velocitor"
                && other.gameObject.name != "Portal_Blue"
                && other.gameObject.name != "Portal_Orange"
                && other.gameObject.name != "Velocipool"
                && other.gameObject.name != "BlackHole"
                && other.gameObject.name != "Breakable"
                && other.gameObject.name != "Relauncher"
                && other.gameObject.name != "Velocistrope") {
    // PlaySound tags its objects breaksound, so the break sound is skipped while three or more of
    // them are still alive.
    if (((GameObject.FindGameObjectsWithTag("breaksound")).Length<3)) PlaySound(BreakSounds[0], Random.Range(0.7f-sizefactor, 0.9f-sizefactor), Random.Range(0.1f, 0.3f ));
    var levelmarker = QualitySettings.GetQualityLevel();
    var burstthis = false;
    // Quality levels above 2 always burst; lower levels burst only while fewer than two
    // particleburst objects exist.
    if (levelmarker > 2) {
    burstthis = true;
    } else {
    if (((GameObject.FindGameObjectsWithTag("particleburst")).Length<2)) burstthis = true;
    }
    if (burstthis){
    Vector3 spawnloc = new Vector3(myTransform.position.x, myTransform.position.y, 10);
	Instantiate(BreakableBurst, spawnloc, Quaternion.identity);
	// The position is kept for PartDust, which spawns the dust 0.14 s after the burst.
	SpLoc = spawnloc;
	Invoke("PartDust" , 0.14f);
    }
    MainLevelScript_Clone.RaiseSceneryScore(4);
    
	Vector3 scale = myTransform.localScale;
	scale.x = 0;
	scale.y = 0;
	scale.z = 0;
	// Scaling to zero hides the object at once; Deletemelater destroys it 0.5 s later.
	myTransform.localScale = scale;
	Invoke("Deletemelater" , 0.5f);
	Broken = true;
	MainLevelScript.BreakingBackThislevel++;
    }
    }

	public virtual void PartDust () {
	Instantiate(BreakableDust, SpLoc, Quaternion.identity);
	}


  	public virtual void PlaySound ( AudioClip sound, float randomPitch, float randomVolume )
	{
	 var soundobj = new GameObject ("Temporary GameObject (Sound)");
 	var audiosource = (AudioSource)soundobj.AddComponent(typeof(AudioSource));
	audiosource.clip = sound;
	audiosource.pitch = randomPitch;
	audiosource.volume = randomVolume;
	soundobj.tag = "breaksound";
	audiosource.priority = 40;
	audiosource.Play();
	Destroy(soundobj, sound.length+0.1f);
	}
	public virtual void Deletemelater () {
 	Destroy(gameObject);
  	}

	public virtual void Main () {}
}
