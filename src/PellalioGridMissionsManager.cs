/*
 * Runs the mission-select screen, which has one grid each for easy, medium and hard. Start saves
 * every mission as unlocked, selects the tab for the remembered difficulty by invoking its button,
 * pays out any pending mission-completed reward and shows the gem total. setAllMissionStatus
 * repaints one grid from the completion flags in PlayerPrefs and refreshes the progress bar across
 * all three difficulties. oneMissionClicked turns a tapped cell into a mission setup on
 * PellalioGameState and loads the game scene. The ad callbacks act on difficultyWatchAVideo and
 * the per-difficulty video indexes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PellalioGridMissionsManager : MonoBehaviour {
	public GameObject progressBar;
#region MISSIONS
	public GameObject btnEasy;
	public GameObject btnMedium;
	public GameObject btnHard;

	public Color LockCol;
	public Color CompleteCol;
	public Color InCompleteCol;
	public Color WatchAVideoCol;
	/// <summary>
	/// Both ad callbacks act on this difficulty; it holds the enum's default value unless assigned.
	/// </summary>
	private MissionGenericController.MissionDifficulty difficultyWatchAVideo;
	public GameObject popUpMissionComplete;
	public Text textMissionCompleted;
	public Text textGemsMissionCompleted;
	public Text textTotalGems;
	public GameObject popUpUnlockChar;
	/// <summary>
	/// Per-difficulty mission numbers that the video callback unlocks; they start at 1 and are
	/// changed through setNextWatchVideoIndex.
	/// </summary>
	private int easyVideoIndex = 1;
	private int mediumVideoIndex = 1;
	private int hardVideoIndex = 1;
#endregion
	void OnEnable(){
	}

	void OnDisable(){
	}

	public void OnInterstialAdLoaded () {
		setAllMissionStatus (difficultyWatchAVideo);
	}

	/// <summary>
	/// Saves lock status 0 (unlocked, as isLockStatusInBool reads it) for the current video index
	/// of difficultyWatchAVideo, then repaints that grid.
	/// </summary>
	public void OnInterstialAdDissmissed () {
		int watchVideoIndex = getWatchVideoIndex (difficultyWatchAVideo);
		UserDefaultsHandler.savePlaneLockStatus (getLockPrefix(difficultyWatchAVideo) + watchVideoIndex, 0);
		setAllMissionStatus (difficultyWatchAVideo);
	}

	// Use this for initialization
	void Start () {
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_EasyLockPrefix + 0, 0);
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_MediumLockPrefix + 0, 0);
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_HardLockPrefix + 0, 0);
		// On every Start, each mission from 0 to MissionTotalNumber - 1 in all three difficulties
		// is saved as 0, so isLockStatusInBool reports none of them as locked.
		for (int i = 0; i < UserDefaultsHandler.MissionTotalNumber; i++) {
			UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_EasyLockPrefix + i, 0);
			UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_MediumLockPrefix + i, 0);
			UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_HardLockPrefix + i, 0);
		}

		// Fires the matching tab button's onClick listeners as though it were tapped; difficulty
		// values outside the three cases select nothing.
		setStartButtonClick ();
		// The completed flag is cleared after the popup, so the gem reward is paid only once per
		// completed mission, even if the scene loads again.
		showMissionCompletedPopUp ();
		textTotalGems.text = string.Empty + UserDefaultsHandler.getGems ();
		PellalioGameState.Instance.setCanOneMoreLife (true);
	}

	// Update is called once per frame
	void Update () {		
	}

	private void setStartButtonClick(){
		switch (PellalioGameState.Instance.getMissionDifficult()) {
		case MissionGenericController.MissionDifficulty.EASY:
			btnEasy.GetComponent<Button> ().onClick.Invoke ();
			break;
		case MissionGenericController.MissionDifficulty.MEDIUM:
			btnMedium.GetComponent<Button> ().onClick.Invoke ();
			break;
		case MissionGenericController.MissionDifficulty.HIGH:
			btnHard.GetComponent<Button> ().onClick.Invoke ();
			break;
		}
	}

	private void showMissionCompletedPopUp(){
		if (PellalioGameState.Instance.getMissionCompleted()) {
			popUpMissionComplete.SetActive (true);
			// The popup must have a second child that carries EMOpenCloseMotion, or this throws.
			GameObject missionGroundText = popUpMissionComplete.transform.GetChild (1).gameObject;
			missionGroundText.GetComponent<EMOpenCloseMotion> ().Open (false);
			int missionCompletedGems = getMissionCompletedGems (PellalioGameState.Instance.getMissionDifficult ());
			// Text reads as the difficulty name, then " MISSION ", the mission number and "
			// COMPLETED".
			textMissionCompleted.text = getMissionName (PellalioGameState.Instance.getMissionDifficult ()) + " MISSION " + PellalioGameState.Instance.getMissionNum () + " COMPLETED";
			textGemsMissionCompleted.text = string.Empty + missionCompletedGems;
			UserDefaultsHandler.addGems (missionCompletedGems);
		}
		PellalioGameState.Instance.setMissionCompleted (false);
	}
		

	private string getMissionName(MissionGenericController.MissionDifficulty difficulty){
		return UserDefaultsHandler.getMissionName (difficulty);
	}

	/// <summary>
	/// The reward is 50, 100 or 150 gems by difficulty, and 0 for any other value.
	/// </summary>
	private int getMissionCompletedGems(MissionGenericController.MissionDifficulty difficulty){
		switch (difficulty) {
		case MissionGenericController.MissionDifficulty.EASY:
			return 50;
		case MissionGenericController.MissionDifficulty.MEDIUM:
			return 100;
		case MissionGenericController.MissionDifficulty.HIGH:
			return 150;
		}
		return 0;
	}

	public void showGameScene(){
		PellalioGameState.Instance.setGameMode (GameManagerBuildBox.GameMode.NORMAL);
		ScenePlayer.sceneBasicGame ();
	}

	private int getWatchVideoIndex(MissionGenericController.MissionDifficulty difficulty){
		switch (difficulty) {
		case MissionGenericController.MissionDifficulty.EASY:
			return easyVideoIndex;
		case MissionGenericController.MissionDifficulty.MEDIUM:
			return mediumVideoIndex;
		case MissionGenericController.MissionDifficulty.HIGH:
			return hardVideoIndex;
		}
		return easyVideoIndex;
	}

	private void setNextWatchVideoIndex(MissionGenericController.MissionDifficulty difficulty, int index){
		switch (difficulty) {
		case MissionGenericController.MissionDifficulty.EASY:
			easyVideoIndex = index;
			break;
		case MissionGenericController.MissionDifficulty.MEDIUM:
			mediumVideoIndex = index;
			break;
		case MissionGenericController.MissionDifficulty.HIGH:
			hardVideoIndex = index;
			break;
		}
	}

	/// <summary>
	/// The parent's tag picks the difficulty and the sibling index picks the mission. For example,
	/// sibling 2 under "MediumMission" checks key prefix + 2 and starts medium mission 3. The
	/// button sound plays even when the mission is locked.
	/// </summary>
	public void oneMissionClicked(GameObject obj){
		string scrollViewName = obj.transform.parent.gameObject.tag;
		int buttonIndex = obj.transform.GetSiblingIndex ();
		MissionGenericController.MissionDifficulty difficulty = getDifficulty (scrollViewName);
		string prefix = getLockPrefix (difficulty);
		SoundManager.Instance.PlaySound (SoundManager.Instance.soundButton, true, 1);
		if (!isLockStatusInBool (prefix + buttonIndex)) {
			int missionNum = buttonIndex + 1;
			PellalioGameState.Instance.setMissionDifficulty (difficulty);
			PellalioGameState.Instance.setGameMode (GameManagerBuildBox.GameMode.MISSION);
			PellalioGameState.Instance.setMissionNum (missionNum);
			PellalioGameState.Instance.setCanOneMoreLife (true);
			PellalioGameState.Instance.setMissionType (PellalioGameState.MissionTypes.ARCADE);
			PellalioGameState.Instance.setMissionPath ();
			PellalioGameState.Instance.setCurrentMission ();
			ScenePlayer.sceneBasicGame ();
		}
	}

	/// <summary>
	/// Any unknown tag falls back to EASY.
	/// </summary>
	private MissionGenericController.MissionDifficulty getDifficulty(string scrollViewName){
		switch (scrollViewName) {
		case "EasyMission":
			return MissionGenericController.MissionDifficulty.EASY;
		case "MediumMission":
			return MissionGenericController.MissionDifficulty.MEDIUM;
		case "HardMission":
			return MissionGenericController.MissionDifficulty.HIGH;
		default:
			return MissionGenericController.MissionDifficulty.EASY;
		}
	}

	private string getScrollViewName(MissionGenericController.MissionDifficulty difficulty){
		switch (difficulty) {
		case MissionGenericController.MissionDifficulty.EASY:
			return "EasyMission";
		case MissionGenericController.MissionDifficulty.MEDIUM:
			return "MediumMission";
		case MissionGenericController.MissionDifficulty.HIGH:
			return "HardMission";
		}
		return "EasyMission";
	}

	private string getLockPrefix(MissionGenericController.MissionDifficulty difficulty){
		return UserDefaultsHandler.getLockPrefix(difficulty);
	}

	private string getCompletePrefix(MissionGenericController.MissionDifficulty difficulty){
		return UserDefaultsHandler.getCompletePrefix(difficulty);
	}
		
	/// <summary>
	/// The int is cast straight to MissionDifficulty with no range check, so it has to match that
	/// enum's underlying values.
	/// </summary>
	public void setMissionsUi(int difficultyInt){
		setAllMissionStatus((MissionGenericController.MissionDifficulty)difficultyInt);
	}
	public void setTextNotPressed(GameObject textObj){
		textObj.GetComponent<Text> ().color = Color.black;
	}
	public void setTextPressed(GameObject textObj){
		textObj.GetComponent<Text> ().color = Color.green;
	}

	private void setAllMissionStatus(MissionGenericController.MissionDifficulty difficulty){
		// FindGameObjectWithTag only finds active objects, so the grid for this difficulty must be
		// active, or the loop below throws on null.
		GameObject scrollView = GameObject.FindGameObjectWithTag (getScrollViewName (difficulty));
		string completePrefix = getCompletePrefix (difficulty);
		// Each cell must have at least five children in this order: frame, number text, closed
		// image, completed image and watch text.
		for (int i = 0; i < scrollView.transform.childCount; i++) {
			GameObject child = scrollView.transform.GetChild (i).gameObject;
			GameObject childFrame = child.transform.GetChild (0).gameObject;
			GameObject textMissionNum = child.transform.GetChild (1).gameObject;
			GameObject closedImage = child.transform.GetChild (2).gameObject;
			GameObject completedImage = child.transform.GetChild (3).gameObject;
			GameObject watchText = child.transform.GetChild (4).gameObject;
			Color setColor = Color.white;
			// All overlays are hidden and then only the number text is shown again, so the closed
			// image and watch text always end up hidden here.
			textMissionNum.SetActive (false);
			closedImage.SetActive (false);
			completedImage.SetActive (false);
			watchText.SetActive (false);
			textMissionNum.SetActive (true);
			// Labels are one-based, while completion keys stay zero-based: cell 0 shows "1" and
			// reads completePrefix + 0.
			textMissionNum.GetComponent<Text> ().text = string.Empty + (i+1);
			if (isCompleteStatusInBool(completePrefix+i)) {
				completedImage.SetActive (true);
				setColor = CompleteCol;
			} else {
				setColor = InCompleteCol;
			}
			childFrame.GetComponent<Image> ().color = setColor;
		}

		setProgressBar ();
	}

	private void setProgressBar(){
		int missionCompleted = 0;
		// With 10 missions per difficulty and 4 easy plus 2 hard completed, the bar shows 6 of 30.
		for (int i = 0; i < UserDefaultsHandler.MissionTotalNumber; i++) {
			if(isCompleteStatusInBool(getCompletePrefix(MissionGenericController.MissionDifficulty.EASY)+i)){
				missionCompleted++;
			}
			if(isCompleteStatusInBool(getCompletePrefix(MissionGenericController.MissionDifficulty.MEDIUM)+i)){
				missionCompleted++;
			}
			if(isCompleteStatusInBool(getCompletePrefix(MissionGenericController.MissionDifficulty.HIGH)+i)){
				missionCompleted++;
			}
		}
		progressBar.GetComponent<EnergyBar>().valueMax = UserDefaultsHandler.MissionTotalNumber*3;
		progressBar.GetComponent<EnergyBar> ().valueCurrent = missionCompleted;
	}

	/// <summary>
	/// Only a stored value of exactly 1 counts as complete; a missing key or any other value does
	/// not.
	/// </summary>
	private bool isCompleteStatusInBool(string key){
		if (PlayerPrefs.HasKey (key)) {
			int completeStatus = PlayerPrefs.GetInt (key);
			if (completeStatus == 1) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}

	/// <summary>
	/// This reads the opposite way from the completion check: a missing key counts as locked, 1 is
	/// locked and any other value is unlocked.
	/// </summary>
	private bool isLockStatusInBool(string key){
		if (PlayerPrefs.HasKey (key)) {
			int completeStatus = PlayerPrefs.GetInt (key);
			if (completeStatus == 1) {
				return true;
			} else {
				return false;
			}
		} else {
			return true;
		}
	}

}
