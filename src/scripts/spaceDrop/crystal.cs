/*
 * Runs one falling gem: it falls at mainGame.gemSpeed plus jitter, and inside the visible band it
 * spins and fades in. Touching the kid marks it caught, and ten frames later it scores 10 and
 * drops to y -7. Reaching the catcher counts it as passed, and the shared treeMain tallies decide
 * when every gem is accounted for, setting the kid's status and showing the help text.
 */
using UnityEngine;

[System.Serializable]
public class crystal : MonoBehaviour {


	private AudioSource _audioGem;
	private AudioSource _audioGemCaught;
	private bool _gemCaught;
	private int _gemKillCounter;
	private bool _gemPink;
	private float _gemRotateDir;


    //get Help Tree text menu for later display
    [System.NonSerialized]
    public static GameObject _menuHelpTreeText;
    

	// Use this for initialization
	public virtual void Start () {


        //get Help Tree text menu for later display
        _menuHelpTreeText = GameObject.Find("helpTreeText");

		Component[] sounds;
		sounds = GetComponents(typeof(AudioSource));
		_audioGem = (AudioSource)sounds[0];
		// Needs at least two AudioSources: the first for appearing, the second for being caught.
		_audioGemCaught = (AudioSource)sounds[1];
		if(Random.value < 0.2f && !mainGame.gemPinkPicked) GetComponent<Renderer>().material.color = Color.magenta;
		// Pink is read back from the colour, so it holds whenever the material ends up magenta.
		_gemPink = GetComponent<Renderer>().material.color == Color.magenta;
		Color color = GetComponent<Renderer>().material.color;
        color.a = 0;
		GetComponent<Renderer>().material.color = color;
		// Spin per frame comes from Random.Range over 0.1 and 0.5, with a random sign.
		_gemRotateDir = Random.Range(0.5f, 0.1f);
		if(Random.value < 0.5f) _gemRotateDir = -_gemRotateDir;

	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(mainGame.gamePause == true) return;
		Vector3 v_temp = transform.position;
		// The jitter adds -0.03 to -0.01 each frame; pink gems add a further 0.3 times gemSpeed,
		// so they move 1.3 times as fast plus jitter.
		v_temp.y = transform.position.y + (mainGame.gemSpeed + Random.Range(-0.03f , -0.01f));
		transform.position = v_temp;
		if(_gemPink){
			v_temp = transform.position;
			v_temp.y = transform.position.y + (mainGame.gemSpeed * 0.3f);
			transform.position = v_temp;
		}
	    if(transform.position.y < 4.5f && transform.position.y > -7)
		{
			
			v_temp = transform.localEulerAngles;
			v_temp.z = transform.localEulerAngles.z + _gemRotateDir;
			transform.localEulerAngles = v_temp;
			if(GetComponent<Renderer>().material.color.a < 1){
				Color color = GetComponent<Renderer>().material.color;
				color.a = GetComponent<Renderer>().material.color.a + 0.005f;
				GetComponent<Renderer>().material.color = color;
			}
			if(GetComponent<Renderer>().material.color.a == 0.01f) _audioGem.Play();
			if(_gemCaught){
				_gemKillCounter ++;
				// y -7 fails the band test above, so the gem stops spinning and counting once
				// moved.
				if(_gemKillCounter == 10){
					mainGame.score += 10;
					v_temp = transform.position;
					v_temp.y = -7.0f; // out of sight
					transform.position = v_temp;
					_gemCaught = false;
					_gemKillCounter = 0;
					
				}
				
			}
		}
		
	}
	
	public virtual void OnTriggerEnter2D (Collider2D col){
		
		if(col.gameObject.tag == "kid"){
			Debug.Log( "GEM COLLISION: hit something");
			_gemCaught = true;
			treeMain._gemKidCaughtCount ++;
			_audioGemCaught.Play();
		}
		if(col.gameObject.tag == "crystalcatcher"){
			treeMain._gemPassedCount++;
			Debug.Log( "Gem passed: " + treeMain._gemPassedCount + "    " +  treeMain._gemCount + "\n");
			Debug.Log( "Kid caught: " + treeMain._gemKidCaughtCount + "    " +  treeMain._gemCount + "\n");
			// Caught is checked first, so when both tallies reach _gemCount the kid counts as
			// having caught all the gems.
			if(treeMain._gemKidCaughtCount == treeMain._gemCount) {
				Debug.Log("Kid caught all the gems");
				kid.kidStatus = "caught all the gems";
                mainGame.removeMenus = false;
                _menuHelpTreeText.SetActive(true);
            }
			else if(treeMain._gemPassedCount == treeMain._gemCount){
				Debug.Log("Kid didn't catch all the gems");
				kid.kidStatus = "didn't catch all the gems";
				mainGame.removeMenus = false;
                _menuHelpTreeText.SetActive(true);
            }
		}
	}
	public virtual void Main (){}
}
