/*
 * Drives a popup that previews balls and tubes. showBall spawns a ball's 3D model under ballParent
 * and fills in its challenge text and progress, while showTube shows a tube sprite with the gem
 * balance against its price. showUnlockBalls opens the popup for a queue of newly unlocked ball
 * indexes, and okNextUnlock walks that queue through currentIndex and closes the popup when it
 * runs out. Indexes of 1000 and above are mission balls whose text key is used as is; lower
 * indexes look their text up at index minus one. Progress strings are either "current/target" or a
 * localized "LAST: value", read from UserDefaultsHandler or ChallengeCompletedController.Instance.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

public class BallPopUpController : MonoBehaviour {

	public GameObject ballParent;
	/// <summary>
	/// The one spawned model; it is destroyed before any replacement or tube view, so at most one
	/// exists under ballParent.
	/// </summary>
	private GameObject ball;
	public Text textChallenge;
	public Text textStatus;
	/// <summary>
	/// Holds the caller's own list, not a copy, so the Clear in okNextUnlock empties the caller's
	/// list too.
	/// </summary>
	private List<int> indexesOfBalls;
	public GameObject ballImage;
	private int currentIndex;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both branches hide the sprite and spawn the model and differ only in the text key: index 5
	/// reads text 4, while index 1003 reads text 1003. The status line always uses the unshifted
	/// index.
	/// </summary>
	public void showBall(int index){
		if (index >= 1000) {
			ballImage.SetActive (false);
			addCharacter (index);
			textChallenge.text = getLocalizedString (index);
			textStatus.text = getChallengeStatusForCharIndex (index);
		} else {
			ballImage.SetActive (false);
			addCharacter (index);
			textChallenge.text = getLocalizedString (index - 1);
			textStatus.text = getChallengeStatusForCharIndex (index);
		}
	}

	public void showTube(int index){
		// Removes any spawned model so that only the tube sprite is left showing.
		if (ball != null) {
			Destroy (ball);
		}
		ballImage.SetActive (true);
		// Sprite names are one-based, so tube index 0 loads Tubes/Tube1.
		Sprite selectedSprite = Resources.Load("Tubes/Tube" + (index + 1), typeof(Sprite)) as Sprite;
		ballImage.GetComponent<Image> ().sprite = selectedSprite;
		textStatus.text = string.Empty;
		int totalGems = UserDefaultsHandler.getGems ();
		// With 120 gems and a tube price of 300, this shows "120/300"; the status text was blanked
		// above.
		string statusText = totalGems + "/" + UserDefaultsHandler.getTubePriceForIndex (index);
		textChallenge.text = statusText;
	}

	/// <summary>
	/// An empty list leaves the popup untouched, and a null list throws on Count. The first item is
	/// shown here; okNextUnlock shows the rest.
	/// </summary>
	public void showUnlockBalls(List<int> indexes){
		indexesOfBalls = indexes;
		if (indexesOfBalls.Count > 0) {
			gameObject.SetActive (true);
			currentIndex = 0;
			// Sprite paths are one-based as well: ball index 4 requests path number 5 from
			// UserDefaultsHandler.
			Sprite selectedSprite = Resources.Load(getBallSpritePath(indexesOfBalls[currentIndex]+1), typeof(Sprite)) as Sprite;
			ballImage.GetComponent<Image> ().sprite = selectedSprite;
			gameObject.GetComponentInChildren<EMOpenCloseMotion> ().Open (false);
			if (indexesOfBalls [currentIndex] >= 1000) {	
				textChallenge.text = getLocalizedString (indexesOfBalls [currentIndex]);
			} else {
				textChallenge.text = getLocalizedString (indexesOfBalls [currentIndex] - 1);
			}

		}
	}

	private string getBallSpritePath(int index){
		return UserDefaultsHandler.getBallSpritePath (index);
	}

	/// <summary>
	/// Call only after showUnlockBalls, because it advances first and then shows. With three queued
	/// indexes, the first two calls show items 1 and 2, and the third call clears the queue and
	/// closes the popup.
	/// </summary>
	public void okNextUnlock(){
		currentIndex++;
		if (currentIndex < indexesOfBalls.Count) {
			GameObject tube = ballImage.transform.parent.gameObject;
			// The tube's motion plays only when that component is present, so a tube without it
			// still gets its sprite and text swapped.
			if (tube.GetComponent<EMSimpleMotion> ()) {
				tube.GetComponent<EMSimpleMotion> ().PlayMotion ();
			}
			Sprite selectedSprite = Resources.Load(getBallSpritePath(indexesOfBalls[currentIndex]+1), typeof(Sprite)) as Sprite;
			ballImage.GetComponent<Image> ().sprite = selectedSprite;
			if (indexesOfBalls [currentIndex] >= 1000) {	
				textChallenge.text = getLocalizedString (indexesOfBalls [currentIndex]);
			} else {
				textChallenge.text = getLocalizedString (indexesOfBalls [currentIndex] - 1);
			}
		} else {
			indexesOfBalls.Clear ();
			closwPopUp ();
		}
	}

	public void closwPopUp(){
		gameObject.GetComponentInChildren<EMOpenCloseMotion> ().Close (false);
	}

	private void showUnlockBall(int index){
		addCharacter (index);
		textChallenge.text = string.Empty;
	}
		
	/// <summary>
	/// Instantiates the prefab at the stored model path, parents it under ballParent and resets its
	/// local position. It then scales the model by 35 and leaves it rotated 180 degrees about z,
	/// since the second rotation assignment replaces the first.
	/// </summary>
	private void addCharacter(int index){
		if (ball != null) {
			Destroy (ball);
		}
		GameObject selectedObj = Resources.Load(UserDefaultsHandler.getBallModelPath(index), typeof(GameObject)) as GameObject;
		ball = GameObject.Instantiate (selectedObj);
		ball.transform.parent = ballParent.transform;
		ball.transform.localPosition = new Vector3 (0, 0, 0);
		ball.transform.localScale = new Vector3 (35, 35, 35);
		ball.transform.localRotation = Quaternion.Euler (0, 0, 0);
		ball.transform.localRotation = Quaternion.Euler (0, 0, 180);
	}

	/// <summary>
	/// Returns true only for the mission indexes listed in the array; every other index, including
	/// all below 1000, returns false.
	/// </summary>
	private bool isCharRotate(int index){
		int[] arraySpecialChar = new int[]{1000,1001,1002,1006,1006,1007,1008,1009,1011,1012};
		if (arraySpecialChar.Contains(index)) {
			return true;
		}
		return false;
	}

	private string getLocalizedString(int index){
		return PellalioLocalizedStrings.getBallChallengeText (index);
	}

	public string getMissionBallChallengeStatus(int index){
		// Each mission ball needs three more completed missions than the one before: index 1000
		// needs 3, and 1002 needs (2 + 1) * 3 = 9.
		int counter = ((index - 1000) + 1) * 3;
		int totalMissions = UserDefaultsHandler.getTotalMissionsCompleted ();
		return totalMissions + "/" + counter;
	}

	/// <summary>
	/// Mission balls (1000 and above) are handled first. Cases 1–7 compare the high score, 8–17 the
	/// progress bar level, 31–33 unlocked tubes, 34–39 gems and wheel spins, and 44–51 rounds.
	/// Indexes 0 and 18, and any unlisted value, give an empty string, which leaves the status line
	/// blank.
	/// </summary>
	public string getChallengeStatusForCharIndex(int index){
		if (index >= 1000) {
			return getMissionBallChallengeStatus (index);
		}
		switch (index) {
		case 1:
			return isScoreChallengeComplete (10);
		case 2:
			return isScoreChallengeComplete (50);
		case 3:
			return isScoreChallengeComplete (100);
		case 4:
			return isScoreChallengeComplete (150);
		case 5:
			return isScoreChallengeComplete (200);
		case 6:
			return isScoreChallengeComplete (250);
		case 7:
			return isScoreChallengeComplete (300);
		case 8:
			return isLevelChallengeComplete (5);
		case 9:
			return isLevelChallengeComplete (10);
		case 10:
			return isLevelChallengeComplete (15);
		case 11:
			return isLevelChallengeComplete (20);
		case 12:
			return isLevelChallengeComplete (25);
		case 13:
			return isLevelChallengeComplete (30);
		case 14:
			return isLevelChallengeComplete (35);
		case 15:
			return isLevelChallengeComplete (40);
		case 16:
			return isLevelChallengeComplete (45);
		case 17:
			return isLevelChallengeComplete (50);
		case 19:
			return isGemInOneRoundChallengeComplete ();
		case 20:
			return isGemInOneRoundChallengeComplete ();
		case 21:
			return isGemInOneRoundChallengeComplete ();
		case 22:
			return isGemInOneRoundChallengeComplete ();
		case 23:
			return isHighScoreBeaten (5);
		case 24:
			return isHighScoreBeaten (10);
		case 25:
			return isScoreInOneRoundChallengeComplete ();
		case 26:
			return isScoreInOneRoundChallengeComplete ();
		case 27:
			return isScoreInOneRoundChallengeComplete ();
		case 28:
			return isScoreInOneRoundChallengeComplete ();
		case 29:
			return isSecondChanceScoreInOneRoundChallengeComplete ();
		case 30:
			return isSecondChanceScoreInOneRoundChallengeComplete ();
		case 31:
			return isTubeUnlocked (2);
		case 32:
			return isTubeUnlocked (4);
		case 33:
			// The target is TubeTotalNumber - 2, which equals the number of tubes isTubeUnlocked
			// counts (indexes 2 up to TubeTotalNumber - 1), so this challenge asks for all of
			// them.
			return isTubeUnlocked (UserDefaultsHandler.TubeTotalNumber - 2);
		case 34:
			string completedGems = UserDefaultsHandler.getGemsSpend () + "/" + 5000;
			return completedGems;
		case 35:
			return isTotalGemsChallengeComplete (1000);
		case 36:
			return isTotalGemsChallengeComplete (2000);
		case 37:
			return isWheelSpinnedInOneSession (5);
		case 38:
			return isWheelSpinnedInOneSession (10);
		case 39:
			string wheelCompleted = UserDefaultsHandler.getWheelsSpined () + "/" + 50;
			return wheelCompleted;
		case 40:
			return isScoreWithoutGemComplete ();
		case 41:
			return isScoreWithoutGemComplete ();
		case 42:
			return isScoreWithoutGemComplete ();
		case 43:
			return isScoreWithoutGemComplete ();
		case 44:
			return isRoundsInOneSession (10);
		case 45:
			return isRoundsInOneSession (20);
		case 46:
			return isRoundsInOneSession (35);
		case 47:
			return isRoundsInOneSession (50);
		case 48:
			return isOverAllRoundsChallengeComplete (50);
		case 49:
			return isOverAllRoundsChallengeComplete (100);
		case 50:
			return isOverAllRoundsChallengeComplete (200);
		case 51:
			return isOverAllRoundsChallengeComplete (400);
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Session-scoped counters come from the ChallengeCompletedController singleton; the overall
	/// totals further down come from UserDefaultsHandler.
	/// </summary>
	public string isWheelSpinnedInOneSession(int wheelSpinnedLimit){
		int wheelSpinned = ChallengeCompletedController.Instance.getWheelSpinned ();
		string completeString = wheelSpinned + "/" + wheelSpinnedLimit;
		return completeString;
	}

	/// <summary>
	/// Builds the prefix for the "last value" style status, the localized LAST text followed by ":
	/// ".
	/// </summary>
	public string getLastLoaclizedString(){
		return TinyLocalization.LocalizationManager.Instance.GetLocalizedText ("LAST") + ": ";
	}

	public string isRoundsInOneSession(int roundLimit){
		int roundNum = ChallengeCompletedController.Instance.getRoundNum ();
		string completeString = roundNum + "/" + roundLimit;
		return completeString;
	}

	/// <summary>
	/// These four "LAST" variants show only the most recent recorded value, with no target, so
	/// several challenge cases share one of them.
	/// </summary>
	public string isScoreWithoutGemComplete(){
		string completeString = getLastLoaclizedString() + ChallengeCompletedController.Instance.getLastScoreWithoutGem ();
		return completeString;
	}

	public string isGemInOneRoundChallengeComplete(){
		string completeString = getLastLoaclizedString() + ChallengeCompletedController.Instance.getLastGem ();
		return completeString;
	}

	public string isScoreInOneRoundChallengeComplete(){
		string completeString = getLastLoaclizedString() + ChallengeCompletedController.Instance.getLastScore ();
		return completeString;
	}

	public string isSecondChanceScoreInOneRoundChallengeComplete(){
		string completeString = getLastLoaclizedString() + ChallengeCompletedController.Instance.getLastSecondChanceScore ();
		return completeString;
	}

	public string isOverAllRoundsChallengeComplete(int roundsPlayedAllLimit){
		int roundPlayed = UserDefaultsHandler.getRoundsPlayed ();
		string completeString = roundPlayed + "/" + roundsPlayedAllLimit;
		return completeString;
	}

	public string isScoreChallengeComplete(int scoreLimit){
		int highScore = UserDefaultsHandler.getHighScore ();
		string completeString = highScore + "/" + scoreLimit;
		return completeString;
	}

	public string isLevelChallengeComplete(int levelLimit){
		int levelReached = UserDefaultsHandler.getProgressBarLevel ();
		string completeString = levelReached + "/" + levelLimit;
		return completeString;
	}

	/// <summary>
	/// Tube indexes 0 and 1 are skipped. If TubeTotalNumber is 10, tubes 2–9 are checked and at
	/// most 8 can be counted.
	/// </summary>
	public string isTubeUnlocked(int unlockLimit){
		int unlockTubes = 0;
		for (int i = 2; i < UserDefaultsHandler.TubeTotalNumber; i++) {
			bool isTubeLocked = UserDefaultsHandler.isTubeLockStatusInBool (UserDefaultsHandler.TubePrefix + i);
			if (!isTubeLocked) {
				unlockTubes++;
			}
		}
		string completeString = unlockTubes + "/" + unlockLimit;
		return completeString;
	}

	public string isTotalGemsChallengeComplete(int gemLimit){
		// Reads PlayerPrefs directly, and GetInt gives 0 when the key has never been saved.
		int totalGemsEarned = PlayerPrefs.GetInt (UserDefaultsHandler.TotalGemsEarned);
		string completeString = totalGemsEarned + "/" + gemLimit;
		return completeString;
	}

	public string isHighScoreBeaten(int scoreLimit){
		int highscoreBeaten = UserDefaultsHandler.getHighScoreBeaten ();
		string completeString = highscoreBeaten + "/" + scoreLimit;
		return completeString;
	}
}
