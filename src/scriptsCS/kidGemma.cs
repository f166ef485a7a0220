/*
 * Destroys its own game object in Start when mainGame.kidName is "millie".
 */
using UnityEngine;

using System;

using UnityEngine.UI;

[Serializable]
public class kidGemma : MonoBehaviour
{
	public void Start()
	{
		if(mainGame.kidName == "millie")
			Destroy(gameObject);
		Debug.Log("Destroying Gemma's kid script");
	}
	
	public void Update()
	{
		
	}
}
