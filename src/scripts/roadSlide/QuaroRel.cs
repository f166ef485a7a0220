using UnityEngine;



[System.Serializable]
public class QuaroRel : MonoBehaviour {

	private int QuaroRelDelay;

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		QuaroRelDelay++;
		if(QuaroRelDelay == 100) Application.LoadLevel("titlescreen");
	}
	public virtual void Main (){}
}
