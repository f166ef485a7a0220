using UnityEngine;

[System.Serializable]
public class beanstalkMain : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		 
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(mainGame.gamePause == true) return;
		// At y -68 the shared beanstalk speed is zeroed, which also halts the background that
		// follows it.
		if(	transform.position.y <= -68.0f) {
			mainGame.beanstalkSpeed = 0;
		}
		Vector3 v_temp = transform.position;
		v_temp.y = transform.position.y + mainGame.beanstalkSpeed;
		transform.position = v_temp;
	}
	public virtual void Main (){}
}
