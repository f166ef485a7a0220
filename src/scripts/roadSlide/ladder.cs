/*
 * Handles a click on the ladder: it unpauses a paused game, then, unless the kid is dying or
 * airborne, sends the kid to this ladder's x at the clicked height.
 */
using UnityEngine;

[System.Serializable]
public class ladder : MonoBehaviour {


	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseDown (){ 
		

		if(mainGame.gamePause == true){
			 mainGame.gamePause = false;
			 mainGame.removeMenus = true;
			 Debug.Log("Game unPaused \n");	
		}
		if(kid.kidStatus == "is dying") return;
		Debug.Log("Clicked on Ladder");
		if (kid.kidStatus != "is jumping" && kid.kidStatus != "in cloud" && kid.kidStatus != "exited cloud") {
			// The target height comes from the click converted to world space, not from the
			// ladder.
			kid._kidDestY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y ;
			kid._kidDestX = transform.position.x;
			kid.kidStatus = "is testing jump or is climbing";
			Debug.Log( "Kid " + kid.kidStatus);
			Debug.Log( "KidDestY " + kid._kidDestY);
		}
	}
	public virtual void Main (){}
}
