/*
 * When the player enters this trigger, it hides the parent pickup, plays a pooled particle effect
 * at the player's position and rotation, adds currency through the game manager and fires a heavy
 * haptic pulse.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;

public class CurrencyCollector : MonoBehaviour {

	// Use this for initialization
	public CurrencyCollector(){
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

  

	void OnTriggerEnter(Collider collision1){
	

	
		
		if(collision1.gameObject.tag == "Player"){
            GameObject gameObjG = GameObject.FindGameObjectWithTag("GameManager") as GameObject;
            GameManagerBuildBox gameManagerScript = gameObjG.GetComponent<GameManagerBuildBox>();


            GameObject particlePoolManagerGameObj = GameObject.FindGameObjectWithTag("ParticlePoolManager") as GameObject;
            // Takes the pooled particle object at index 0 from the particle pool manager.
            GameObject particleGameObject = particlePoolManagerGameObj.GetComponent<ParticlePoolManager>().getObstacle(0);



            particleGameObject.transform.position = collision1.gameObject.transform.position;
            particleGameObject.transform.rotation = collision1.gameObject.transform.rotation;


            // Deactivates the whole parent pickup, which also disables this trigger.
            gameObject.transform.parent.gameObject.SetActive(false);
            particleGameObject.GetComponent<ParticleSystem>().Play();

          

            gameManagerScript.incrementCurrency();
            MMVibrationManager.Haptic(HapticTypes.HeavyImpact);

        }
	}
}
