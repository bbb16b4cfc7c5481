/*
 * Drives a shop screen of balls, mission balls and tubes whose lock, tapped and selection state is
 * kept in persistent storage through UserDefaultsHandler and PlayerPrefs. Start stores default
 * unlocks, loads sprites into each grid, paints every button's markers and leaves the ball tab
 * highlighted. Click handlers either select an unlocked item and repaint its grid, or open a
 * shared pop-up whose buttons are picked after hideAllButtons hides them all. Buying a tube spends
 * gems on the selectedTube field set when its pop-up opened, and a rewarded ad unlocks one fixed
 * ball through an event subscribed in OnEnable. In the ball and tube grids child 0 is a random
 * slot, so child i maps to item i-1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PellalioGridShopManager : MonoBehaviour {

	public GameObject btnBalls;
	public GameObject btnTube;
	public GameObject btnMissionBall;


	public GameObject scrollBalls;
	public GameObject scrollTube;
	public GameObject scrollMissionBalls;


	public GameObject popUp;

	public Sprite unlockedFrame;
	public Sprite lockedFrame;

	public GameObject progressBar;

	public GameObject btnOkBig;
	public GameObject btnOkSmall;
	public GameObject btnWatchVideo;
	public GameObject btnCurrencyActive;
	public GameObject btnCurrencyInActive;

	public GameObject imgVortexNotification;

	/// <summary>
	/// Ball index offered through a rewarded video; oneBallClicked compares it with the clicked
	/// child's index minus one, so child 19 matches it.
	/// </summary>
	private int CharOnVideo = 18;

	public Text textTotalGems;

	void Start () {
		// reset boolean starndard and first char
		UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.CharPrefix+0, 0);
		UserDefaultsHandler.setPlaneTapped(UserDefaultsHandler.CharTappedPrefix+0);
		UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.TubePrefix+0, 0);
		UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.TubePrefix+1, 0);

		// Sprites are loaded first so the status passes below only toggle overlay children; the
		// status passes also end by setting the progress bar, which btnBallsClicked and
		// setBallProgressBar then set again for the ball tab.
		setAllBall ();
		setAllMissionBall ();
		setAllTubeImages ();
		setAllBallStatus ();
		setAllTubeStatus ();
		setMissionBallStatus ();

		scrollTube.SetActive (false);
		scrollMissionBalls.SetActive (false);

		setTotalGems ();

		btnBallsClicked ();
		setBallProgressBar ();
		setVortexNotification ();
	}

	/// <summary>
	/// Hidden first, so the notification shows only while isAnyTubeUnlockAble is true; unlockTube
	/// calls this again after a purchase.
	/// </summary>
	void setVortexNotification() {
		imgVortexNotification.SetActive(false);
		if (UserDefaultsHandler.isAnyTubeUnlockAble ()) {
			imgVortexNotification.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () {

	}

	void setAllBall() {
		// Child 0 is the random slot and is skipped; children 1 to getNumberOfChars get a sprite
		// and later children are hidden. With 5 balls and 8 children, children 1 to 5 get sprites
		// and 6 and 7 are hidden. The sprite path is asked with the child index i, while the
		// status passes use i-1.
		GameObject ballsContainer = GameObject.FindGameObjectWithTag("Balls");
		int totalChars = UserDefaultsHandler.getNumberOfChars ();
		for (int i = 1; i < ballsContainer.transform.childCount; i++) {
			GameObject button = ballsContainer.transform.GetChild (i).gameObject;
			if (i <= totalChars) {
				GameObject spriteBall = button.transform.GetChild (0).gameObject;

				string ballPath = UserDefaultsHandler.getBallSpritePath (i);
				Sprite sprite = Resources.Load (ballPath, typeof(Sprite)) as Sprite;
				spriteBall.GetComponent<Image> ().sprite = sprite;
			} else {
				button.SetActive (false);
			}
		}
	}

	void setAllMissionBall() {
		GameObject missionBallsContainer = GameObject.FindGameObjectWithTag("MissionBalls");
		for (int i = 0; i < missionBallsContainer.transform.childCount; i++) {
			GameObject button = missionBallsContainer.transform.GetChild (i).gameObject;
			GameObject spriteBall = button.transform.GetChild (0).gameObject;

			// Child i loads Ball(i+1001), so child 0 shows Ball1001, while setMissionBallStatus
			// reads its state under index 1000+i.
			Sprite sprite = Resources.Load ("CharSprite/Ball" + (i + 1001), typeof(Sprite)) as Sprite;
			spriteBall.GetComponent<Image> ().sprite = sprite;

		}
	}

	void setAllTubeImages() {
		GameObject tubesContainer = GameObject.FindGameObjectWithTag("Tubes");
		// Starts at child 3, so children 0 to 2 keep the images set in the scene; child i loads
		// Tubes/Tube i.
		for (int i = 3; i < tubesContainer.transform.childCount; i++) {
			GameObject button = tubesContainer.transform.GetChild (i).gameObject;
			GameObject spriteTube = button.transform.GetChild (0).gameObject;

			Sprite sprite = Resources.Load ("Tubes/Tube" + i, typeof(Sprite)) as Sprite;
			spriteTube.GetComponent<Image> ().sprite = sprite;
		}
	}

	void setTotalGems() {
		textTotalGems.text = "" + UserDefaultsHandler.getGems ();
	}

	/// <summary>
	/// Each tab button holds a title Text at child 0 and a subtitle at child 1; the chosen tab
	/// turns green, the other two black, and the shared progress bar is then refilled for that tab.
	/// </summary>
	public void btnMissionBallsClicked() {
		Text btnBallsText = btnBalls.transform.GetChild (0).gameObject.GetComponent<Text> ();
		Text txtSubBalls = btnBalls.transform.GetChild (1).gameObject.GetComponent<Text> ();

		Text btnTubeText = btnTube.transform.GetChild (0).gameObject.GetComponent<Text> ();
		Text txtSubTube = btnTube.transform.GetChild (1).gameObject.GetComponent<Text> ();

		Text btnMissionBallsText = btnMissionBall.transform.GetChild (0).gameObject.GetComponent<Text> ();
		Text txtSubMissionBalls = btnMissionBall.transform.GetChild (1).gameObject.GetComponent<Text> ();
		txtSubMissionBalls.color = Color.green;
		btnMissionBallsText.color = Color.green;

		btnTubeText.color = Color.black;
		txtSubTube.color = Color.black;

		btnBallsText.color = Color.black;
		txtSubBalls.color = Color.black;

		setMissionBallProgressBar ();
	}

	public void btnBallsClicked() {
		Text btnBallsText = btnBalls.transform.GetChild (0).gameObject.GetComponent<Text> ();
		Text txtSubBalls = btnBalls.transform.GetChild (1).gameObject.GetComponent<Text> ();

		Text btnTubeText = btnTube.transform.GetChild (0).gameObject.GetComponent<Text> ();
		Text txtSubTube = btnTube.transform.GetChild (1).gameObject.GetComponent<Text> ();

		Text btnMissionBallsText = btnMissionBall.transform.GetChild (0).gameObject.GetComponent<Text> ();
		Text txtSubMissionBalls = btnMissionBall.transform.GetChild (1).gameObject.GetComponent<Text> ();

		btnBallsText.color = Color.green;
		txtSubBalls.color = Color.green;

		btnTubeText.color =  Color.black;
		txtSubTube.color =  Color.black;

		btnMissionBallsText.color = Color.black;
		txtSubMissionBalls.color = Color.black;
		setBallProgressBar ();
	}

	public void btnTubeClicked() {
		Text btnBallsText = btnBalls.transform.GetChild (0).gameObject.GetComponent<Text> ();
		Text txtSubBalls = btnBalls.transform.GetChild (1).gameObject.GetComponent<Text> ();

		Text btnTubeText = btnTube.transform.GetChild (0).gameObject.GetComponent<Text> ();
		Text txtSubTube = btnTube.transform.GetChild (1).gameObject.GetComponent<Text> ();

		Text btnMissionBallsText = btnMissionBall.transform.GetChild (0).gameObject.GetComponent<Text> ();
		Text txtSubMissionBalls = btnMissionBall.transform.GetChild (1).gameObject.GetComponent<Text> ();
	
		btnTubeText.color = Color.green;
		txtSubTube.color = Color.green;

		btnBallsText.color = Color.black;
		txtSubBalls.color = Color.black;

		btnMissionBallsText.color = Color.black;
		txtSubMissionBalls.color = Color.black;

		setTubeProgressBar();
	}

	/// <summary>
	/// Counts indices whose stored status reads as not locked and shows that count against the
	/// total; with 20 balls and 3 unlocked the bar reads 3 of 20.
	/// </summary>
	void setBallProgressBar() {
		int countUnlock = 0;
		for (int i = 0; i < UserDefaultsHandler.CharTotalNumber; i++) {
			if (!UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.CharPrefix+i)) {
				countUnlock++;
			}
		}
		progressBar.GetComponent<EnergyBar> ().valueMax = UserDefaultsHandler.CharTotalNumber;
		progressBar.GetComponent<EnergyBar> ().valueCurrent = countUnlock;
	}

	void setTubeProgressBar() {
		int countUnlock = 0;
		for (int i = 0; i < UserDefaultsHandler.TubeTotalNumber; i++) {
			if (!UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix+i)) {
				countUnlock++;
			}
		}
		progressBar.GetComponent<EnergyBar> ().valueMax =UserDefaultsHandler.TubeTotalNumber;
		progressBar.GetComponent<EnergyBar> ().valueCurrent = countUnlock;
	}

	void setMissionBallProgressBar() {
		int countUnlock = 0;
		for (int i = 0; i < UserDefaultsHandler.MissionCharTotalNumber; i++) {
			// Mission balls share the ball key prefix, offset by 1000 so their keys do not collide
			// with the regular balls.
			if (!UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.CharPrefix+(1000 +i))) {
				countUnlock++;
			}
		}
		progressBar.GetComponent<EnergyBar> ().valueMax = UserDefaultsHandler.MissionCharTotalNumber;
		progressBar.GetComponent<EnergyBar> ().valueCurrent = countUnlock;
	}
		
	void setAllTubeStatus() {
		GameObject tubesContainer = GameObject.FindGameObjectWithTag("Tubes");
		// Read from storage; this local is separate from the selectedTube field that the purchase
		// flow uses.
		int selectedTube = UserDefaultsHandler.getSelectedTube ();
		for (int i = 0; i < tubesContainer.transform.childCount; i++) {
			GameObject button = tubesContainer.transform.GetChild (i).gameObject;

			// Child 0 is the vortex slot: its selection marker at child 2 is shown only while
			// vortex random mode is on.
			if (i == 0) {
				// vortex logic
				GameObject spriteStatus2 = button.transform.GetChild (2).gameObject;

				spriteStatus2.SetActive (false);
				if (UserDefaultsHandler.isVortexRandom ()) {
					spriteStatus2.SetActive (true);
				}

			} else {
				// Each tube button holds the frame at child 1, the selection marker at child 2 and
				// the price badge at child 3, whose own child 1 carries the price text.
				GameObject spriteFrame = button.transform.GetChild (1).gameObject;
				GameObject spriteStatus2 = button.transform.GetChild (2).gameObject;
				GameObject spritePrice = button.transform.GetChild (3).gameObject;
				GameObject textPrice = spritePrice.transform.GetChild (1).gameObject;

				spriteFrame.GetComponent<Image>().sprite = unlockedFrame;
				// The price is written for every tube, but the badge is shown only while the tube
				// is locked.
				textPrice.GetComponent<Text> ().text = "" + tubePrice(i-1);

				spriteStatus2.SetActive (false);
				spritePrice.SetActive (false);


				if (UserDefaultsHandler.isTubeLockStatusInBool (UserDefaultsHandler.TubePrefix + (i-1))) {
					spritePrice.SetActive (true);
				} 
					
				// When vortex random mode is on, continue leaves the stored tube unmarked, so only
				// the vortex slot shows as selected.
				if (selectedTube == i-1) {
					if (UserDefaultsHandler.isVortexRandom()) {
						continue;
					}
					spriteStatus2.SetActive (true);
				}
			}


		}
		setTubeProgressBar ();
	}

	public void setAllBallStatus(){
		GameObject ballsContainer = GameObject.FindGameObjectWithTag("Balls");
		int selectedChar = UserDefaultsHandler.getSelectedPlayer ();

		for (int i = 0; i < ballsContainer.transform.childCount; i++) {

			GameObject button = ballsContainer.transform.GetChild (i).gameObject;

			if (i == 0) {
				// random logic
				GameObject spriteStatus2 = button.transform.GetChild (2).gameObject;

				spriteStatus2.SetActive (false);
				if (UserDefaultsHandler.isCharRandom ()) {
					spriteStatus2.SetActive (true);
				}

			} else {

				// Ball buttons add a tick at child 4 to the tube layout; all three overlays are
				// hidden first so each pass starts from a blank state.
				GameObject spriteTick = button.transform.GetChild (4).gameObject;
				GameObject spriteStatus2 = button.transform.GetChild (2).gameObject;
				GameObject spritePrice = button.transform.GetChild (3).gameObject;

				spriteStatus2.SetActive (false);
				spritePrice.SetActive (false);
				spriteTick.SetActive (false);

				if (UserDefaultsHandler.isPlaneLockStatusInBool (UserDefaultsHandler.CharPrefix + (i-1))) {
					spriteTick.SetActive (true);
					string str = popUp.GetComponent<BallPopUpController> ().getChallengeStatusForCharIndex (i - 1);
					// change meter ball
					Vector3 theScale = spriteTick.transform.localScale;
					// The tick's height shows the challenge left to do: progress "3/4" gives 0.75,
					// so the scale becomes 0.25, and a string without a slash leaves it at full
					// height.
					theScale.y = 1 - getCharMeterBall (str);
					spriteTick.transform.localScale = theScale;
				} else if (!UserDefaultsHandler.isPlaneTappedInBool(UserDefaultsHandler.CharTappedPrefix + (i-1))) {
					spritePrice.SetActive (true);
				}

				if (selectedChar == i-1) {
					if (UserDefaultsHandler.isCharRandom ()) {
						continue;
					}
					spriteStatus2.SetActive (true);
				}
			}
		}
		setBallProgressBar ();
	}

	public void setMissionBallStatus(){
		GameObject missionBallsContainer = GameObject.FindGameObjectWithTag("MissionBalls");
		int selectedChar = UserDefaultsHandler.getSelectedPlayer ();

		// Unlike the ball grid there is no random slot, so child i maps straight to index 1000+i,
		// the same number the stored selected player uses.
		for (int i = 0; i < missionBallsContainer.transform.childCount; i++) {
			int index = 1000 + i;
			GameObject button = missionBallsContainer.transform.GetChild (i).gameObject;

			GameObject spriteTick = button.transform.GetChild (4).gameObject;
			GameObject spriteStatus2 = button.transform.GetChild (2).gameObject;
			GameObject spritePrice = button.transform.GetChild (3).gameObject;

			spriteStatus2.SetActive (false);
			spritePrice.SetActive (false);
			spriteTick.SetActive (false);

			if (UserDefaultsHandler.isPlaneLockStatusInBool (UserDefaultsHandler.CharPrefix + index)) {
				spriteTick.SetActive (true);
				string str = popUp.GetComponent<BallPopUpController> ().getChallengeStatusForCharIndex (index);
				// change meter ball
				Vector3 theScale = spriteTick.transform.localScale;
				theScale.y = 1 - getCharMeterBall (str);
				spriteTick.transform.localScale = theScale;
			} else if (!UserDefaultsHandler.isPlaneTappedInBool(UserDefaultsHandler.CharTappedPrefix + index)) {
				spritePrice.SetActive (true);
			}

			if (selectedChar == index) {
				if (UserDefaultsHandler.isCharRandom ()) {
					continue;
				}
				spriteStatus2.SetActive (true);
			}
		}
		setMissionBallProgressBar ();
	}

	/// <summary>
	/// Parses "done/total" into a fraction; a part that fails to parse becomes 0 through TryParse,
	/// and the float division gives infinity or NaN on a zero total instead of throwing.
	/// </summary>
	float getCharMeterBall(string str) {
		char[] delimiterChars = {'/'};

		if (str.Contains ("/")) {
			string[] words = str.Split (delimiterChars);
			float x,y;
			float.TryParse (words [0],out x);
			float.TryParse (words [1], out y);
			return x / y;
		}
		else return 0;
	}

	/// <summary>
	/// Clears every pop-up button so each click handler can turn on just the set that suits the
	/// clicked item.
	/// </summary>
	void hideAllButtons() {
		btnOkBig.SetActive (false);
		btnOkSmall.SetActive (false);
		btnWatchVideo.SetActive (false);
		btnCurrencyActive.SetActive (false);
		btnCurrencyInActive.SetActive (false);
	}

	/// BALL LOGIC
	void selectRandomChar() {
		// Writes 1 or 0 under the random-ball key; setAllBallStatus then shows the marker either
		// on slot 0 or on the stored ball.
		PlayerPrefs.SetInt (UserDefaultsHandler.isCharRandomSelector, 1);
	}

	void unSelectRandomChar() {
		PlayerPrefs.SetInt (UserDefaultsHandler.isCharRandomSelector, 0);
	}

	public void oneBallClicked(GameObject obj) {
		int siblingIndex = obj.transform.GetSiblingIndex ();
		Debug.Log (" ball clicked index = " + siblingIndex);

		// Child 0 only turns on random mode and keeps the stored ball, so leaving random mode
		// later restores the earlier selection.
		if (siblingIndex == 0) { 
			selectRandomChar ();
			setAllBallStatus ();
		} else {
			siblingIndex--;
			if (UserDefaultsHandler.isPlaneLockStatusInBool (UserDefaultsHandler.CharPrefix + siblingIndex)) {
				popUp.SetActive (true);
				popUp.GetComponent<BallPopUpController> ().showBall (siblingIndex);
				popUp.GetComponentInChildren<EMOpenCloseMotion> ().Open (false);
				hideAllButtons ();

				// Only the video ball gets the small OK plus a watch-video button; any other
				// locked ball gets the big OK alone.
				if (CharOnVideo == siblingIndex) {
					btnOkSmall.SetActive (true);
					btnWatchVideo.SetActive (true);
				} else {
					btnOkBig.SetActive (true);
				}
			} else {
				// Random mode is turned off before saving, otherwise the repaint would skip the
				// selection marker for the chosen ball.
				unSelectRandomChar ();
				UserDefaultsHandler.saveCharSelected (siblingIndex);
				UserDefaultsHandler.setPlaneTapped (UserDefaultsHandler.CharTappedPrefix + siblingIndex);
				setAllBallStatus ();
			}
		}
	}

	/// <summary>
	/// Locked mission balls get only the big OK, with no video or purchase option.
	/// </summary>
	public void oneMissionBallClicked(GameObject obj) {
		int siblingIndex = obj.transform.GetSiblingIndex ();
		Debug.Log (" ball clicked index = " + siblingIndex);

		int index =  1000 + siblingIndex;
		if (UserDefaultsHandler.isPlaneLockStatusInBool (UserDefaultsHandler.CharPrefix + index)) {
			popUp.SetActive (true);
			popUp.GetComponent<BallPopUpController> ().showBall (index);
			popUp.GetComponentInChildren<EMOpenCloseMotion> ().Open (false);
			hideAllButtons ();
			btnOkBig.SetActive (true);
		} else {
			unSelectRandomChar ();
			UserDefaultsHandler.saveCharSelected (index);
			UserDefaultsHandler.setPlaneTapped (UserDefaultsHandler.CharTappedPrefix + index);
			setMissionBallStatus ();
		}
	}

	public void OkClicked() {
		// Only runs the close motion; popUp itself is not deactivated here.
		popUp.GetComponentInChildren<EMOpenCloseMotion> ().Close (false);
	}

	public int tubePrice(int index) {
		return UserDefaultsHandler.getTubePriceForIndex (index);
	}
		
	void toggleKey(string key) {
		// A missing key reads as 0, so the first toggle stores 1; any value other than 1 also
		// becomes 1.
		int tempUnLocked = PlayerPrefs.GetInt (key);
		if (tempUnLocked == 1) {
			PlayerPrefs.SetInt (key, 0);
		} else {
			PlayerPrefs.SetInt (key, 1);
		}
	}
		
	/// TUBE LOGIC
	public void oneTubeClicked(GameObject obj) {
		int siblingIndex = obj.transform.GetSiblingIndex ();

		if (siblingIndex == 0) { 
			// enable vortex first tube logic
			PlayerPrefs.SetInt (UserDefaultsHandler.isVortexRandomSelector, 1);
			setAllTubeStatus ();
		} else {
			PlayerPrefs.SetInt (UserDefaultsHandler.isVortexRandomSelector, 0);
			siblingIndex--;
			if(UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix+siblingIndex)) {
				popUp.SetActive (true);
				popUp.GetComponent<BallPopUpController> ().showTube (siblingIndex);
				popUp.GetComponentInChildren<EMOpenCloseMotion> ().Open (false);
				hideAllButtons ();
				btnOkSmall.SetActive (true);

				// The price is compared with the gem balance to choose between the active and the
				// inactive currency button, both labelled with the price.
				if (tubePrice(siblingIndex) <= UserDefaultsHandler.getGems ()) {
					btnCurrencyActive.SetActive (true);	
					GameObject txt = btnCurrencyActive.transform.GetChild (0).gameObject;
					txt.GetComponent<Text> ().text = "" + tubePrice (siblingIndex);
				} else {
					btnCurrencyInActive.SetActive (true);
					GameObject txt = btnCurrencyInActive.transform.GetChild (0).gameObject;
					txt.GetComponent<Text> ().text = "" + tubePrice (siblingIndex);
				}
				// Remembers the tube whose pop-up is open; unlockTube reads this field when the
				// currency button is pressed.
				selectedTube = siblingIndex;
			} else {
				UserDefaultsHandler.saveTubeSelected (siblingIndex);
				setAllTubeStatus();
			}
		}
	}

	void showBallPopUp(int index) {
		
	}

	void showTubePopUp(int index) {
		
	}

	void showWatchAVideoPopUp() {
		
	}


	/// <summary>
	/// Defaults to 1 until oneTubeClicked opens a pop-up for a locked tube.
	/// </summary>
	private int selectedTube = 1;

	/// <summary>
	/// The pop-up is closed before the ad shows; the reward arrives later through the
	/// CompleteRewardedAdToEarnCoins event.
	/// </summary>
	public void startVideo() {
		OkClicked ();
		AdDisplayer.Instance.ShowRewardedAdToEarnCoins ();
	}

	public void unlockTube() {
		// The balance is checked again when the purchase runs. With a price of 50 and 120 gems,
		// addGems(-50) leaves 70, the tube is stored with status 0, and 50 is recorded as spent.
		if (tubePrice (selectedTube) <= UserDefaultsHandler.getGems ()) {
			OkClicked ();
			UserDefaultsHandler.addGems (-tubePrice(selectedTube));
			UserDefaultsHandler.saveTubeLockStatus (UserDefaultsHandler.TubePrefix + selectedTube, 0);
			setAllTubeStatus ();

			UserDefaultsHandler.saveGemsSpend (tubePrice(selectedTube));
			setTotalGems();

			// Rechecked because the purchase may leave no other tube affordable or unlocked.
			setVortexNotification();
		}
	}

	/// <summary>
	/// Runs on the ad event and stores status 0 for the video ball, the same value a purchase
	/// writes for tubes, then repaints the ball grid.
	/// </summary>
	public void OnCompleteVideAd() {
		UserDefaultsHandler.savePlaneLockStatus(UserDefaultsHandler.CharPrefix+CharOnVideo, 0);
		setAllBallStatus ();
	}

	public void showGameScene() {
		ScenePlayer.sceneBasicGame ();
	}

	/// <summary>
	/// Subscribing here and removing the handler in OnDisable keeps this object from getting ad
	/// events while disabled and stops a second handler being added when it is enabled again.
	/// </summary>
	void OnEnable() {
		AdDisplayer.CompleteRewardedAdToEarnCoins += OnCompleteVideAd;
	}

	void OnDisable() {
		AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteVideAd;
	}
		
}
