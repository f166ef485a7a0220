/*
 * Drives the player character through a state machine keyed by the string in the static kidStatus.
 * Update reads that state each frame, sets animator flags and moves the sprite toward either
 * _mouseXY or _kidDestX/_kidDestY. It also counts frame delays before loading "stageloader" with
 * stageLoader.nextStageName chosen. The 2D trigger callbacks change the state on collider tags and
 * add power-up seconds to the static timer. Start must run first, since Update relies on the
 * animator, audio sources, sprite renderer and _mouseXY object it caches. Death counters persist
 * in PlayerPrefs; when one reaches zero, a message is sent to the "Ads" object.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Most state is static, so every kid instance shares kidStatus, the speeds, the destinations and
/// the timer.
/// </summary>
[Serializable]
public class kid : MonoBehaviour
{
	public		 bool 	godMode;
	[NonSerialized]
	public static float		kidClimbSpeed;
	[NonSerialized]
	public static float		kidTreeSpeed;
	[NonSerialized]
	public static float		kidRoadSpeed;	
	[NonSerialized]
	public static float 	_jumpXSpeed;		
	[NonSerialized]
	public static float 	_jumpYSpeed;		
	[NonSerialized]
	public static float 	_jumpYHeight;
	[NonSerialized]
	public static float 	_kidDestY;
	[NonSerialized]
	public static float 	_kidDestX;
	[NonSerialized]
	public static float 	_kidVelX;
	[NonSerialized]
	public static float		_kidVelY;
	[NonSerialized]
	public static int		_onCatchDelay;
	[NonSerialized]
	public static int		_onCloudDelay;
	[NonSerialized]
	public static int		_onRoadEndDelay;
	[NonSerialized]
	public static int		_onTreeEndDelay;
	[NonSerialized]
	public static int		_onDyingDelay;

	/// <summary>
	/// Cached in Start from the first three AudioSource components, in that order.
	/// </summary>
	AudioSource 			_audioKidSteps;
	AudioSource 			_audioKidJumps;
	AudioSource 			_audioKidDying;

	private		Animator		_kidAnim;
	[NonSerialized]
	public static GameObject	_mouseXY;
	/// <summary>
	/// Both counters drop by one on each death, are saved to PlayerPrefs every frame, and trigger
	/// an ad message when they reach zero.
	/// </summary>
	int 					deathCount=3;
	int 					unityAdsDeadCount=5;
	GameObject 				interstitialAdsObj;

	[NonSerialized]
	public static float 	timer;

	[NonSerialized]
	public static string 	kidStatus = "is on hold";

	SpriteRenderer SPrenderer;
	float aColor;

	
	public void Start() 
	{
		godMode = false;
		SPrenderer = GetComponent<SpriteRenderer>();
		aColor = 1;
		SPrenderer.color = new Color(SPrenderer.color.r,SPrenderer.color.g, SPrenderer.color.b,aColor);
		// GetInt returns 0 for a missing key, so 0 is treated as first run: the default is stored
		// and the field keeps its initializer.
		if(PlayerPrefs.GetInt("deathCount") == 0) PlayerPrefs.SetInt("deathCount", 3); 
		else deathCount = PlayerPrefs.GetInt("deathCount");
		if(PlayerPrefs.GetInt("UnityDeathCount") == 0) PlayerPrefs.SetInt("UnityDeathCount", 5);
		else unityAdsDeadCount = PlayerPrefs.GetInt("UnityDeathCount");

		interstitialAdsObj = GameObject.Find("Ads");

		mainGame.score = 0;

		// Level 1 gives 0.03; level 2 gives 0.06, cut to 0.04; level 0 gives 0, raised to 0.008.
		kidClimbSpeed = mainGame.level * 0.03f;

		if(kidClimbSpeed <= 0.008f )
			kidClimbSpeed = 0.008f;

		if(kidClimbSpeed >= 0.04f )
			kidClimbSpeed = 0.04f;


		kidTreeSpeed = kidClimbSpeed ;
		kidRoadSpeed = kidClimbSpeed ;

		Debug.Log("KidClimbSpeed = " + kidClimbSpeed);
		Debug.Log("KidStatus = " + kidStatus);
		
		_kidAnim = GetComponent<Animator>();
		
		// Clears every animator flag so no state carries over into the new scene.
		_kidAnim.SetBool("kidIsCheering", false);
		_kidAnim.SetBool("kidIsClimbing", false);
		_kidAnim.SetBool("kidIsJumping", false);
		_kidAnim.SetBool("kidIsStillLadder", false);
		_kidAnim.SetBool("kidIsStanding", false);
		_kidAnim.SetBool("kidIsWalking", false);
		_kidAnim.SetBool("kidIsStillTree", false);
		_kidAnim.SetBool("kidIsCatching", false);
		_kidAnim.SetBool("kidIsDying", false);
		
		_mouseXY = GameObject.Find("mouseXY");

		// Needs at least three AudioSource components on this object; fewer throws
		// IndexOutOfRangeException here.
		var _audios  = GetComponents<AudioSource>();
		_audioKidSteps = _audios[0];
		_audioKidJumps = _audios[1];
		_audioKidDying = _audios[2];
	}
	
	
	public void Update() 
	{
		Scene s= SceneManager.GetActiveScene();
		// Loading the stageloader scene cancels any remaining protection time.
		if(s.name == "stageloader")
			timer = 0;
		if(timer > 0)
		{
			// Both Lerp calls use t = 1, which returns the target exactly, so alpha alternates 1,
			// 0, 1 each frame and the sprite blinks.
			timer -= Time.deltaTime;
			//transparency
			if(aColor > 0)
				aColor = Mathf.Lerp(aColor,0f,1);
			else if(aColor <= 0)
				aColor = Mathf.Lerp(aColor,1f,1);
			print(timer);
			SPrenderer.color = new Color(SPrenderer.color.r,SPrenderer.color.g, SPrenderer.color.b,aColor);
		}
		else 
			SPrenderer.color = new Color(SPrenderer.color.r,SPrenderer.color.g, SPrenderer.color.b,1);
		
		
		float 	_kidX = transform.position.x;
		// Floor(x*10)/10 truncates to tenths toward negative infinity, e.g. 1.37 becomes 1.3 and
		// -1.32 becomes -1.4, so arrival means being in the same 0.1 band.
		float 	_kidXRounded = Mathf.Floor(transform.position.x*10)/10;
		float 	_kidDestXRounded = Mathf.Floor(_kidDestX*10)/10;
		float 	_kidY = transform.position.y;
		float 	_kidYRounded = Mathf.Floor(transform.position.y*10)/10;
		float 	_kidDestYRounded =  Mathf.Floor(_kidDestY*10)/10;

		PlayerPrefs.SetInt("deathCount",deathCount);
		PlayerPrefs.SetInt("UnityDeathCount",unityAdsDeadCount);

		if (kidStatus == "is on hold")
		{
			_kidAnim.SetBool("kidIsStanding", true);
		}
		else if (kidStatus == "is walking on road")
		{
			_kidAnim.SetBool("kidIsWalking", true);
			_kidAnim.SetBool("kidIsStanding", false);
			_kidAnim.SetBool("kidIsStillTree", false);
			_kidAnim.SetBool("kidIsCatching", false);
			KidWalkRoad();
		}
		else if (kidStatus == "is standing on road")
		{
			// The kid rides the road scroll; once y reaches -6 or lower it dies and the road stage
			// is queued for reload.
			_kidY += mainGame.roadSpeed;
			transform.position = new Vector3(transform.position.x, _kidY, transform.position.z);
			if(_kidY <= -6)
			{
				kidStatus = "is dying";
				deathCount--;
				unityAdsDeadCount--;
				_audioKidDying.Play();
				_audioKidSteps.Stop();
				stageLoader.nextStageName = "road";
				mainGame._reloadLevel = true;
			}
		}
		else if (kidStatus == "is walking under tree")
		{
			_kidAnim.SetBool("kidIsWalking", true);
			_kidAnim.SetBool("kidIsStanding", false);
			_kidAnim.SetBool("kidIsStillTree", false);
			_kidAnim.SetBool("kidIsCatching", false);
			KidWalkTree();
		}
		else if(kidStatus == "is catching"){
			_onCatchDelay++;
			// The catch lasts 40 minus the level in frames, e.g. 37 frames at level 3, then
			// walking resumes with the still-under-tree pose.
			if(_onCatchDelay == 40- mainGame.level)
			{
				Debug.Log("catch completed\n");
				_onCatchDelay = 0;
				kidStatus = "is walking under tree";
				_kidAnim.SetBool("kidIsStillTree", true);
				_kidAnim.SetBool("kidIsCatching", false);
				_kidAnim.SetBool("kidIsStanding", false);
				_kidAnim.SetBool("kidIsWalking", false);
			}
		}

		else if (kidStatus == "is still")
		{	
			// A kid resting on the beanstalk drifts with its scroll and dies at y of -6 or lower.
			_kidY += mainGame.beanstalkSpeed;
			if(_kidY <= -6)
			{
				kidStatus = "is dying";
				deathCount--;
				unityAdsDeadCount--;
				_audioKidDying.Play();
				_audioKidSteps.Stop();
				stageLoader.nextStageName = "beanstalk";
				mainGame._reloadLevel = true;
			}			

			_kidAnim.SetBool("kidIsCheering", false);
			_kidAnim.SetBool("kidIsClimbing", false);
			_kidAnim.SetBool("kidIsStillLadder", true);
			_audioKidSteps.Stop();
			transform.position = new Vector3(transform.position.x, _kidY, transform.position.z);
		}
		
		else if (kidStatus == "is testing jump or is climbing")
		{	
			// Chooses between a jump and a climb by whether the rounded x already matches the
			// target; the return skips the rest of Update for this frame.
			if(_kidXRounded != _kidDestXRounded)
			{
				kidStatus = "is testing jump";
				Debug.Log("Kid " + kidStatus);
				KidJumpTest();
				return;
			}
			
			else
			{
				// No return here, so the second if-chain below runs KidClimb in this same frame.
				kidStatus = "is climbing";
				_audioKidSteps.Play();
				Debug.Log("Kid " + kidStatus);
			}
		}
			
		else if (kidStatus == "is cheering")
		{
			_kidAnim.SetBool("kidIsCheering", true);
		}
		
		else if (kidStatus == "is about to die")
		{
			_onDyingDelay ++;
			// A 30-frame pause before dying; nextStageName is not set here, so the reload uses
			// whatever stage was queued last.
			if(_onDyingDelay == 30)
			{
				timer = 0;
				_onDyingDelay = 0;
				_audioKidDying.Play();
				_audioKidSteps.Stop();
				mainGame._reloadLevel = true;
				kidStatus = "is dying";
				deathCount--;
				unityAdsDeadCount--;
			}
		}
		
		// A separate if-chain, so a state set above in this frame, such as "is dying" or "is
		// climbing", is handled immediately.
		if (kidStatus == "is dying")
		{
			// Checked every frame while dying, but the counters reset at once, so each ad message
			// is sent once per zero.
			if(deathCount == 0)
			{
				interstitialAdsObj.SendMessage("showInterstitial");
				deathCount=3;
			}
			if(unityAdsDeadCount == 0)
			{
				interstitialAdsObj.SendMessage("ShowUnityAds");
				unityAdsDeadCount = 5;
			}
			//transparency
			float alpha = gameObject.GetComponent<Renderer> ().material.color.a - 0.01f;
			// Lowers the material alpha by 0.01 per frame, so from 1 it takes 100 frames to
			// vanish. This is separate from the SpriteRenderer colour that the timer code resets.
			gameObject.GetComponent<Renderer> ().material.color = new Color (gameObject.GetComponent<Renderer> ().material.color.r, gameObject.GetComponent<Renderer> ().material.color.g, gameObject.GetComponent<Renderer> ().material.color.b, alpha);

			_kidAnim.SetBool("kidIsDying", true);
			_kidAnim.SetBool("kidIsStillTree", false);
			_kidAnim.SetBool("kidIsJumping", false);
			_kidAnim.SetBool("kidIsClimbing", false);
			_kidAnim.SetBool("kidIsCheering", false);
			_kidAnim.SetBool("kidIsStillLadder", false);
		}
		
		else if (kidStatus == "is jumping")
		{
			KidJump();
		}
		
		else if (kidStatus == "is climbing")
		{
			KidClimb();
		}
		
		else if (kidStatus == "in cloud")
		{
			// Inside a cloud, the kid climbs at climb speed plus scroll with no destination check
			// until the trigger exit.
			_kidY += kidClimbSpeed + mainGame.beanstalkSpeed;
			_kidAnim.SetBool("kidIsClimbing", true);
			_kidAnim.SetBool("kidIsCheering", false);
			_kidAnim.SetBool("kidIsStillLadder", false);
			transform.position = new Vector3(transform.position.x, _kidY, transform.position.z); 
		}
		else if (kidStatus == "exited cloud")
		{	
			_audioKidSteps.Stop();
			_kidAnim.SetBool("kidIsCheering", true);
			_kidAnim.SetBool("kidIsClimbing", false);
			_kidAnim.SetBool("kidIsStillLadder", false);
			_kidY += mainGame.beanstalkSpeed; 
			transform.position = new Vector3(transform.position.x, _kidY, transform.position.z); 
			// At y of 4 or lower the beanstalk scroll stops; after 200 frames of cheering the road
			// stage loads.
			if(transform.position.y <= 4 )
				mainGame.beanstalkSpeed = 0;
			_onCloudDelay++;
			if(_onCloudDelay >= 200 )
			{
				_onCloudDelay = 0;
				Debug.Log("Loading road as next level");
				mainGame.levelName = "Roadk\n";
				stageLoader.nextStageName = "road";
				kidStatus = "is cheering";
				Application.LoadLevel("stageloader");
			}
		}
		else if (kidStatus == "is on road end")
		{	
			_audioKidSteps.Stop();
			_kidAnim.SetBool("kidIsCheering", true);
			_kidAnim.SetBool("kidIsWalking", false);
			// Same pattern as the cloud exit: ride the road until y of 3 or lower stops it, then
			// load the tree stage after 200 frames.
			_kidY += mainGame.roadSpeed; 
			transform.position = new Vector3(transform.position.x, _kidY, transform.position.z); 
			if(transform.position.y <= 3 )
				mainGame.roadSpeed = 0;
			_onRoadEndDelay++;
			if(_onRoadEndDelay == 210)
				_onRoadEndDelay = 0;




			if(_onRoadEndDelay == 200 )
			{
				_onRoadEndDelay = 0;
				Debug.Log("Loading tree as next level");
				stageLoader.nextStageName = "tree";
				kidStatus = "is cheering";
				// Destroy takes effect at the end of the frame, so the LoadLevel call below still
				// runs.
				Destroy(this.gameObject);
				Application.LoadLevel("stageloader");
			}
		}
		else if (kidStatus == "didn't catch all the gems")
		{	
			_audioKidSteps.Stop();
			_kidAnim.SetBool("kidIsStanding", true);
			_kidAnim.SetBool("kidIsCatching", false);
			_kidAnim.SetBool("kidIsCheering", false);
			_kidAnim.SetBool("kidIsStillTree", false);
			_kidAnim.SetBool("kidIsWalking", false);
			_onTreeEndDelay++;

			// Missing gems still advances to the beanstalk and raises the level, but with the
			// standing pose instead of cheering.
			if(_onTreeEndDelay >= 200 )
			{
				_onTreeEndDelay = 0;
				Debug.Log("Loading beanstalk as next level");
				stageLoader.nextStageName = "beanstalk";
				kidStatus = "is cheering";
				mainGame.level ++;
				// Clears any partial catch count so it does not carry into the next tree stage.
				_onCatchDelay = 0;
				Application.LoadLevel("stageloader");
			}
		}
		else if (kidStatus == "caught all the gems")
		{
			_kidAnim.SetBool("kidIsCheering", true);
			_kidAnim.SetBool("kidIsStillTree", false);
			_kidAnim.SetBool("kidIsWalking", false);
			_kidAnim.SetBool("kidIsCatching", false);
			// Shares _onRoadEndDelay with the road-end state. Raising the level speeds up the next
			// stage, e.g. level 1 to 2 moves climb speed from 0.03 to the 0.04 cap.
			_onRoadEndDelay++;
			if(_onRoadEndDelay >= 200 )
			{
				_onRoadEndDelay = 0;
				Debug.Log("Loading beanstalk as next level");
				stageLoader.nextStageName = "beanstalk";
				kidStatus = "is cheering";
				mainGame.level ++;
				_onCatchDelay = 0;
				Application.LoadLevel("stageloader");
			}
		}
	}
	
	public void KidWalkRoad() 
	{
		float 	_kidY = transform.position.y;
		
		// MoveTowards lands exactly on the target once within one step, so exact float equality
		// becomes true on arrival.
		if((transform.position.x == _mouseXY.transform.position.x) && (transform.position.y == _mouseXY.transform.position.y))
		{
			kidStatus = "is standing on road";
			Debug.Log("Kid " + kidStatus + "\n");
			_kidAnim.SetBool("kidIsStillTree", true);
			_kidAnim.SetBool("kidIsWalking", false);
			_kidAnim.SetBool("kidIsStanding", false);
		}
		else
		{
			var _speed = kidRoadSpeed;
			
			if (_kidY > _mouseXY.transform.position.y)
			{
				// When the target lies below the kid, roadSpeed is subtracted from the step, e.g.
				// 0.03 - (-0.02) = 0.05 with a roadSpeed of -0.02.
				_speed = kidRoadSpeed - mainGame.roadSpeed;
			}
			
			transform.position = Vector3.MoveTowards(transform.position, _mouseXY.transform.position, _speed);
		}
	}
	
	public void KidWalkTree() 
	{
		
		if(kidStatus == "is done catching gems")
			return;

		if((transform.position.x == _mouseXY.transform.position.x) && (transform.position.y == _mouseXY.transform.position.y))
		{
			kidStatus = "is standing under tree";
			Debug.Log("Kid " + kidStatus + "\n");
			_kidAnim.SetBool("kidIsStillTree", true);
			_kidAnim.SetBool("kidIsWalking", false);
			_kidAnim.SetBool("kidIsStanding", false);
		}
		else
		{
			// Unlike the road, the tree stage applies no scroll correction to the walking step.
			transform.position = Vector3.MoveTowards(transform.position, _mouseXY.transform.position, kidTreeSpeed);
		}
	}
	
	public void KidClimb() 
	{
		float 	_kidY = transform.position.y;
		float 	_kidX = transform.position.x;
		float 	_kidYRounded = Mathf.Floor(transform.position.y*10)/10;
		
		_kidDestY += mainGame.beanstalkSpeed;
		
		float 	_kidDestYRounded =  Mathf.Floor(_kidDestY*10)/10;
		
		float 	_kidXRounded = Mathf.Floor(transform.position.x*10)/10;
		float 	_kidDestXRounded = Mathf.Floor(_kidDestX*10)/10;
		
		// Below the target the kid steps up by kidClimbSpeed; above it, it steps down; in the same
		// tenth band it becomes "is still". For example, y 1.25 and target 1.58 round to 1.2 and
		// 1.5, so the kid climbs.
		if(_kidYRounded <= _kidDestYRounded)
		{
			_kidY = _kidY + kidClimbSpeed + mainGame.beanstalkSpeed;
			_kidAnim.SetBool("kidIsClimbing", true);
			_kidAnim.SetBool("kidIsStanding", false);
			_kidAnim.SetBool("kidIsStillLadder", false);
		}
		
		if(_kidYRounded >= _kidDestYRounded)
		{
			_kidY = _kidY - kidClimbSpeed + mainGame.beanstalkSpeed;
			_kidAnim.SetBool("kidIsClimbing", true);
			_kidAnim.SetBool("kidIsStanding", false);
			_kidAnim.SetBool("kidIsStillLadder", false);
		}
		if(_kidYRounded == _kidDestYRounded)
		{
			kidStatus = "is still";
			_kidAnim.SetBool("kidIsClimbing", false);
			_kidAnim.SetBool("kidIsStillLadder", true);
			
			Debug.Log("Kid " + kidStatus + " after reaching Y");
			Debug.Log("_kidYRounded = " + _kidYRounded );
			Debug.Log("_kidDestYRounded = " + _kidDestYRounded );
		}
		
		// Only y changes; x is written back unchanged.
		transform.position = new Vector3(transform.position.x, _kidY, transform.position.z);
		transform.position = new Vector3(_kidX, transform.position.y, transform.position.z);
		
	}
	
	public void KidJumpTest() 
	{
		float 	_kidY = transform.position.y;
		float 	_kidX = transform.position.x;
		float 	_kidYRounded = Mathf.Floor(transform.position.y*10)/10;
		
		_kidDestY += mainGame.beanstalkSpeed;
		
		float 	_kidDestYRounded =  Mathf.Floor(_kidDestY*10)/10;
		
		float 	_kidXRounded = Mathf.Floor(transform.position.x*10)/10;
		float 	_kidDestXRounded = Mathf.Floor(_kidDestX*10)/10;
		
		// A jump is allowed only within 2 units horizontally and under 1.7 vertically, after
		// rounding; otherwise the kid stays on its ladder.
		if(Mathf.Abs(_kidXRounded - _kidDestXRounded) < 2 && Mathf.Abs(_kidYRounded - _kidDestYRounded) < 1.7f)//It's an if in case a wrong jump is being made while climbing
		{
			// Because KidJump subtracts this value, the kid moves toward the target. From x 0 to 1
			// this gives -0.05, so x rises 0.05 per frame; to 1.9 it gives -0.095, clamped to
			// -0.09.
			_jumpXSpeed = (_kidX - _kidDestX)*0.05f;
			
			if(_jumpXSpeed > 0.09f)
				_jumpXSpeed = 0.09f;
			if(_jumpXSpeed < -0.09f)
				_jumpXSpeed = -0.09f;
			
			_jumpYSpeed = 0.09f;
			
			
			_jumpYHeight = _kidDestY + 0.5f;
			
			// Going up or level, the apex is half a unit above the target; going down, it is a 0.4
			// hop above the current y before the fall.
			if(_kidDestYRounded >= _kidYRounded)
				_jumpYHeight = _kidDestY + 0.5f;
			else//Going down
			{
				_jumpYHeight = _kidY + 0.4f;
			}
			
			Debug.Log(" --------------------------  \n");
			Debug.Log("_jumpYSpeed = " + _jumpYSpeed + "\n");
			Debug.Log("_jumpXSpeed = " + _jumpXSpeed + "\n");
			Debug.Log("_kidDestXRounded = " + _kidDestXRounded + "\n");
			Debug.Log("_kidXRounded = " + _kidXRounded + "\n");
			Debug.Log("_kidDestYRounded = " + _kidDestYRounded + " | _kidDestY" + _kidDestY + "\n");
			Debug.Log("_kidYRounded = " + _kidYRounded + " | _kidY = " + _kidY + "\n");
			Debug.Log("_jumpYHeight = " + _jumpYHeight + "\n");
			Debug.Log("(_kidDestYRounded - _kidYRounded)  = " + (_kidDestYRounded - _kidYRounded) + "\n");
			Debug.Log("(_kidDestYR - _kidY)  = " + (_kidDestY - _kidY) + "\n");
			
			_kidAnim.SetBool("kidIsJumping", true);
			_kidAnim.SetBool("kidIsStanding", false);
			_kidAnim.SetBool("kidIsClimbing", false);
			_kidAnim.SetBool("kidIsStillLadder", false);
			kidStatus = "is jumping";
			
			_audioKidJumps.Play();
			
			Debug.Log("Kid " + kidStatus);
			
			Debug.Log(" ------ JUMP NUMBERS ------------  \n");
		}
		
		else
		{
			Debug.Log("Jump too far");
			_kidAnim.SetBool("kidIsStillLadder", true);
			_kidAnim.SetBool("kidIsClimbing", false);
			kidStatus = "is still";
			Debug.Log("Kid " + kidStatus + " after testing jump");
		}
	}
	
	public void KidJump() 
	{
		float 	_kidY = transform.position.y;
		float 	_kidX = transform.position.x;
		float 	_kidYRounded = Mathf.Floor(transform.position.y*10)/10;
		
		_kidDestY += mainGame.beanstalkSpeed;
		
		float 	_kidDestYRounded =  Mathf.Floor(_kidDestY*10)/10;
		
		float 	_kidXRounded = Mathf.Floor(transform.position.x*10)/10;
		float 	_kidDestXRounded = Mathf.Floor(_kidDestX*10)/10;
		
		
		
		// Rises at _jumpYSpeed until the rounded y reaches the apex, then falls at a fixed 0.08
		// per frame.
		if(_kidYRounded <  _jumpYHeight)
		{
			_kidY = _kidY + _jumpYSpeed;
			Debug.Log("Going UP!");
		}
		else
		{
			_jumpYHeight = -100;
			Debug.Log("Declining Jump Speed");
			
			_jumpYSpeed = -0.08f;
			if(_jumpYSpeed <= -0.09f)
				_jumpYSpeed = -0.09f;
			
			_kidY = _kidY + _jumpYSpeed;
		}
		
		if((_kidXRounded == _kidDestXRounded) && (_kidYRounded == _kidDestYRounded))
		{
			_kidX = _kidDestX;
			kidStatus = "is still";
			Debug.Log("Kid " + kidStatus + " | after jump\n");
			_kidAnim.SetBool("kidIsStillLadder", true);
			_kidAnim.SetBool("kidIsJumping", false);
		}
		
		// Also lands when the kid drops past the target band at the right x; these checks use
		// positions from before this frame's move.
		if((_kidXRounded == _kidDestXRounded) && (_kidYRounded <= _kidDestYRounded))
		{
			_kidX = _kidDestX;
			kidStatus = "is still";
			Debug.Log("Kid " + kidStatus + " | after jump and slip\n");
			_kidAnim.SetBool("kidIsStillLadder", true);
			_kidAnim.SetBool("kidIsJumping", false);
		}
		
		
		
		// Horizontal motion continues every frame until the rounded x matches the target.
		if(_kidXRounded != _kidDestXRounded)
			_kidX -= _jumpXSpeed;
		
		transform.position = new Vector3(transform.position.x, _kidY, transform.position.z);
		transform.position = new Vector3(_kidX, transform.position.y, transform.position.z);
		
	}
	public void OnTriggerEnter2D(Collider2D col)
	{
		// Power-ups stack: two pickups give 10 seconds of protection.
		if(col.gameObject.tag == "powerups")
		{
			timer += 5;
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag == "ladder")
			Debug.Log("TRIGGER: Kid on ladder");
		if(col.gameObject.tag == "cloud")
		{
			Debug.Log("TRIGGER: Kid on cloud");
			kidStatus = "in cloud";
			Debug.Log("Kid " + kidStatus);
		}
		
		if(col.gameObject.tag == "blackcloud" && timer <= 0)
		{
			// Black clouds kill only while not inside a cloud and not cheering; the reload stops
			// the beanstalk scroll.
			if(!(kidStatus == "in cloud") && !(kidStatus == "leaving cloud") && !(kidStatus == "is cheering"))
			{
				Debug.Log("TRIGGER: Kid in black cloud");
				_audioKidDying.Play();
				_audioKidSteps.Stop();
				
				kidStatus = "is dying";
				deathCount--;
				unityAdsDeadCount--;
				
				stageLoader.nextStageName = "beanstalk";
				mainGame.beanstalkSpeed = 0;
				mainGame._reloadLevel = true;
			}
		}
		
		
		if(col.gameObject.tag == "Bird" && timer <= 0)
		{
			if(!(kidStatus == "is cheering"))
			{
				Debug.Log("TRIGGER: Kid hit bird");
				_audioKidDying.Play();
				_audioKidSteps.Stop();
				kidStatus = "is dying";
				deathCount--;
				unityAdsDeadCount--;
				
				// A bird hit queues the tree stage for reload.
				stageLoader.nextStageName = "tree";
				mainGame.beanstalkSpeed = 0;
				mainGame._reloadLevel = true;
				
			}
		}
		if(col.gameObject.tag == "crystal")
		{
			Debug.Log("KID TRIGGER: Kid is catching");
			kidStatus = "is catching";
			_kidAnim.SetBool("kidIsCatching", true);
			_kidAnim.SetBool("kidIsStanding", false);
			_kidAnim.SetBool("kidIsWalking", false);
			_kidAnim.SetBool("kidIsStillTree", false);
		}
		
		if(col.gameObject.tag == "roadend")
		{
			Debug.Log("Kid is on road end");
			kidStatus = "is on road end";
			Debug.Log("Kid " + kidStatus);
		}
		
	}
	
	public void OnTriggerStay2D(Collider2D col)
	{
		// Each ladder awards 10 points once, when the kid's x exactly equals the ladder's x; the
		// yellow material colour marks it as already scored.
		if(col.gameObject.tag == "ladder")
			if(col.GetComponent<Renderer>().material.color != Color.yellow){
				if(transform.position.x ==col.transform.position.x){
					mainGame.score+=10;
					col.GetComponent<Renderer>().material.color = Color.yellow;	
				}
			}
	}
	
	
	
	
	public void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.tag == "cloud")
		{
			Debug.Log("TRIGGER: Kid leaving cloud");
			// Paired with the cloud enter trigger; "exited cloud" starts the stop, cheer and
			// road-load sequence in Update.
			kidStatus = "exited cloud";
			Debug.Log("Kid " + kidStatus);
		}
	}

}
