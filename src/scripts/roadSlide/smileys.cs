/*
 * Animates one smiley or frowny on the road: it drifts sideways, pulses in size and transparency,
 * and bounces off borders. Ten frames of collision contact with the kid pop it: it grows, plays a
 * sound and is destroyed 0.2 seconds later, scoring 10 for a smiley or, for a frowny while
 * kid.timer is at or below 0, sending the kid toward death and the stage loader back to the road.
 */
using UnityEngine;

[System.Serializable]
public class smileys : MonoBehaviour {


	private AudioSource _audioPop;
	private bool _smileyPop;
	private float _smileyXDir;
	private float _smileyAlpha;
	private float _smileySize;
	private float _smileyMaxSize;
	private float _smileyMinSize;
	private int _smileyKidHitCount;
	
	public smileys(){
		_smileyAlpha = 0.01f;
		_smileySize = 0.005f;
	}
	
	// Use this for initialization
	public virtual void Start () {
		// Size bounds grow with level: level 2 gives a max of 0.8 and a min of 0.7.
		_smileyMaxSize = 0.5f + mainGame.level * 0.15f;
		_smileyMinSize = _smileyMaxSize - 0.1f;
		
		Component[] sounds;
		Vector3 v_temp = transform.localScale;
		v_temp.x = Random.Range(_smileyMaxSize, _smileyMinSize);
		transform.localScale = v_temp;	
		v_temp = transform.localScale;
		// y copies x so the scale stays uniform.
		v_temp.y = transform.localScale.x;
		transform.localScale = v_temp;	
		_smileyXDir = -0.01f;
		if(Random.value < 0.5f) _smileyXDir = 0.01f;
		// A positive start gives 0.01 to 0.02, a negative one -0.01 to 0, so the next line lifts
		// near-zero speeds: -0.01 + 0.008 = -0.002 becomes -0.005.
		_smileyXDir += Random.value * 0.01f;
		if(Mathf.Abs(_smileyXDir) < 0.005f) _smileyXDir = _smileyXDir < 0 ? -0.005f : 0.005f; //introducing lower limit to X Speed
		
		sounds = GetComponents(typeof(AudioSource));
		_audioPop = (AudioSource)sounds[0];
	}
	
	// Update is called once per frame
	public virtual void Update () {
		Vector3 v_temp = transform.position;
		v_temp.x = transform.position.x + _smileyXDir;
		transform.position = v_temp;
		if(_smileyPop){
			v_temp = transform.localScale;
			v_temp.x = transform.localScale.x + 0.01f;
			transform.localScale = v_temp;	
			v_temp = transform.localScale;
			v_temp.y = transform.localScale.y + 0.01f;
			transform.localScale = v_temp;
		}else{
			// Pulses size by 0.005 and alpha by 0.01 per frame, reversing at the size bounds and
			// at alpha 0.75 and 1.
			if(transform.localScale.y >= _smileyMaxSize || transform.localScale.y <= _smileyMinSize) _smileySize = -_smileySize;
			v_temp = transform.localScale;
			v_temp.x = transform.localScale.x + _smileySize;
			transform.localScale = v_temp;	
			v_temp = transform.localScale;
			v_temp.y = transform.localScale.y + _smileySize;
			transform.localScale = v_temp;
			if(GetComponent<Renderer>().material.color.a >= 1 || GetComponent<Renderer>().material.color.a <= 0.75f) _smileyAlpha = -_smileyAlpha;
			Color _color = GetComponent<Renderer>().material.color;
			_color.a = GetComponent<Renderer>().material.color.a + _smileyAlpha;
			GetComponent<Renderer>().material.color = _color;
		}
	}

	
	public virtual void OnCollisionExit2D (Collision2D other){
		if(other.gameObject.tag == "kid")  _smileyKidHitCount = 0;
	
	}
	
	public virtual void OnCollisionStay2D (Collision2D other){
		
		if(other.gameObject.tag == "border"){
			// Points the speed toward the centre: positive x goes left, otherwise right, whatever
			// the previous sign.
			_smileyXDir = Mathf.Abs(_smileyXDir);
			if(transform.position.x > 0) _smileyXDir= -_smileyXDir;
		}
		
		if(other.gameObject.tag == "kid"){
				_smileyKidHitCount++;
				// The count keeps rising past 10, so this fires once per contact; the exit
				// handlers reset it.
				if(_smileyKidHitCount == 10) {
						_smileyPop = true;
						
						_audioPop.Play();
						Destroy(gameObject, 0.2f);
						if(gameObject.tag == "smiley"){
							mainGame.score+= 10;
							Debug.Log("Hit a Smiley");
						}
						
				if(gameObject.tag == "frowny" && kid.timer <= 0){ 
							stageLoader.nextStageName = "road";
							 kid.kidStatus = "is about to die";
							 mainGame.roadSpeed = 0;
						Debug.Log("Hit a Frowny");
						}
				}
		}
	}
	
	public virtual void OnCollisionEnter2D (Collision2D other){
		
		if(other.gameObject.tag == "border"){
			_smileyXDir = -_smileyXDir;
			Vector3 v_temp = transform.position;
			v_temp.x = transform.position.x + _smileyXDir;
			transform.position = v_temp;
		}
		
		
	
		
	}
	
	public virtual void OnTriggerStay2D (Collider2D  other){
		
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other){
		if(other.gameObject.tag == "boarder"){
			_smileyXDir = -_smileyXDir;
			Vector3 v_temp = transform.position;
			v_temp.x = transform.position.x + _smileyXDir;
			transform.position = v_temp;
		}
		
		
	
	}
	public virtual void OnTriggerExit2D (Collider2D other){
		if(other.gameObject.tag == "kid")  _smileyKidHitCount = 0;
	
	}
	
	public virtual void Main (){}
}
