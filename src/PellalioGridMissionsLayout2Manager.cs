/*
 * Drives the mission-selection screen for arcade and story missions. Start writes 0 to every lock
 * key, clicks the tab for the stored mission type, shows any pending completion reward and then
 * prints the gem total. setAllMissionStatus colors each tile from completion flags in PlayerPrefs
 * and updates the progress bar. oneMissionClicked either starts an arcade mission at once or hands
 * a story mission to AdvanceMissionPopUp. Arcade tiles form one list split into difficulty bands
 * of fifteen.
 */
using UnityEngine;




using UnityEngine.UI;



public class PellalioGridMissionsLayout2Manager : MonoBehaviour {



	public GameObject progressBar;



	public GameObject btnEasy;



	public GameObject btnMedium;



	public GameObject btnHard;



	public Color LockCol;



	public Color CompleteCol;



	public Color InCompleteCol;



	public Color WatchAVideoCol;



	private int easyVideoIndex = 1;



	private int mediumVideoIndex = 1;



	private int hardVideoIndex = 1;



	private MissionGenericController.MissionDifficulty difficultyWatchAVideo;



	public GameObject popUpMissionComplete;

	public GameObject popUpMissionStory;



	public Text textMissionCompleted;



	public Text textGemsMissionCompleted;



	public Text textTotalGems;



	public GameObject popUpUnlockChar;



	private void OnEnable() {

	}



	private void OnDisable() {

	}



	public void OnInterstialAdLoaded() {

	}



	public void OnInterstialAdDissmissed() {

	}



	// Use this for initialization

	void Start() {

		// Index 0 is written here and again in the loop, so it is set to 0 even when
		// MissionTotalNumber is zero.
		UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.M_EasyLockPrefix + 0, 0);

		UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.M_MediumLockPrefix + 0, 0);

		UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.M_HardLockPrefix + 0, 0);



		for (int i = 0; i < UserDefaultsHandler.MissionTotalNumber; i++) {

			UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.M_EasyLockPrefix + i, 0);

			UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.M_MediumLockPrefix + i, 0);

			UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.M_HardLockPrefix + i, 0);

		}

		setStartButtonClick();

		showMissionCompletedPopUp();



		// The total is read after showMissionCompletedPopUp, so it already includes any gems just
		// awarded.
		textTotalGems.text = string.Empty + UserDefaultsHandler.getGems();

		PellalioGameState.Instance.setCanOneMoreLife(true);

	}



	// Update is called once per frame

	void Update() {



	}



	/// <summary>
	/// Invokes a difficulty tab's onClick so its listeners run as if the player had pressed it.
	/// Story opens on the medium button, arcade on the easy one, and any other type clicks nothing.
	/// </summary>
	private void setStartButtonClick() {

		switch (PellalioGameState.Instance.getMissionType()) {

		case PellalioGameState.MissionTypes.STRORY:

			btnMedium.GetComponent<Button>().onClick.Invoke();

			break;

		case PellalioGameState.MissionTypes.ARCADE:

			btnEasy.GetComponent<Button>().onClick.Invoke();

			break;

		}

	}



	private void showMissionCompletedPopUp() {

		if (PellalioGameState.Instance.getMissionCompleted()) {

			popUpMissionComplete.SetActive(true);

			// Expects the animated panel to be the second child of the completion pop-up.
			GameObject popUp = popUpMissionComplete.transform.GetChild(1).gameObject;



			popUp.GetComponent<EMOpenCloseMotion>().Open(false);



			// The reward is 50, 100 or 150 gems by difficulty, or 0 for any other value, and is
			// added to the saved total here.
			int gems = this.getMissionCompletedGems(PellalioGameState.Instance.getMissionDifficult());

			textMissionCompleted.text = getMissionName(PellalioGameState.Instance.getMissionDifficult()) + " MISSION " + PellalioGameState.Instance.getMissionNum() + " COMPLETED";

			textGemsMissionCompleted.text = string.Empty + gems;

			UserDefaultsHandler.addGems(gems);

		}

		// Runs whether or not a mission was completed, passing the current list of completed
		// challenges.
		popUpUnlockChar.GetComponent<BallPopUpController>().showUnlockBalls(ChallengeCompletedController.getListChallengesComplete());

		// Clearing the flag keeps the reward from being granted again the next time this screen
		// starts.
		PellalioGameState.Instance.setMissionCompleted(false);

	}



	private string getMissionName(MissionGenericController.MissionDifficulty difficulty) {

		return UserDefaultsHandler.getMissionName(difficulty);

	}



	private int getMissionCompletedGems(MissionGenericController.MissionDifficulty difficulty) {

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



	public void showGameScene() {

		PellalioGameState.Instance.setGameMode(GameManagerBuildBox.GameMode.NORMAL);

		ScenePlayer.sceneBasicGame();

	}



	public void startMission(int missionMum) {

		PellalioGameState.Instance.setMissionPath();

		PellalioGameState.Instance.setGameMode(GameManagerBuildBox.GameMode.MISSION);

		PellalioGameState.Instance.setMissionNum(missionMum);

		PellalioGameState.Instance.setCanOneMoreLife(true);



		PellalioGameState.Instance.setCurrentMission();



		ScenePlayer.sceneBasicGame();

	}



	/// <summary>
	/// The parent's tag decides the mission type and the sibling position gives the index, so tiles
	/// must stay in mission order under their scroll.
	/// </summary>
	public void oneMissionClicked(GameObject obj) {

		string missionScrollName = obj.transform.parent.gameObject.tag;



		int index = obj.transform.GetSiblingIndex();



		PellalioGameState.MissionTypes missionType = getMissionType(missionScrollName);

		Debug.Log("missionTy = " + missionType);

		PellalioGameState.Instance.setMissionType(missionType);



		// Story missions use index + 1 directly, while arcade recomputes the number inside its
		// band. If MissionTotalNumber were 15, sibling 17 would be MEDIUM mission (17 % 15) + 1 =
		// 3.
		int missionNum = index + 1;

		if (missionType == PellalioGameState.MissionTypes.ARCADE) {

			MissionGenericController.MissionDifficulty missionDif = getDifficultyLevelForArcade(index);

			PellalioGameState.Instance.setMissionDifficulty(missionDif);

			Debug.Log("missiondifficulty = " + missionDif);



			missionNum = (index % UserDefaultsHandler.MissionTotalNumber) + 1;

			startMission(missionNum);

		} else {



			popUpMissionStory.SetActive(true);

			popUpMissionStory.GetComponent<AdvanceMissionPopUp>().show(missionNum);



		}



		// The button sound plays on both paths, including after the arcade path has already
		// requested the scene load.
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundButton, true, 1f);

	}



	/// <summary>
	/// Arcade keys depend on the difficulty band of the tile index, while story missions share one
	/// prefix whatever the index.
	/// </summary>
	private string getCompletePrefix(PellalioGameState.MissionTypes missionT, int missionIndex) {

		if (missionT == PellalioGameState.MissionTypes.ARCADE) {

			return UserDefaultsHandler.getCompletePrefix(getDifficultyLevelForArcade(missionIndex));

		} else {

			return UserDefaultsHandler.M_AdvanceCompletePrefix;

		}

	}



	/// <summary>
	/// Bands are fixed at fifteen tiles: 0-14 are EASY, 15-29 are MEDIUM, and every index from 30
	/// up is HIGH.
	/// </summary>
	private MissionGenericController.MissionDifficulty getDifficultyLevelForArcade(int missionIndex) {

		if (missionIndex < 15) {

			return MissionGenericController.MissionDifficulty.EASY;

		} else if (missionIndex < 30) {

			return MissionGenericController.MissionDifficulty.MEDIUM;

		} else {

			return MissionGenericController.MissionDifficulty.HIGH;

		}

	}



	/// <summary>
	/// Any tag other than ArcadeScroll, an empty one included, is treated as story.
	/// </summary>
	private PellalioGameState.MissionTypes getMissionType(string scrollName) {



		if (scrollName == "ArcadeScroll") {

			return PellalioGameState.MissionTypes.ARCADE;

		} else {

			return PellalioGameState.MissionTypes.STRORY;

		}

	}



	public void setMissionsUi(string scrollName) {

		setAllMissionStatus(scrollName);

	}



	public void setTextNotPressed(GameObject textObj) {

		textObj.GetComponent<Text>().color = Color.black;

	}



	public void setTextPressed(GameObject textObj) {

		textObj.GetComponent<Text>().color = Color.green;

	}



	/// <summary>
	/// Each child of the tagged scroll needs at least five children in this order: tile image,
	/// number label, block, imgGood and lock icons; GetChild throws otherwise. Block and lock icons
	/// are hidden on every pass, and only imgGood is turned on, for completed missions.
	/// </summary>
	private void setAllMissionStatus(string scrollName) {

		GameObject missionScroll = GameObject.FindGameObjectWithTag(scrollName);
        
        Debug.Log("setAllMissionStatus " + scrollName + missionScroll);



		PellalioGameState.MissionTypes missionTy = getMissionType(scrollName);

		for (int i = 0; i < missionScroll.transform.childCount; i++) {

			GameObject missionObj = missionScroll.transform.GetChild(i).gameObject;

			GameObject bustObj = missionObj.transform.GetChild(0).gameObject;

			GameObject textObj = missionObj.transform.GetChild(1).gameObject;

			GameObject imgBlock = missionObj.transform.GetChild(2).gameObject;

			GameObject imgGood = missionObj.transform.GetChild(3).gameObject;

			GameObject imgLocked = missionObj.transform.GetChild(4).gameObject;



			Color bustColor = Color.white;



			textObj.SetActive(true);

			imgBlock.SetActive(false);

			imgGood.SetActive(false);

			imgLocked.SetActive(false);



			// The completion key is the prefix plus the per-band index, so in arcade the label
			// shows i + 1 while the key uses i modulo MissionTotalNumber.
			string completePrefix = getCompletePrefix(missionTy, i);

			textObj.GetComponent<Text>().text = string.Empty + (i + 1);



			int missionIndex = i;

			if (missionTy == PellalioGameState.MissionTypes.ARCADE) {

				missionIndex = i % UserDefaultsHandler.MissionTotalNumber;

			}

			if (isCompleteStatusInBool(completePrefix + missionIndex)) {

				imgGood.SetActive(true);

				bustColor = CompleteCol;

			} else {

				bustColor = InCompleteCol;

			}



			bustObj.GetComponent<Image>().color = bustColor;

		}



		setProgressBar(missionTy);

	}



	/// <summary>
	/// Arcade counts completions under all three difficulty prefixes, for a maximum of three times
	/// MissionTotalNumber. Story counts StoryMissionTotalNumber keys under the shared story prefix.
	/// </summary>
	private void setProgressBar(PellalioGameState.MissionTypes missionTy) {

		int completeCount = 0;

		if (missionTy == PellalioGameState.MissionTypes.ARCADE) {

			for (int i = 0; i < UserDefaultsHandler.MissionTotalNumber; i++) {

				if (isCompleteStatusInBool(UserDefaultsHandler.getCompletePrefix(MissionGenericController.MissionDifficulty.EASY) + i)) {

					completeCount++;

				}

				if (isCompleteStatusInBool(UserDefaultsHandler.getCompletePrefix(MissionGenericController.MissionDifficulty.MEDIUM) + i)) {

					completeCount++;

				}

				if (isCompleteStatusInBool(UserDefaultsHandler.getCompletePrefix(MissionGenericController.MissionDifficulty.HIGH) + i)) {

					completeCount++;

				}

			}

			progressBar.GetComponent<EnergyBar>().valueMax = (UserDefaultsHandler.MissionTotalNumber * 3);

		} else {

			for (int i = 0; i < UserDefaultsHandler.StoryMissionTotalNumber; i++) {

				if (isCompleteStatusInBool(getCompletePrefix(PellalioGameState.MissionTypes.STRORY, i) + i)) {

					completeCount++;

				}

			}

			progressBar.GetComponent<EnergyBar>().valueMax = UserDefaultsHandler.StoryMissionTotalNumber;

		}

		progressBar.GetComponent<EnergyBar>().valueCurrent = completeCount;

	}



	/// <summary>
	/// A missing key, or any stored value other than 1, counts as not complete.
	/// </summary>
	private bool isCompleteStatusInBool(string key) {

		if (PlayerPrefs.HasKey(key)) {

			int tmp = PlayerPrefs.GetInt(key);

			if (tmp == 1) {

				return true;

			} else {

				return false;

			}

		} else {

			return false;

		}

	}



	/// <summary>
	/// Unlike the completion check, a missing key reads as locked.
	/// </summary>
	private bool isLockStatusInBool(string key) {

		if (PlayerPrefs.HasKey(key)) {

			int tmp = PlayerPrefs.GetInt(key);

			if (tmp == 1) {

				return true;

			} else {

				return false;

			}

		} else {

			return true;

		}

	}

}
