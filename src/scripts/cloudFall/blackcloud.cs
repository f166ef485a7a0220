/*
 * Drives one falling storm cloud. Each unpaused frame it pulses the cloud's scale, fades its sound
 * and moves it down by cloudFloatSpeed. Below y -6 it counts cloudDelay down, then respawns at y
 * 6.25 in one of three lanes and replays its sound at full volume. Two kid statuses switch it into
 * a fade-out.
 */
using UnityEngine;

[System.Serializable]
public class blackcloud : MonoBehaviour {

	private float cloudScaleMax;
	private float cloudScaleMin;
	public float cloudFloatSpeed;
	private float cloudPrevLoc;
	private float cloudScaleCounter;
	private AudioSource _audioCloudSFX;
	private bool cloudInit;
	private bool cloudKill;
	public int cloudDelay;
	
	
	public blackcloud(){
		cloudScaleMax = 0.55f;
		cloudScaleMin = 0.45f;
		// Per-frame scale step; its sign flips at the 0.45 and 0.55 bounds so the cloud pulses.
		cloudScaleCounter = 0.005f;		
		cloudDelay = 1000;
	}
	public virtual void Start () {
		Component[] sounds;
		Vector3 v_temp = transform.localScale;
		v_temp.y = 0.5f;
		transform.localScale = v_temp;
		v_temp = transform.localScale;
		v_temp.x = 0.5f;
		transform.localScale = v_temp;
		sounds = GetComponents(typeof(AudioSource));
		_audioCloudSFX = (AudioSource)sounds[0];
		cloudInit = false;
	}
	
	
	public virtual void Update () { 
		if(mainGame.gamePause == true) return;
		Vector3 position;
		if(kid.kidStatus == "in cloud" || kid.kidStatus == "exited cloud") cloudKill = true;
		if( cloudKill == true){
			var _alpha =  GetComponent<Renderer>().material.color.a  - 0.01f;
			Color color =  GetComponent<Renderer>().material.color ;
			color.a = _alpha;
			GetComponent<Renderer>().material.color = color;
		}
		if(!cloudInit){
		 	cloudInit = true;
		 	// Gives a respawn wait of 100 to 200 frames: level 3 gives 700, clamped to 200; level
		 	// 9 gives 100; level 10 gives 0, raised to 100.
		 	cloudDelay = 1000 - mainGame.level * 100;	
		 	if(cloudDelay <= 100) cloudDelay= 100;
		 	if(cloudDelay >= 200) cloudDelay= 200; 
		}
		var rand = Random.value;
		_audioCloudSFX.volume =  _audioCloudSFX.volume - 0.002f;
		Vector3 v_temp = transform.localScale;
		v_temp.y = transform.localScale.y + cloudScaleCounter;
		transform.localScale = v_temp;	
		v_temp = transform.localScale;
		v_temp.x = transform.localScale.x + cloudScaleCounter;
		transform.localScale = v_temp;
		
		if(transform.localScale.y >= cloudScaleMax || transform.localScale.y <= cloudScaleMin) cloudScaleCounter = -cloudScaleCounter;

		position = transform.position;
		position.y = transform.position.y - cloudFloatSpeed;
		transform.position = position;
		if( transform.position.y < -6.0f){
			cloudDelay --;
			if(cloudDelay < 1) {
			
				// cloudDelay stays below 1 after running out, so while the drawn lane matches
				// cloudPrevLoc this block reruns every frame with a fresh rand; cloudPrevLoc
				// starts at 0, so a first middle-lane pick is retried.
				position = transform.position;
				position.x = 0;
				transform.position = position;
				// Lanes: rand up to 0.33 gives -1.75, 0.66 or more gives 1.75, anything between
				// leaves 0.
				if(rand <= 0.33f) {
					position = transform.position;
					position.x = -1.75f;
					transform.position = position;
				}
				if(rand >= 0.66f) {
					position = transform.position;
					position.x = 1.75f;
					transform.position = position;
				}
					//only respawn when the new random position differs from the last one
				if(cloudPrevLoc != transform.position.x){
						cloudPrevLoc = transform.position.x;
						
						position = transform.position;
						position.y = 6.25f;
						transform.position = position;
						// Clearing cloudInit makes the next Update recompute cloudDelay from the
						// current level.
						cloudInit = false;
						_audioCloudSFX.Play();
						_audioCloudSFX.volume = 1;
				} 
			}
		}
		
		
	}
	public virtual void Main (){}
}
