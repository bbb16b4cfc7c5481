/*
 * Tracks one round's score and currency, switches between GameOver and GamePlay, and forwards each
 * change to UIManager. Start loads a currency multiplier and a remaining-round count. GameOver
 * spends one of those rounds, or resets the saved multiplier to 1 once none are left. The
 * remaining public methods force a game over with preset or random values.
 */
using UnityEngine;

public class PELLALIOGameManager : MonoBehaviour {

	public enum GameState{
		GameOver,
		GamePlay
	} ;
	public GameObject 	Player;
	public UIManager	uiManager;
	public int			Score;
	public int 			currency;
	public 	GameState 	gameState;
	private int currencyMultiplierRound;
	private int currencyMultiplier = 1;

	void Start()
	{
		// Read only here, so saves made by GameOver take effect the next time this component
		// starts, not in the current one.
		currencyMultiplier = UserDefaultsHandler.getCurrencyMulti ();
		currencyMultiplierRound = UserDefaultsHandler.getCurrencyMultiRound ();
		gameState 	= GameState.GameOver;
		showMenu();
	}

	void Update()
	{
	}

	public void showMenu()
	{	
		uiManager.showGameStartUI();
	}
	
	public void showHelp()
	{
	}
	public void tapToStart()
	{
		startGame();
	}
	
	//Start the game
	public void startGame()
	{
		gameState 		= GameState.GamePlay;
		uiManager.showGamePlayUI();
	}

	public void incrementScore()
	{
		this.Score++;
		uiManager.updateScore (this.Score);
	}

	public void incrementCurrency()
	{
		// Each pickup adds the multiplier to the round's currency.
		currency += currencyMultiplier;
		uiManager.updateCurrency (currency);
	}
	
	//Called when game is over
	public void GameOver()
	{
		// The guard lets the game-over work run once per round; repeated calls do nothing until
		// startGame switches the state back to GamePlay.
		if (gameState != GameState.GameOver) {
			if (currencyMultiplierRound > 0) {
				// If 2 rounds remain, 1 is saved. When the count reaches 0, the next game over
				// saves a multiplier of 1 instead.
				UserDefaultsHandler.saveCurrencyMultiplierRound (currencyMultiplierRound - 1);
			} else {
				UserDefaultsHandler.saveCurrencyMultiplier (1);
			}
			uiManager.gameOver (this.Score, currency);
			gameState = GameState.GameOver;
		}
	}

	public void testGameOver(){
		this.Score = Random.Range (1, 10);
		currency = Random.Range (1, 20);
		GameOver();
	}

	public void HighScoreGameOver(){
		this.Score = UserDefaultsHandler.getHighScore () + 1;
		currency = Random.Range (1, 20);
		GameOver();
	}

	public void MeterCompleteGameOver(){
		this.Score = 100;
		currency = Random.Range (1, 20);
		GameOver();
	}

	public void DiamondsGameOver(){
		this.Score = Random.Range (1, 10);
		currency = 10000;
		GameOver();
	}

	/// <summary>
	/// Deletes every key stored in PlayerPrefs.
	/// </summary>
	public void deleteGameOver(){
		PlayerPrefs.DeleteAll ();
	}
	
}
