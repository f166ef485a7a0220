using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; //use this to use scene names being active not ie. active scene ie. if (SceneManager.GetActiveScene().name == "road")

[Serializable]
public partial class levelText : MonoBehaviour
{
	[NonSerialized]
	public static String _levelNameStr = String.Empty;

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	    Text myText = GetComponent<Text>();
			// Copied every frame, so a new level name shows on the next frame. It stays empty
			// until mainGame sets it.
			_levelNameStr = mainGame.levelName;
	    	myText.text = _levelNameStr;
	}
}
