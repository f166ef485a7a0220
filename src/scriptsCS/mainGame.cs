/*
 * Holds game-wide state as static fields that other scripts read and write: level, speeds, pause
 * flag, score, kid name and cached menu objects. Awake looks up the help and level UI objects by
 * name, hides the help, pauses the game and sets the scroll speeds for the current level. Start
 * picks the background music from the active scene. Update then uses the cached objects each
 * frame, so the Awake lookups must succeed first. It also handles Escape, shows or hides the help
 * panels, and counts frames for a pending stage reload.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;

[Serializable]
public partial class mainGame : MonoBehaviour
{
	/// <summary>
	/// When true, Update hides every help panel and the level text on each frame; when false, the
	/// help for the upcoming stage is shown.
	/// </summary>
	[NonSerialized]
	public static bool removeMenus;
	
	[NonSerialized]
	public static bool gamePause = true;
	
	[NonSerialized]
	public static int score;
	
	[NonSerialized]
	public static String kidName = "gemma";
	
	[NonSerialized]
	public static int level = 1;
	
	[NonSerialized]
	public static String levelName = String.Empty;
	
	[NonSerialized]
	public static float beanstalkSpeed;
	
	[NonSerialized]
	public static float roadSpeed;
	
	[NonSerialized]
	public static float gemSpeed;
	
	[NonSerialized]
	public static bool gemPinkPicked;
	
	/// <summary>
	/// Setting this starts a frame countdown in Update that reloads the stage loader after 100
	/// frames, so the delay depends on frame rate.
	/// </summary>
	[NonSerialized]
	public static bool _reloadLevel;
	
	[NonSerialized]
	public static int _reloadLevelCount = 0;
	
	[NonSerialized]
	public static GameObject _menuLevelText = null;
	
	[NonSerialized]
	public static GameObject _menuHelpBeanstalkText = null;
	
	[NonSerialized]
	public static GameObject _menuHelpRoadText = null;
	
	[NonSerialized]
	public static GameObject _menuHelpTreeText = null;
	
	[NonSerialized]
	public static GameObject _menuHelpBackImage = null;
	
	/// <summary>
	/// GameObject.Find only returns active objects, so every named object must exist and be active
	/// when the scene loads, or the SetActive calls below fail on null. The level text is cached
	/// but left visible.
	/// </summary>
	public virtual void Awake()
	{
		//initialize vars
	    mainGame._menuHelpBeanstalkText = GameObject.Find("helpBeanstalkText");
	    mainGame._menuHelpRoadText = GameObject.Find("helpRoadText");
	    mainGame._menuHelpTreeText = GameObject.Find("helpTreeText");
	    mainGame._menuHelpBackImage = GameObject.Find("helpBackImage");
	    mainGame._menuLevelText = GameObject.Find("levelText");

	    //take text off screen
	    mainGame._menuHelpTreeText.SetActive(false);
	    mainGame._menuHelpRoadText.SetActive(false);
	    mainGame._menuHelpBeanstalkText.SetActive(false);
	    mainGame._menuHelpBackImage.SetActive(false);
	    
	    Debug.Log("Screen width = " + Screen.width);
	    
	    //Maximizes Game Screen
	    Screen.fullScreen = true;

	    //Pause game upon starting
		mainGame.gemPinkPicked = false;
		mainGame.gamePause = true;
		Debug.Log("Game Paused \n");
		
		Debug.Log("level * .1 = " + (mainGame.level * 0.1f));
	
	    Debug.Log("Level " + mainGame.level);
	
		// Levels 1 to 10 step both speeds by -0.001 per level, so level 4 gives -0.016. Gem speed
		// stays at -0.02 through level 10. Level 0 uses a much larger beanstalk speed, and any
		// level above 10 or below 0 takes the default.
		switch (mainGame.level)
		{
			case 0:
				mainGame.beanstalkSpeed = -0.513f;
				mainGame.roadSpeed = -0.013f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 1:
				mainGame.beanstalkSpeed = -0.013f;
				mainGame.roadSpeed = -0.013f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 2:
				mainGame.beanstalkSpeed = -0.014f;
				mainGame.roadSpeed = -0.014f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 3:
				mainGame.beanstalkSpeed = -0.015f;
				mainGame.roadSpeed = -0.015f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 4:
				mainGame.beanstalkSpeed = -0.016f;
				mainGame.roadSpeed = -0.016f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 5:
				mainGame.beanstalkSpeed = -0.017f;
				mainGame.roadSpeed = -0.017f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 6:
				mainGame.beanstalkSpeed = -0.018f;
				mainGame.roadSpeed = -0.018f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 7:
				mainGame.beanstalkSpeed = -0.019f;
				mainGame.roadSpeed = -0.019f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 8:
				mainGame.beanstalkSpeed = -0.020f;
				mainGame.roadSpeed = -0.020f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 9:
				mainGame.beanstalkSpeed = -0.021f;
				mainGame.roadSpeed = -0.021f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			case 10:
				mainGame.beanstalkSpeed = -0.022f;
				mainGame.roadSpeed = -0.022f;
				mainGame.gemSpeed = -0.02f;
			break;
			
			default:
				mainGame.beanstalkSpeed = -0.023f;
				mainGame.roadSpeed = -0.023f;
				mainGame.gemSpeed = -0.022f;
			break;
		}
	}
	
	public virtual void Start()
	{
		// Music is chosen by scene: "road" and "tree" have their own tracks, and any other scene
		// falls back to the beanstalk track.
		if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("road"))
		{
			AudioClip backgroundMusic = Resources.Load("audio/L2-The Land Of Wishful Thinking") as AudioClip;
			this.GetComponent<AudioSource>().clip = backgroundMusic;
			
		}else{
		if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("tree"))
		{
			AudioClip backgroundMusic = Resources.Load("audio/L3-The Magical Crystal Tree") as AudioClip;
			this.GetComponent<AudioSource>().clip = backgroundMusic;
			
		}else{
			AudioClip backgroundMusic = Resources.Load("audio/L1-The Beanstalk") as AudioClip;
			this.GetComponent<AudioSource>().clip = backgroundMusic;
			
		}
		}
		
		// Requires an AudioSource on this same object, which the clip assignments above also rely
		// on.
		this.GetComponent<AudioSource>().Play();
	}
	
	public virtual void Update()
	{
		// Before returning to the title screen, this zeroes the speeds, resets the level to 1,
		// points the next stage back to the beanstalk and puts the kid on hold.
		if (Input.GetKeyUp(KeyCode.Escape)) //MAIN MENU
		{
			mainGame.beanstalkSpeed = 0;
    		mainGame.roadSpeed = 0;
    		mainGame.gemSpeed = 0;
    		mainGame.level = 1;
	    
    		stageLoader.nextStageName = "beanstalk";
			kid.kidStatus = "is on hold";
    	    Application.LoadLevel("titlescreen");
		}
		
		if (mainGame.removeMenus)
		{
		    mainGame._menuLevelText.SetActive(false);
		    mainGame._menuHelpRoadText.SetActive(false);
		    mainGame._menuHelpTreeText.SetActive(false);
		    mainGame._menuHelpBackImage.SetActive(false);
		    mainGame._menuHelpBeanstalkText.SetActive(false);
		    
		}else{
		    //show the help for the current stage on the first level
		    if (mainGame.level == 1)
		    {
			    mainGame._menuHelpBackImage.SetActive(true);
			    if (stageLoader.nextStageName == "beanstalk") {mainGame._menuHelpBeanstalkText.SetActive(true);}
			    if (stageLoader.nextStageName == "road") mainGame._menuHelpRoadText.SetActive(true);
			    if (stageLoader.nextStageName == "tree") mainGame._menuHelpTreeText.SetActive(true);
		    }
		    //on later levels show only the tree help
		    else if (stageLoader.nextStageName == "tree")
		    {
			    mainGame._menuHelpBackImage.SetActive(true);
			    mainGame._menuHelpTreeText.SetActive(true);
		    }
		}
	
		//timer for reload level counts
		if (mainGame._reloadLevel)
		{
			// The counter goes up once per frame and is cleared together with the flag when it
			// reaches 100, so the next reload starts from zero.
			mainGame._reloadLevelCount++;
			if(mainGame._reloadLevelCount == 100) 
			{
				mainGame._reloadLevel = false;
				mainGame._reloadLevelCount = 0;
				kid.kidStatus = "is on hold";
				Application.LoadLevel("stageloader");
			}
		}
	}
}
