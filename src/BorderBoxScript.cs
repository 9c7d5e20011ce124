/*
 * Removes objects that leave this box's trigger, and replaces the active gluddle when it falls
 * out. Start looks up MainLevelScript on the Launchpad object, which OnTriggerExit then needs.
 * When the active gluddle leaves and is neither RedEye nor Float, the box plays a falloff sound,
 * drops its pickup, destroys it and starts SpawnGluddle. Other gluddles are destroyed without a
 * respawn, and other objects are destroyed unless named Pickup or tagged stalker. Nothing is
 * destroyed while the level state is 3.
 */
using UnityEngine;

/**
 * This is a script that you can add to a 'border box'.
 * Border boxes are simple boxes capable of detecting when any small thing has left their bounds.
 */
[System.Serializable]
public class BorderBoxScript : MonoBehaviour
{
	//external references
	public GameObject globLaunchpad;
	public AudioClip[] FalloffSounds;
	//calling a script from another script
	//script external
	public MainLevelScript MainLevelScript_Clone;
	public GluddleScript GluddleScript_Clone;
	public GameObject Launchpad_Clone;
	public GameObject Gluddle_Clone;
	
	
	public virtual void Awake()
	{
	}
		public virtual void Start()
	{
    Launchpad_Clone = GameObject.Find("Launchpad");
    if (Launchpad_Clone) MainLevelScript_Clone = (MainLevelScript) Launchpad_Clone.GetComponent(typeof(MainLevelScript));
    }
    public virtual void OnTriggerExit(Collider other)
	{
	    // Acts only when the object's position is really outside the box's bounds; an exit with
	    // the position still inside only logs.
	    if (collider.bounds.Contains(other.transform.position) == false ){
	        // then delete, because correct item will not come back in (CC == 0)
	    if (other.CompareTag("gluddle")) {
          GluddleScript_Clone = (GluddleScript) other.GetComponent(typeof(GluddleScript));
     // While no gluddleClone is set, a leaving gluddle is ignored entirely.
     if (MainLevelScript_Clone.gluddleClone) {
          if (other.transform == MainLevelScript_Clone.gluddleClone.transform) { 
          if (GluddleScript_Clone.RedEye == false && GluddleScript_Clone.Float == false){
                var musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
                // States 3 and 9 keep their music; any other state becomes 4 and returns to 2 a
                // second later, unless it has become 9 by then.
                if (musicScript.MusicState == 3 || musicScript.MusicState == 9) {
                if (Debug.isDebugBuild) Debug.Log("No Falloff because Bullseye or Endlevel!");
                } else {
                musicScript.MusicState = 4;
                Invoke("StiekumTochNiet" , 1);
                if (Debug.isDebugBuild) Debug.Log("stiekemtochniet music from borderbox");
                }
                PlaySound(FalloffSounds[Random.Range(0,FalloffSounds.Length)], transform, Random.Range(0.88f,0.96f), Random.Range(0.15f,0.25f) );
                if (GluddleScript_Clone.Pickup != null) {
                    if (Debug.isDebugBuild) Debug.Log("unhook pickup from Gluddle");
                GluddleScript_Clone.ReleasePickup();
                }
               if (MainLevelScript_Clone.state != 3)  Destroy(other.gameObject);
               if (Debug.isDebugBuild) Debug.Log("borderbox destroy gluddle "+other.gameObject); 
               globLaunchpad = GameObject.Find("Launchpad");
               var mainLevelScript = (MainLevelScript) globLaunchpad.GetComponent(typeof(MainLevelScript));
               // The respawn does not depend on the state check above.
               mainLevelScript.StartCoroutine_Auto(mainLevelScript.SpawnGluddle());
          } } else {
               // This branch covers gluddles other than the active one, so no respawn follows.
               if ((GluddleScript_Clone) && GluddleScript_Clone.Pickup != null) {
                    if (Debug.isDebugBuild) Debug.Log("unhook pickup from Gluddle");
                GluddleScript_Clone.ReleasePickup();
                }
               if (MainLevelScript_Clone.state != 3)  Destroy(other.gameObject);
               if (Debug.isDebugBuild) Debug.Log("BorderBox destroyed a gluddle, so do not spawn!");
          
          }
          } 
	    }
        else if (other.gameObject.name != "Pickup" && other.gameObject.CompareTag("stalker") == false) { 
               // Stops any sound on the object before it is destroyed.
               if (other.gameObject.GetComponent(typeof(AudioSource))) other.gameObject.audio.Stop();
               if (MainLevelScript_Clone.state != 3) Destroy(other.gameObject);
	    }
		} else {
		if (Debug.isDebugBuild) Debug.Log("BorderBox wanted to delete "+other.gameObject+" but this is just not right!");
		}
	}
  	public virtual void StiekumTochNiet () 
	{
      var musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
      if (musicScript.MusicState != 9) musicScript.MusicState = 2;
   }

	public virtual void PlaySound ( AudioClip sound, Transform tf, float randomPitch, float randomVolume)
	{
	 var soundobj = new GameObject ("Oi Falloff (Sound)");
 	var audiosource = (AudioSource)soundobj.AddComponent(typeof(AudioSource));
	audiosource.clip = sound;
	audiosource.pitch = randomPitch;
	audiosource.volume = randomVolume;
	soundobj.transform.parent = tf;
	soundobj.transform.position = tf.position;
	// Priority 1 is near the top of Unity's 0 to 256 range, where lower numbers keep playing when
	// voices run out.
	audiosource.priority = 1;
	audiosource.Play();
	Destroy(soundobj, sound.length+0.1f);
	}
	public virtual void Main () {}
}
