/*
 * Each frame, writes a crystal message into the attached UI Text, based on the shared kid status
 * and the treeMain gem counts. The checks run in order and later matches overwrite earlier ones in
 * the same frame, so a final status message replaces the "Collect N crystals!" prompt. On level 1,
 * when no status matches, the text is left unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; //use this to use scene names being active not ie. active scene ie. if (SceneManager.GetActiveScene().name == "road")

[Serializable]
public partial class helpTreeText : MonoBehaviour
{
	[NonSerialized]
	public static String _helpTreeTextStr = String.Empty;

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	    Text myText = GetComponent<Text>();
	
	    if ((mainGame.level != 1) && (kid.kidStatus != "is cheering"))
	    {
		    _helpTreeTextStr = "Collect " + treeMain._gemCount + " crystals!";
		    myText.text = _helpTreeTextStr;
	    }
	
	    if (kid.kidStatus == "didn't catch all the gems")
	    {
		    // The singular wording is the default, and any other count replaces it; for example, a
		    // count of 3 gives "You collected 3 crystals!", and 0 gives "You collected 0
		    // crystals!".
		    _helpTreeTextStr = "You collected 1 crystal!";
		
		    if (treeMain._gemKidCaughtCount != 1)
		    {
			    _helpTreeTextStr = "You collected " + treeMain._gemKidCaughtCount + " crystals!";
		    }
		
		    myText.text = _helpTreeTextStr;
	    }
	
		if (kid.kidStatus == "caught all the gems")
		{
			Debug.Log("ALL GEMS!!");
			_helpTreeTextStr = "You caught all the crystals!";
			myText.text = _helpTreeTextStr;
		}
	}
}
