/*
 * Shows the title of the next stage, then loads it: nextStageName picks the title at Start, and
 * Update counts frames, putting the kid on hold and showing the level at frame 25 and loading that
 * scene at frame 50.
 */
using UnityEngine;

[System.Serializable]
public class stageLoader : MonoBehaviour {


	[System.NonSerialized]
	public static GameObject _menuScoreText;
	[System.NonSerialized]
	public static GameObject _menuLevelText;
	
/// <summary>
/// Static, so a value set elsewhere before this scene loads, such as road, carries across the scene
/// change.
/// </summary>
[System.NonSerialized]
public static string nextStageName = "beanstalk";
private int nextStageDelay;

public virtual void Start(){

	_menuLevelText = GameObject.Find("levelText");
	_menuScoreText = GameObject.Find("scoreText");
	_menuScoreText.SetActive(false);
	Debug.Log("Choose Stage");
	if(nextStageName == "beanstalk") mainGame.levelName = "Stage 1\n The Beanstalk";
	if(nextStageName == "road") mainGame.levelName = "Stage 2\n The Land of\nWishful Thinking";
	if(nextStageName == "tree") mainGame.levelName = "Stage 3\nThe Chiming\nCrystal Tree";
}

public virtual void Update(){
	nextStageDelay++;
	if(nextStageDelay == 25){
		kid.kidStatus = "is on hold...";
		Debug.Log("nextStageName = " + nextStageName + " \n");
		mainGame.levelName = "Level " + mainGame.level;
	}
	if(nextStageDelay == 50){
		nextStageDelay = 0;
		mainGame.removeMenus = false;
		Application.LoadLevel(nextStageName);
	}
}
public virtual void Main (){}
}
