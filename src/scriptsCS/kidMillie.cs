/*
 * Destroys its own game object in Start when mainGame.kidName is "gemma".
 */
using UnityEngine;

using System;

using UnityEngine.UI;

[Serializable]
public class kidMillie : MonoBehaviour
{
	public void Start()
	{
		if(mainGame.kidName == "gemma")
			Destroy(gameObject);
		Debug.Log("Destroying Millie's kid script");
	}
	
	public void Update()
	{
		
	}
}
