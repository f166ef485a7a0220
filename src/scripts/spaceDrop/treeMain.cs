/*
 * Places one falling crystal per frame at level start. Start resets the shared gem counters and
 * sets the total from the level, and Update places gems until that total is reached, hiding the
 * level text while unpaused.
 */
using UnityEngine;

[System.Serializable]
public class treeMain : MonoBehaviour {

	public bool _crystalsPut;
	public int _gemMax;

	[System.NonSerialized]
	public static int _gemCount;
	[System.NonSerialized]
	public static int _gemPassedCount;
	[System.NonSerialized]
	public static int _gemKidCaughtCount;
	public Transform _newGem; //falling gem object
	[System.NonSerialized]
	public static GameObject _gem;
	

	//get Level text menu for later display
	[System.NonSerialized]
	public static GameObject _menuLevelText;

	


	// Use this for initialization
	public virtual void Start () {
	_menuLevelText = GameObject.Find("levelText");
	_gem = GameObject.Find("crystal");
	_crystalsPut = false;
	_gemCount = 0;
	_gemPassedCount = 0;
	_gemKidCaughtCount = 0;	
	// Level 2 gives 3 + 6 = 9 gems.
	_gemMax = 3 + mainGame.level * 3;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	if(!_crystalsPut) PutCrystals();
    if(!mainGame.gamePause) _menuLevelText.SetActive(false);
	}

	public virtual void PutCrystals(){
			_gemCount++;
			// The flag is set before placing, so this call still adds the last gem.
			if(_gemCount == _gemMax) _crystalsPut = true;
			var x = Random.Range(-2.6f, 2.6f);
			float maxLevel;
			maxLevel = mainGame.level;
			if(maxLevel > 10) maxLevel = 10;
			// Spacing shrinks as the level rises, capped at level 10: at level 2 the third gem
			// sits at 1 + 3 * 5 = 16.
			var y = mainGame.level/2 +  _gemCount * ((12 - maxLevel) / 2);
			Instantiate(_newGem, new Vector3 (x, y, 0), Quaternion.identity);
			}

	public virtual void Main (){}
}
