using UnityEngine;

[System.Serializable]
public class kidShadow : MonoBehaviour {

	[System.NonSerialized]
	public static GameObject _kid;





	// Use this for initialization
	public virtual void Start () {
		_kid = GameObject.Find("kid");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		float x = _kid.transform.position.x;
		Vector3 v_temp = transform.position;
		v_temp.x = x;
		transform.position = v_temp;
		var y = _kid.transform.position.y - 1.2f; 
		v_temp = transform.position;
		v_temp.y = y;
		transform.position = v_temp;
	}
	public virtual void Main (){}
}
