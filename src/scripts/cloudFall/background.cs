using UnityEngine;

[System.Serializable]
public class background : MonoBehaviour {

	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () { 
		// Moves at a quarter of the beanstalk speed, so it stops once that speed is zeroed.
		if(mainGame.gamePause == true) return;
		Vector3 v_temp = transform.position;
		v_temp.y = transform.position.y + mainGame.beanstalkSpeed/4;
		transform.position = v_temp;
	}
	public virtual void Main (){}
}
