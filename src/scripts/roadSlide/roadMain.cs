/*
 * Scrolls the road by mainGame.roadSpeed until it reaches y -71, then stops it, and turns clicks
 * on the road into walk targets by moving the mouseXY marker and setting the kid to walking.
 */
using UnityEngine;

[System.Serializable]
public class roadMain : MonoBehaviour {

	[System.NonSerialized]
	public static GameObject _mouseXY;

	[System.NonSerialized]
	public static GameObject _kid;
	
	
	[System.NonSerialized]
	public static GameObject _menuScoreText;
	[System.NonSerialized]
	public static GameObject _menuLevelText;
	

	// Use this for initialization
	public virtual void Start () {

	_kid = GameObject.Find("kid");
	_mouseXY = GameObject.Find("mouseXY");
	_menuLevelText = GameObject.Find("levelText");
	_menuScoreText = GameObject.Find("scoreText");

	Vector3 v_temp = _mouseXY.transform.position;
	v_temp.x = _kid.transform.position.x;
	_mouseXY.transform.position = v_temp;
	v_temp = _mouseXY.transform.position;
	v_temp.y = _kid.transform.position.y;
	_mouseXY.transform.position = v_temp;

	}
	
	public virtual void OnMouseDown (){
		// A click while paused unpauses before the status check, so it unpauses even when the kid
		// is dying or at the road end.
		if(mainGame.gamePause == true){
			 mainGame.gamePause = false;
			 mainGame.removeMenus = true;
		}
		if(kid.kidStatus == "is dying" || kid.kidStatus == "is about to die" || kid.kidStatus == "is on road end") return;
	//this turns target green
		GetComponent<Renderer>().material.color = Color.green;

		// The Vector2 conversion keeps only x and y of the world point; the marker keeps its own
		// z.
		Vector2 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);

		Vector3 v_temp = _mouseXY.transform.position;
		v_temp.x = vec.x;
		_mouseXY.transform.position = v_temp;
		v_temp = _mouseXY.transform.position;
		v_temp.y = vec.y + 1.2f; //making preview box slightly higher than where the click was...
		_mouseXY.transform.position = v_temp; 
		kid.kidStatus = "is walking on road";
		Debug.Log("Kid " + kid.kidStatus);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(mainGame.gamePause == true) return;
		// Once past -71 the speed is zeroed, so later frames add 0 and the road stays put.
		if( transform.position.y <= -71.0f){
			mainGame.roadSpeed = 0;
		}
		Vector3 v_temp = transform.position;
		v_temp.y = transform.position.y + mainGame.roadSpeed;
		transform.position = v_temp;
	}
	public virtual void Main (){}
}
