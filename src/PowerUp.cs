/*
 * Handles a power-up pickup trigger: when the player enters, it hides its parent object and has
 * the game manager play the power-up start animation, while a GarbageCollector-tagged collider
 * only hides it.
 */
using UnityEngine;



using UnityEngine.UI;



public class PowerUp : MonoBehaviour {



	public GameManagerBuildBox gameManager;



	// Use this for initialization

	void Start() {



	}



	// Update is called once per frame

	void Update() {

	}



	void OnTriggerEnter(Collider collision1) {

		Debug.Log("PowerUp OnTriggerEnter ");



		if (collision1.gameObject.tag == "Player") {

			Debug.Log("power up taken by player");



			transform.parent.transform.gameObject.SetActive(false);



			gameManager.showPowerUpStartAnim();

			return;



		} else if (collision1.gameObject.tag == "GarbageCollector") {

			transform.parent.transform.gameObject.SetActive(false);

		}

	}

}
