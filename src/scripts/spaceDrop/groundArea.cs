/*
 * Turns clicks on the ground into walk targets: it unpauses the game, moves the mouseXY marker to
 * the click and sets the kid walking once the kid's catch delay is over.
 */
using UnityEngine;

[System.Serializable]
public class groundArea : MonoBehaviour {


	[System.NonSerialized]
	public static GameObject _kid;
	[System.NonSerialized]
	public static GameObject _mouseXY;



	// Use this for initialization
	public virtual void Start () {
	_kid = GameObject.Find("kid");
	_mouseXY = GameObject.Find("mouseXY");

	Vector3 v_temp = _mouseXY.transform.position;
	v_temp.x = _kid.transform.position.x;
	_mouseXY.transform.position = v_temp;
	v_temp = _mouseXY.transform.position;
	v_temp.y = _kid.transform.position.y;
	_mouseXY.transform.position = v_temp;
}
	
	// Update is called once per frame
	public virtual void Update () { 

	}
	
	public virtual void OnMouseDown (){ 
		// Clicks are ignored once the gem round has an outcome.
		if(kid.kidStatus == "didn't catch all the gems" || kid.kidStatus == "caught all the gems") return;
		Debug.Log("---------------------------------\n");
		Debug.Log("Clicked on ground area");
		if(mainGame.gamePause){
			mainGame.gamePause = false;
			Debug.Log("Game unPaused \n");	
			mainGame.removeMenus = true;
		}

		Vector2 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);

		Vector3 v_temp = _mouseXY.transform.position;
		v_temp.x = vec.x;
		_mouseXY.transform.position = v_temp;
		v_temp = _mouseXY.transform.position;
		v_temp.y = vec.y + 1.2f; //making preview box slightly higher than where the click was...
		_mouseXY.transform.position = v_temp;
	      // The marker still moves while _onCatchDelay is nonzero; only the status change waits
	      // for it to reach 0.
	      if(kid._onCatchDelay == 0) {
				kid.kidStatus = "is walking under tree";
				Debug.Log( "Kid " + kid.kidStatus);
		}
	}
	public virtual void Main (){}
}
