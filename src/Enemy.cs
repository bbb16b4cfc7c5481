/*
 * Ends the game when the player touches this obstacle's trigger, unless the game manager has
 * enemies turned off or a power-up active; with a power-up on, the obstacle breaks instead. The
 * game manager is looked up by tag in Start and again in each Update until it is found. Triggers
 * are ignored until it is found or while the state is GAME_OVER.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

    /// <summary>
    /// Cached by setGameManager and checked for null before any trigger is handled.
    /// </summary>
    GameManagerBuildBox gameManagerScript;
    public Color obstacleColor = Color.red;

    

    void Start () {

        setGameManager();
		
	}

    void setGameManager()
    {
        if (gameManagerScript == null)
        {
            GameObject gameObjG = GameObject.FindGameObjectWithTag("GameManager") as GameObject;
            gameManagerScript = gameObjG.GetComponent<GameManagerBuildBox>();
        }
        

    }

    // Update is called once per frame
    void Update () {
        setGameManager();
    }

    
    void OnTriggerEnter(Collider collision1)
    {
        if (gameManagerScript == null)
        {
            return;
        }
        if (gameManagerScript.gameState == GameManagerBuildBox.GameState.GAME_OVER)
        {
            return;
        }

        if (collision1.gameObject.tag == "Player")
        {


            GameObject gameObjG = GameObject.FindGameObjectWithTag("GameManager") as GameObject;
            GameManagerBuildBox gameManagerScript = gameObjG.GetComponent<GameManagerBuildBox>();


            //someone touched us,
            //game over and everything ends
            if (!gameManagerScript.turnOffEnemy && !gameManagerScript.isPowerUpOn)
            {
                gameManagerScript.gameOver();



                gameManagerScript.playerDeath.transform.position = collision1.gameObject.transform.position;
                gameManagerScript.playerDeath.transform.rotation = collision1.gameObject.transform.rotation;




                collision1.gameObject.SetActive(false);



                // The true argument lets the lookup find the particle system even though the
                // player was just deactivated.
                Material materialNew = collision1.gameObject.GetComponentInChildren<ParticleSystem>(true).GetComponent<Renderer>().material;
                gameManagerScript.playerDeath.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = materialNew;

                // Deactivating first makes the next activation take effect even if the death
                // object was already active.
                gameManagerScript.playerDeath.SetActive(false);

                gameManagerScript.playerDeath.SetActive(true);

                ObstaclesController obstacleController = 
                    GameObject.FindGameObjectWithTag("ObstacleController").GetComponent<ObstaclesController>();

                // Reports the obstacle root, found as the parent ObstacleBuildBox, to the
                // obstacles controller.
                obstacleController.playerDeathWithObject(GetComponentInParent<ObstacleBuildBox>().gameObject);


            }
            else if (gameManagerScript.isPowerUpOn)
            {
                transform.gameObject.SetActive(false);
                gameManagerScript.showObstacleBrokenInPowerUp(transform.position, obstacleColor);
            }
        }

       
    }

    void OnCollisionEnter(Collision collision1)
    {
    }


}
