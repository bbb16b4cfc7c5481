/*
 * Runs the mystery-box screen, which unlocks a random character that is still locked. Start picks
 * that character up front, parents its model under the hidden character object, and shows either a
 * free unlock button (using up the wheel-gift flag) or a paid open-box button. Either button
 * unlocks and selects the picked character, starts the box scaling and sets isBoxAnim, so that
 * Update counts frames to the explosion and then the splash. showCharacter and play then reveal
 * the model and load the game.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RandomCharacterSelectorController : MonoBehaviour {

	public GameObject splash;
	public GameObject box;
	public GameObject character;
	public GameObject particleExplosion;
	public GameObject BtnPlay;
	public GameObject BtnOpenBox;
	public GameObject BtnUnlock;
	public Text textTotalGems;

	private int count = 0;
	private bool isSplashScreen = false;
	private bool isBoxAnim = false;
	private int randomCharIndex;

	// Use this for initialization
	void Start () {
		addModel (getSelectedModel ());
		particleExplosion.SetActive (false);
		character.SetActive (false);
		BtnPlay.SetActive (false);
		splash.SetActive (false);
		SetTotalGems ();
		// The gift flag is cleared as soon as it is seen, so the free unlock button appears on one
		// visit only.
		if (UserDefaultsHandler.isPlaneWheelGifted ()) {
			UserDefaultsHandler.savePlaneWheelGifted (false);
			BtnOpenBox.SetActive (false);
			BtnUnlock.SetActive (true);
		} else {
			BtnUnlock.SetActive (false);
			BtnOpenBox.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The timing counts frames. Count rises from 0 each frame; when it reaches 60 the
		// explosion and sound fire and it becomes 61, and on the next frame the splash shows.
		// After that, isSplashScreen stops all further work here.
		if (isBoxAnim) {
			if (count > 60 && !isSplashScreen) {
				showSplashScreen ();
			} else if (count > 59 && !isSplashScreen) {
				particleExplosion.SetActive (true);
				SoundManager.Instance.PlaySound (SoundManager.Instance.soundLevelUnlocked, true, 1);
				count++;
			} else {
				count++;
			}
		}
	}

	public void showSplashScreen(){
		isSplashScreen = true;
		box.SetActive (false);
		splash.SetActive (true);
		splash.GetComponent<EMOpenCloseMotion> ().Open (false);
	}

	public void showCharacter(){
		BtnPlay.SetActive (true);
		character.SetActive (true);
	}

	public void play(){
		ScenePlayer.sceneBasicGame ();
	}

	public void unlockPlane(){
		isBoxAnim = true;
		// Saves lock status 0 for the character picked in Start and makes it the selected one.
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.CharPrefix + randomCharIndex, 0);
		UserDefaultsHandler.saveCharSelected (randomCharIndex);
		box.GetComponent<AnimationScript> ().isScaling = true;
		UserDefaultsHandler.saveAskForRatingPopUp (true);
		BtnOpenBox.SetActive (false);
		BtnUnlock.SetActive (false);
	}

	public void openBox(){
		isBoxAnim = true;
		// Charges the price by passing a negative amount to addGems, then refreshes the label.
		UserDefaultsHandler.addGems (-UserDefaultsHandler.CharPrice);
		SetTotalGems ();
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.CharPrefix + randomCharIndex, 0);
		UserDefaultsHandler.saveCharSelected (randomCharIndex);
		box.GetComponent<AnimationScript> ().isScaling = true;
		UserDefaultsHandler.saveAskForRatingPopUp (true);
		BtnOpenBox.SetActive (false);
	}
		
	public void addModel(GameObject modelPrefab){
		GameObject playerModel = GameObject.Instantiate(modelPrefab);
		playerModel.transform.position = character.transform.position;
		playerModel.transform.parent = character.transform;
		playerModel.transform.localScale = new Vector3(65,65,65);
	}

	/// <summary>
	/// Candidates are the locked characters from index 2 to CharTotalNumber - 1. Indexes up to half
	/// the total go to the common list and the rest to the special list; with 20 characters, that
	/// is 2–10 common and 11–19 special. When both lists have entries, Random.Range(0, 100) gives
	/// 0–99, so a common character is picked 95% of the time. If no character is locked,
	/// randomCharIndex keeps its earlier value, which is 0 at first.
	/// </summary>
	public GameObject getSelectedModel(){
		List<int> randomLists = new List<int> ();
		List<int> randomListsSpecialChar = new List<int> ();
		for (int i = 2; i < UserDefaultsHandler.CharTotalNumber; i++) {
			bool isPlaneLocked = UserDefaultsHandler.isPlaneLockStatusInBool (UserDefaultsHandler.CharPrefix + i);
			if (isPlaneLocked) {
				if (i <= UserDefaultsHandler.CharTotalNumber / 2) {
					randomLists.Add (i);
				} else {
					randomListsSpecialChar.Add (i);
				}
			}
		}

		if (randomLists.Count > 0 && randomListsSpecialChar.Count > 0) {
			int probability = Random.Range (0, 100);
			Debug.Log ("probability" + probability);
			if (probability < 95) {
				randomCharIndex = randomLists [Random.Range (0, randomLists.Count)];
			} else {
				randomCharIndex = randomListsSpecialChar [Random.Range (0, randomListsSpecialChar.Count)];
			}
		} else if (randomLists.Count > 0) {
			randomCharIndex = randomLists [Random.Range (0, randomLists.Count)];
		} else if (randomListsSpecialChar.Count > 0) {
			randomCharIndex = randomListsSpecialChar [Random.Range (0, randomListsSpecialChar.Count)];
		}
		Debug.Log ("randomCharIndex = " + randomCharIndex);
		// Model paths are one-based, so character index 4 loads Chars/Char5.
		GameObject selectedObj = Resources.Load("Chars/Char" + (randomCharIndex+1), typeof(GameObject)) as GameObject;
		return selectedObj;
	}

	public void SetTotalGems(){
		textTotalGems.text = string.Empty + UserDefaultsHandler.getGems ();
	}
}
