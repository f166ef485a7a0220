/*
 * Keeps the shadow under the kid: each frame, even while paused, it copies the kid's x and sits
 * 1.2 units below the kid's y.
 */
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
		Vector3 v_temp = transform.position;
		v_temp.x = _kid.transform.position.x;
		transform.position = v_temp;
		v_temp = transform.position;
		v_temp.y = _kid.transform.position.y - 1.2f;
		transform.position = v_temp;
	}
	public virtual void Main (){}
}
