/*
 * Each frame, copies the shared static score into the attached UI Text with a "Score: " prefix;
 * for example, 42 shows as "Score: 42".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class scoreText : MonoBehaviour
{
	private String _scoreStr;
	public scoreText() => _scoreStr = String.Empty;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	    Text myText = GetComponent<Text>();
	    _scoreStr = mainGame.score.ToString();
	    myText.text = "Score: " + _scoreStr;
	}
}
