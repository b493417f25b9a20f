/*
 * Every 3 seconds a random index picks the button's icon, and a click opens gameLinks at that same
 * index, so gameLinks needs at least as many entries as gameIcons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultipleINCP : MonoBehaviour
{

	public Button btnIAP;
	public int gameIndex;
	public Sprite[] gameIcons;
	public string[] gameLinks;

	void Start(){
		InvokeRepeating("UpdateInAppPromtion", 0, 3f);
	}
	
	public void InAppPromotion(){
		Application.OpenURL("" + gameLinks[gameIndex]);
	}
	
	void UpdateInAppPromtion(){
		gameIndex = Random.Range(0, gameIcons.Length);
		btnIAP.image.overrideSprite = gameIcons[gameIndex];
	}
}
