using System;
using UnityEngine;
using UnityEngine.UI;
//this enables this to be PLAY button on app
[Serializable]
public partial class titleMain : MonoBehaviour
{
	/// <summary>
	/// Zero makes kid.Start seed fresh counts of 3 and 5, so a new game starts both ad cycles over.
	/// </summary>
	public virtual void Start()
	{
		//fixing level deaths not resetting
		//gemma
		PlayerPrefs.SetInt("deathCount",0);
		//millie
		PlayerPrefs.SetInt("UnityDeathCount",0);
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape)) UnityEngine.Application.Quit();
	}
	
	public virtual void StartGameMillie()
	{
		mainGame.kidName = "millie";
		UnityEngine.Application.LoadLevel("stageLoader");
	}
	
	public virtual void StartGameGemma()
	{
		mainGame.kidName = "gemma";
		UnityEngine.Application.LoadLevel("stageLoader");
	}
}
