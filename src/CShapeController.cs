/*
 * Runs one C-shaped obstacle that reacts to the player's trigger colliders. When the "PlayerFront"
 * trigger enters, it takes an angle and colour from GameManagerBuildBox, sets or tweens the
 * rotation by obstacle kind, enables Enemy and shrinks the shape from cShapeScaleOut to
 * cShapeScale. When "PlayerCenter" exits, it hides the coin, may award a point, disables Enemy and
 * grows the shape back out. Both handlers do nothing once the game state is GAME_OVER, and both
 * rely on the manager reference looked up by tag.
 */
using UnityEngine;
using DG.Tweening;

public class CShapeController : MonoBehaviour
{
	public GameObject cShape, cShapeMesh, coin;
	public float coinScale = 0.008f;

	private GameManagerBuildBox gameManagerScript;
	private GameScorer gameScorerScript;
	/// <summary>
	/// cShapeScale is the active size and cShapeScaleOut the resting size; OnTriggerExit awards a
	/// point only while the x scale is below cShapeScaleOut.
	/// </summary>
	public float cShapeScale = 35f, cShapeScaleOut = 55f;
	private ObstaclePoolManager poolManagerScript;
	public GameManagerBuildBox.Obstacles obstacleIndex = GameManagerBuildBox.Obstacles.CShape;
	void Awake()
	{
        // Looked up in Awake so trigger callbacks that run before Start already have the manager;
        // the call in Start is then skipped by the null check.
        setGameManager();
    }
	// Use this for initialization
	void Start()
	{
		coin.SetActive(false);
		cShape.GetComponent<Enemy>().enabled = false;
		cShape.transform.localScale = new Vector3(cShapeScaleOut, cShapeScaleOut, cShapeScaleOut);
		setGameManager();
	}
    void setGameManager()
    {
        // The scorer is looked up only inside this branch, so both references are filled in the
        // same call.
        if (gameManagerScript == null)
        {
            GameObject gameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
            gameManagerScript = gameManagerObject.GetComponent<GameManagerBuildBox>();


            GameObject gameScorerObject = GameObject.FindGameObjectWithTag("GameScorer");
            gameScorerScript = gameScorerObject.GetComponent<GameScorer>();
        }
    }
	public void setShapeOut()
	{
		cShapeMesh.SetActive(false);
		cShape.transform.localScale = new Vector3(cShapeScaleOut, cShapeScaleOut, cShapeScaleOut);
	}
	// Update is called once per frame
	void Update()
	{
	}

	private void startMove()
	{
		GetComponent<AnimationScript>().isAnimated = true;
	}

	private void stopMove()
	{
		GetComponent<AnimationScript>().isAnimated = false;
	}

	void OnTriggerEnter(Collider collision1)
	{
		if (gameManagerScript.gameState == GameManagerBuildBox.GameState.GAME_OVER)
		{
			return;
		}
		GameObject collisionObject = collision1.gameObject;
		if (collisionObject.tag == "PlayerFront")
		{
			cShape.SetActive(true);
			gameManagerScript.showPowerUp(gameObject.transform.position);
			cShapeMesh.SetActive(true);
			 // Read before getObstacleAngle is called; the single-rotation case starts from this
			 // angle.
			 float previousObstacleAngle = gameManagerScript.previousObstacleAngle;
            float newAngle = gameManagerScript.getObstacleAngle(obstacleIndex);
			Color newColor=gameManagerScript.getObstacleColor();
			cShape.GetComponent<Enemy>().obstacleColor = newColor;
			// Stops running tweens on this transform without completing them, so a yoyo left from
			// an earlier pass cannot fight the new rotation.
			transform.DOKill(false);
              if (obstacleIndex == GameManagerBuildBox.Obstacles.CShape_SingleRotation)
            {
                transform.localRotation = Quaternion.Euler(0, 0, previousObstacleAngle);
                Vector3 angle = new Vector3(0.0f, 0.0f, newAngle);
                // Example: previous 90 and new 180 snaps to 90, then turns to 180 over 0.5 s after
                // a 0.1 s delay.
                transform.DORotate(angle, 0.5f).SetDelay(0.1f);
            }
            else if (obstacleIndex == GameManagerBuildBox.Obstacles.CShape_YoyoRotation)
            {
                transform.localRotation = Quaternion.Euler(0, 0, newAngle);
                Vector3 angle = new Vector3(0.0f, 0.0f, newAngle*-1);
                // Swings from newAngle to its negative and back: with 30, that is 30 to -30 to 30
                // to -30 over three 2 s loops.
                transform.DORotate(angle, 2.0f).SetDelay(0.1f).SetEase(Ease.InOutSine).SetLoops(3, LoopType.Yoyo);
            }
            else
            {
				
                transform.localRotation = Quaternion.Euler(0, 0, newAngle);
            }
            cShapeMesh.GetComponent<MeshRenderer>().material.color=newColor;
			cShape.GetComponent<Enemy>().enabled = true;
			// Shrinks from the resting size toward the active size over 2 seconds.
			iTween.ScaleTo(cShape, iTween.Hash("x", cShapeScale, "y", cShapeScale, "z", cShapeScale, "time", 2f));
		}
		else if (collisionObject.tag == "PlayerFrontNear")
		{
		}
	}
	void OnTriggerExit(Collider collision1)
	{

		if (gameManagerScript.gameState == GameManagerBuildBox.GameState.GAME_OVER)
		{
			return;
		}
		GameObject collisionObject = collision1.gameObject;
		if (collisionObject.tag == "PlayerCenter")
		{
			coin.SetActive(false);
			coin.transform.parent.gameObject.SetActive(false);
			{
				// With scales 35 and 55, a shape that was triggered has started shrinking below
				// 55, so it scores; an untriggered shape still sits at 55 and does not.
				if (cShape.transform.localScale.x < cShapeScaleOut)
				{
					SoundManager.Instance.PlaySound(SoundManager.Instance.soundTick, true, 1f);
					gameManagerScript.incrementFastScore();
				}
			}
		
			cShape.GetComponent<Enemy>().enabled = false;
			// Returns to the resting size over 1 second, ready for the next front trigger.
			iTween.ScaleTo(cShape, iTween.Hash("x", cShapeScaleOut, "y", cShapeScaleOut, "z", cShapeScaleOut, "time", 1f));
		}
	}
}
