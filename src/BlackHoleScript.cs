/*
 * Pulls nearby rigidbodies toward a spinning black hole and swallows those that come within 1
 * unit. Each frame Update gathers the colliders in suckRange and handles each rigidbody once. For
 * gluddle-tagged bodies it toggles the level's InPortal flag by noGoRange, then either applies a
 * pull force or pins, shrinks and finally destroys the body. Swallowing the current gluddle also
 * plays sounds, switches the music state and starts a new gluddle through MainLevelScript.
 */
using UnityEngine;

[System.Serializable]
public class BlackHoleScript : MonoBehaviour
{
	// Known components
	public float noGoRange;
	public float suckRange;
	public float suckPower;
	public AudioClip[] thisSounds;
	public AudioClip[] GluddleSounds;
	public bool fadeOn;
	public float Timerd;
	public float prevaudiovolume;
	public MusicScript musicScript;
	//script variables
	public GluddleScript gluddleScript;
	//cached components for optimization
	private Transform myTransform;
	public MainLevelScript mainLevelScript;
	
	public virtual void Awake () 
	{
    myTransform = transform;
	}

	// Use this for initialization
	public virtual void Start () 
	{
    fadeOn = false;
    var Launchpad = GameObject.Find("Launchpad");
    // A Launchpad object with a MainLevelScript must exist; Update uses this reference whenever a
    // gluddle is in range.
    mainLevelScript = (MainLevelScript) Launchpad.GetComponent(typeof(MainLevelScript));
    audio.volume = 0;
    audio.pitch = Random.Range(0.65f,0.85f);
    audio.Play();
}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Apply rotation
		myTransform.Rotate(0,0,MainLevelScript.Timenow*100);
		// Get everything inside the sphere.
		var things = Physics.OverlapSphere(myTransform.position, suckRange);

		// Gather a list of actual rigidbodies.
		var bodies = new UnityScript.Lang.Array();
		for(var i = 0; i < things.Length; i++)
		{
			// Skips colliders without a rigidbody and the hole's own body; the list below keeps a
			// body with several colliders from being handled twice in a frame.
			if(things[i].attachedRigidbody && (things[i].attachedRigidbody != rigidbody))
			{
				var alreadyThere = false;
				for(var j = 0; j < bodies.length; j++)
				{
					if(things[i].attachedRigidbody == (Rigidbody)bodies[j])
					{
						alreadyThere = true;
						break;
					}
				}
				if(alreadyThere)
				{
					continue;
				}

				bodies.Add(things[i].attachedRigidbody);

				var difference = myTransform.position - things[i].transform.position;
				var distance = difference.magnitude;
				
				if (things[i].gameObject.tag == "gluddle") {
				if (distance < noGoRange)
				{
		        // InPortal is rewritten for each gluddle in range, so with several gluddles the
		        // last one processed decides it.
		        mainLevelScript.InPortal = true;
		        MainLevelScript.shakeInt = 0.03f;
		        print("Shake!");
			    }
			    else 
			    {
		        mainLevelScript.InPortal = false;
		        }    
		    }
		
				// If close enough, delete
				if (distance < 1)
				{
					// Inside 1 unit the body is pinned to the hole's x and y at z 10 and loses 0.1
					// of scale per frame, so a scale of 1 drops below zero after about 11 frames.
					things[i].transform.position = new Vector3(transform.position.x, transform.position.y ,10);
					var ballscale = things[i].transform.localScale;
					ballscale.x -= 0.1f;
					ballscale.y -= 0.1f;
					ballscale.z -= 0.1f;
					things[i].transform.localScale = ballscale;
                    if (things[i].rigidbody) {
					things[i].rigidbody.velocity = new Vector3(0,0,0);
					}
					if (things[i].transform.localScale.x < 0) {
					if (things[i].gameObject.tag == "gluddle") {
                          if (mainLevelScript.gluddleClone) {
                          if (things[i].transform == mainLevelScript.gluddleClone.transform) {
                          gluddleScript = (GluddleScript) things[i].GetComponent(typeof(GluddleScript));
                          if (gluddleScript.Pickup != null) {
                          gluddleScript.ReleasePickup();
                          }
                          Destroy(things[i].gameObject);
                          print("Blackhole destroyed THE gluddle, so spawn!");
						  mainLevelScript.InPortal = false;
                          PlayThisSound(thisSounds[Random.Range(0,thisSounds.Length)], transform, 1, Random.Range(0.1f,0.2f) );
                          PlayThisSound(GluddleSounds[Random.Range(0,GluddleSounds.Length)], transform, 0.9f, Random.Range(0.1f,0.2f) );
                          audio.volume = 0;
						  musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
						  // Music state 3 is left alone; any other state becomes 4, and
						  // StiekumTochNiet sets it to 2 one second later.
						  if (musicScript.MusicState != 3) {
						  musicScript.MusicState = 4;
                          Invoke("StiekumTochNiet" , 1);
                          }
                          mainLevelScript.StartCoroutine_Auto(mainLevelScript.SpawnGluddle());
						  } else {
						  Destroy(things[i].gameObject);
					      audio.volume = 0;
                          print("Blackhole destroyed a gluddle, so do not spawn!");
						  }
						  }
						  } else {
						  	// Bodies not tagged gluddle are destroyed unless they are tagged
						  	// Pickup.
						  	if (things[i].gameObject.tag != "Pickup") Destroy(things[i].gameObject);
						  	audio.volume = 0;
						  }
					    }
				}
				// Else, suck!
				else if(distance <= suckRange)
				{
					if (GluddleScript.Gluddlevelo > 0) {
					// difference has length distance, so this force has magnitude suckPower and
					// points at the hole whatever the distance.
					things[i].attachedRigidbody.AddForce(difference * (suckPower / distance));
                    // Volume falls 0.1 per unit: at distance 2 it is 0.2 with pitch 0.5, and from
                    // 4 onward it is 0 with pitch 0.3. The one shared source ends each frame at
                    // the value of the last body handled.
                    var soundintensity = 0.4f - (distance * 0.1f);
                    if (soundintensity < 0) soundintensity = 0;
          			audio.volume = soundintensity;
          			audio.pitch = soundintensity + 0.3f;
          			} else {
          			audio.volume = 0;
          			}
				}

			}
		}
	}
	public virtual void StiekumTochNiet () 
	{
      var musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
      musicScript.MusicState = 2;
  }
  	public virtual void PlayThisSound ( AudioClip sound, Transform tf, float randomPitch, float randomVolume)
	{
	 var soundobj = new GameObject ("Temporary GameObject (Sound)");
 	var audiosource = (AudioSource)soundobj.AddComponent(typeof(AudioSource));
	audiosource.clip = sound;
	audiosource.pitch = randomPitch;
	audiosource.volume = randomVolume;
	// Parenting to tf keeps the sound at the given transform while it plays.
	soundobj.transform.parent = tf;
	soundobj.transform.position = tf.position;
	audiosource.priority = 20;
	audiosource.Play();
	Destroy(soundobj, sound.length+0.1f);
	}

	public virtual void Main () {}
}
