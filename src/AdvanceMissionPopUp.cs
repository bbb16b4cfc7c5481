/*
 * Shows the story-mission preview pop-up and starts the chosen mission. The grid manager activates
 * the pop-up and calls show with a 1-based mission number. show stores that number in
 * missionNumber, builds the challenge label from the localized tables and opens the Container
 * motion. The play button later reads the stored number, so show must run before play.
 * getStoryMissionsChallengeText picks one of nine per-language tables from the current language
 * code; each table holds twenty entries indexed by mission number minus one.
 */
using UnityEngine;

using System;



using UnityEngine.UI;

using TinyLocalization;



public class AdvanceMissionPopUp : MonoBehaviour {



	/// <summary>
	/// Set by show and read by play; it keeps its last value between showings.
	/// </summary>
	public int missionNumber;

	public GameObject Container;

	public Text textMission;



	// Use this for initialization

	void Start() {

	}



	// Update is called once per frame

	void Update() {

	}



	/// <summary>
	/// Converts the 1-based mission number to a table index, and for missions 9, 14, 18 and 20
	/// appends a second challenge joined with " + ". In English, show(9) gives index 8 "MAD
	/// OBSTACLE" plus index 4 "REVERSE", and show(18) gives index 17 "BIG BROTHER" plus index 3
	/// "SLOW". Numbers above 20 show "Complete Mission" alone.
	/// </summary>
	public void show(int missionNum) {

		missionNumber = missionNum;



		textMission.text = getStoryMissionsChallengeText(missionNum - 1);



		string challengeText = string.Empty;



		if (missionNum == 9 || missionNum == 14) {

			challengeText = getStoryMissionsChallengeText(4);

			textMission.text = textMission.text + " + " + challengeText;

		}



		if (missionNum == 18 || missionNum == 20) {

			challengeText = getStoryMissionsChallengeText(3);

			textMission.text = textMission.text + " + " + challengeText;

		}



		// The label is fully built before the container animation opens; the pop-up GameObject
		// itself is activated by the caller.
		Container.GetComponent<EMOpenCloseMotion>().Open(false);

	}



	/// <summary>
	/// Writes the same sequence of game-state settings as the grid manager's startMission, using
	/// the number stored by show, and then loads the basic game scene. setCurrentMission comes
	/// after setMissionNum.
	/// </summary>
	public void play() {

		PellalioGameState.Instance.setMissionPath();

		PellalioGameState.Instance.setGameMode(GameManagerBuildBox.GameMode.MISSION);

		PellalioGameState.Instance.setMissionNum(missionNumber);

		PellalioGameState.Instance.setCanOneMoreLife(true);



		PellalioGameState.Instance.setCurrentMission();



		ScenePlayer.sceneBasicGame();

	}



	/// <summary>
	/// Language codes are compared as exact strings. Only these eight codes get their own table,
	/// and every other code, regional forms included, reads the English one. The index is passed
	/// through unchanged.
	/// </summary>
	public static string getStoryMissionsChallengeText(int index) {

		string lang = LocalizationManager.Instance.CurrentLanguage.code;

		switch (lang) {

		case "zh":

			return getStoryMissionsChallengeTextChinese(index);

		case "de":

			return getStoryMissionsChallengeTextGerman(index);

		case "it":

			return getStoryMissionsChallengeTextItalian(index);

		case "ja":

			return getStoryMissionsChallengeTextJapan(index);

		case "pt":

			return getStoryMissionsChallengeTextPurtogues(index);

		case "es":

			return getStoryMissionsChallengeTextSpanish(index);

		case "ru":

			return getStoryMissionsChallengeTextRussian(index);

		case "fr":

			return getStoryMissionsChallengeTextFrance(index);

		default:

			return getStoryMissionsChallengeTextEnglish(index);

		}

	}



	/// <summary>
	/// Positions line up across all tables: the same index names the same challenge in each
	/// language, and some adjacent missions share an entry.
	/// </summary>
	public static string getStoryMissionsChallengeTextEnglish(int index) {

		string[] strArray = new string[] {

			"Pass All Obstacles", "Pass All Obstacles", "Fast", "Slow", "Reverse", "Slippery", "Sluggish", "Mad Obstacle", "Mad Obstacle", "Narrow Escape", 

			"On The Roof!", "Collect All The Gems", "Collect All The Gems", "Collect All The Gems", "Dont Touch Gems", "Dont Touch Gems", "Big Brother", "Big Brother", "Invisible", "Invisible"

		};



		// Only the upper bound is checked, so a negative index, as from show(0), throws
		// IndexOutOfRangeException.
		if (index < strArray.Length) {

			// Only the English table is uppercased, independent of the device culture.
			return strArray[index].ToUpperInvariant();

		} else {

			// The fallback is returned as written, without the uppercasing applied to table
			// entries.
			return "Complete Mission";

		}

	}



	/// <summary>
	/// Entries are returned exactly as stored, with no case change, like the other non-English
	/// tables.
	/// </summary>
	public static string getStoryMissionsChallengeTextChinese(int index) {

		string[] strArray = new string[] {

			"通过所有障碍物 ", "通过所有障碍物 ", "快速", "慢速", "倒退", "光滑", "缓慢", "疯狂障碍物", "疯狂障碍物", "九死一生", 

			"在屋顶上！", "收集全部宝石", "收集全部宝石", "收集全部宝石", "不要碰宝石", "不要碰宝石", "大兄弟", "大兄弟", "隐形", "隐形"

		};



		if (index < strArray.Length) {

			return strArray[index];

		} else {

			// Every language returns this same English fallback once the index passes the table's
			// end.
			return "Complete Mission";

		}



	}



	/// <summary>
	/// Same twenty-entry layout and bounds check as the other tables.
	/// </summary>
	public static string getStoryMissionsChallengeTextGerman(int index) {

		string[] strArray = new string[] {

			"Bewältige alle Hindernisse", "Bewältige alle Hindernisse", "Schnell", "Langsam", "Rückwärts", "Rutschig", "Langsam", "Verrücktes Hindernis", "Verrücktes Hindernis", "Knapp entkommen", 

			"Auf dem Dach!", "Sammle alle Edelsteine", "Sammle alle Edelsteine", "Sammle alle Edelsteine", "Edelsteine nicht berühren", "Edelsteine nicht berühren", "Big Brother", "Big Brother", "Unsichtbar", "Unsichtbar"

		};



		if (index < strArray.Length) {

			return strArray[index];

		} else {

			return "Complete Mission";

		}



	}



	public static string getStoryMissionsChallengeTextItalian(int index) {

		string[] strArray = new string[] {

			"Supera tutti gli ostacoli ", "Supera tutti gli ostacoli ", "Veloce", "Lento", "Al contrario", "Scivoloso", "Fiacco", "Ostacolo pazzo", "Ostacolo pazzo", "Via di fuga stretta", 

			"Sul tetto!", "Raccogli tutte le gemme", "Raccogli tutte le gemme", "Raccogli tutte le gemme", "Non toccare le gemme", "Non toccare le gemme", "Grande Fratello", "Grande Fratello", "Invisibile", "Invisibile"

		};



		if (index < strArray.Length) {

			return strArray[index];

		} else {

			return "Complete Mission";

		}



	}



	public static string getStoryMissionsChallengeTextJapan(int index) {

		string[] strArray = new string[] {

			"障害物をすべてパスする", "障害物をすべてパスする", "速く", "遅く", "反対", "滑る", "ゆっくり", "もの凄い障害物", "もの凄い障害物", "間一髪", 

			"屋根の上", "すべてのジェムを集める", "すべてのジェムを集める", "すべてのジェムを集める", "ジェムに触らない", "ジェムに触らない", "ビッグブラザー", "ビッグブラザー", "透明", "透明"

		};



		if (index < strArray.Length) {

			return strArray[index];

		} else {

			return "Complete Mission";

		}

	}



	public static string getStoryMissionsChallengeTextPurtogues(int index) {

		string[] strArray = new string[] {

			"Ultrapassa Todos os Obstáculos ", "Ultrapassa Todos os Obstáculos ", "Rápido", "Lento", "Inverso", "Escorregadio", "Vagaroso", "Obstáculo Louco", "Obstáculo Louco", "Escapar por Pouco", 

			"No Telhado !", "Recolhe Todas as pedras", "Recolhe Todas as pedras", "Recolhe Todas as pedras", "Não Toques nas Pedras", "Não Toques nas Pedras", "Grande Irmão", "Grande Irmão", "Invisível", "Invisível"

		};



		if (index < strArray.Length) {

			return strArray[index];

		} else {

			return "Complete Mission";

		}

	}



	public static string getStoryMissionsChallengeTextSpanish(int index) {

		string[] strArray = new string[] {

			"Pasar todos los obstáculos ", "Pasar todos los obstáculos ", "Rápido", "Lento", "Marcha atrás", "Resbaladizo", "Ralentizado", "Obstáculo loco", "Obstáculo loco", "Fuga estrecha", 

			"¡En el tejado!", "Consigue todas las gemas", "Consigue todas las gemas", "Consigue todas las gemas", "No tocar las gemas", "No tocar las gemas", "Gran Hermano", "Gran Hermano", "Invisible", "Invisible"

		};



		if (index < strArray.Length) {

			return strArray[index];

		} else {

			return "Complete Mission";

		}

	}



	public static string getStoryMissionsChallengeTextRussian(int index) {

		string[] strArray = new string[] {

			"Обойти все препятствия ", "Обойти все препятствия ", "Быстро", "Медленно", "Наоборот", "Каток", "Лениво", "Безумное препятствие", "Безумное препятствие", "На волоске", 

			"На крышу!", "Собрать все самоцветы", "Собрать все самоцветы", "Собрать все самоцветы", "Не трогать самоцветы", "Не трогать самоцветы", "Большой брат", "Большой брат", "Невидимка", "Невидимка"

		};



		if (index < strArray.Length) {

			return strArray[index];

		} else {

			return "Complete Mission";

		}

	}



	public static string getStoryMissionsChallengeTextFrance(int index) {

		string[] strArray = new string[] {

			"Passez tous les obstacles ", "Passez tous les obstacles ", "Rapide", "Lent", "Inversé", "Glissant", "Mou", "Obstacle de fou", "Obstacle de fou", "Échappée belle", 

			"Sur le toit !", "Collectez toutes les gemmes", "Collectez toutes les gemmes", "Collectez toutes les gemmes", "Ne touchez pas aux gemmes", "Ne touchez pas aux gemmes", "Grand frère", "Grand frère", "Invisible", "Invisible"

		};



		if (index < strArray.Length) {

			return strArray[index];

		} else {

			return "Complete Mission";

		}



	}



}
