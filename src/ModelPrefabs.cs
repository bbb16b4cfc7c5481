/*
 * Loads the chosen player's ball model into this object and turns on trail effects as the game
 * asks. Awake reads the rotation speed from the AnimationScript on this object. Start collects the
 * trail objects, loads the selected player's model from Resources and hands it to addModel.
 * addModel parents the model here, sets its texture and copies its material to the child particle
 * system, then applies mission scaling. startTrail is called later to enable trails one by one and
 * to raise the last trail's particle emission.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ModelPrefabs : MonoBehaviour
{
	public GameObject GameManager;

	private TrailRenderer trailRender;

	private Texture charMaterialImage;

	private GameObject playerMeshObj;

	public Texture powerUpTexture;

	private float rotationSpeed;

	/// <summary>
	/// Trail objects in activation order: children of this object from index 2 onward, then the
	/// parent's second child, which is always last and is the one whose emission startTrail tunes.
	/// </summary>
	private List<GameObject> allTrails = new List<GameObject>();

	private List<Texture> allTextures = new List<Texture>();

	private List<Color> allColors = new List<Color>();

	private void Awake()
	{
		// Read once from the AnimationScript that must be on this same object.
		rotationSpeed = GetComponent<AnimationScript>().rotationSpeed;
	}

	private void Start()
	{
		pickAllTrails();
		int selectedPlayer = UserDefaultsHandler.getSelectedPlayer();
		GameObject modelPrefab = Resources.Load(UserDefaultsHandler.getBallModelPath(selectedPlayer), typeof(GameObject)) as GameObject;
		addModel(modelPrefab);
	}

	private void pickAllTrails()
	{
		for (int i = 2; i < transform.childCount; i++)
		{
			allTrails.Add(transform.GetChild(i).gameObject);
		}
		allTrails.Add(transform.parent.GetChild(1).gameObject);
	}

	public void addModel(GameObject modelPrefab)
	{
		GameObject model = Instantiate(modelPrefab);
		model.transform.position = transform.position;
		model.transform.parent = transform;
		// Local scale and rotation are reset after parenting so the model follows the holder's
		// scale, which scaleUpPlayer may then change.
		model.transform.localScale = Vector3.one;
		model.transform.localRotation = Quaternion.identity;
		GameObject playerMesh = model.transform.GetChild(0).gameObject;
		playerMesh.tag = "PlayerMesh";
		// Player 0 takes its texture from the game manager by day or by night and writes it to the
		// shared material, so every renderer using that material asset changes too; other players
		// keep the texture their prefab already has.
		if (UserDefaultsHandler.getSelectedPlayer() == 0)
		{
			if (UserDefaultsHandler.isDay())
			{
				charMaterialImage = GameManager.GetComponent<GameManagerBuildBox>().playerDayTexture;
			}
			else
			{
				charMaterialImage = GameManager.GetComponent<GameManagerBuildBox>().playerNightTexture;
			}
			playerMesh.GetComponent<MeshRenderer>().sharedMaterial.mainTexture = charMaterialImage;
		}
		else if (playerMesh.GetComponent<MeshRenderer>().sharedMaterials[0].mainTexture != null)
		{
			charMaterialImage = playerMesh.GetComponent<MeshRenderer>().sharedMaterials[0].mainTexture;
		}
		Debug.Log("playerMeshObj == *****************" + playerMesh);
		// Reading material on the mesh renderer gives a per-renderer copy; the first particle
		// system found on this object or its children gets that copy so its particles match the
		// ball.
		GetComponentInChildren<ParticleSystem>().GetComponent<Renderer>().material = playerMesh.GetComponent<MeshRenderer>().material;
		scaleUpPlayer(model);
	}

	private void pickAllColorsAndTextures()
	{
	}

	private void setPowerUpOnTexture()
	{
	}

	private void resetTexturesAndColor()
	{
	}

	private void Update()
	{
	}

	private void scaleUpPlayer(GameObject charMesh)
	{
		GameManagerBuildBox gameManager = GameManager.GetComponent<GameManagerBuildBox>();
		if (gameManager.gameMode == GameManagerBuildBox.GameMode.MISSION)
		{
			float playerScale = gameManager.currentMission.playerScale;
			// The holder only grows, uniformly: at scale 1 with a mission playerScale of 1.5 it
			// becomes 1.5 on all axes and moves to local x -2.2; a smaller mission scale leaves it
			// unchanged.
			if (playerScale > transform.localScale.x)
			{
				transform.localScale = new Vector3(playerScale, playerScale, playerScale);
				transform.localPosition = new Vector3(-2.2f, transform.localPosition.y, transform.localPosition.z);
			}
			if (!gameManager.currentMission.isVisible)
			{
				charMesh.SetActive(false);
			}
		}
	}

	public void powerUpModeOn()
	{
	}

	public void powerUpModeOff()
	{
	}

	public void startTrail(int index)
	{
		// The index is 1-based. With 4 trails, startTrail(4) gives index 3, which enables the last
		// trail and sets emission to (3 - 2) * 5 = 5 per second; startTrail(6) gives index 5,
		// enables nothing and sets (5 - 2) * 5 = 15.
		index--;
		if (index < allTrails.Count)
		{
			allTrails[index].SetActive(true);
		}
		if (index >= allTrails.Count - 1)
		{
			GameObject lastTrail = allTrails[allTrails.Count - 1];
			int rate = (index - (allTrails.Count - 2)) * 5;
			// Emission tops out at 30, which is reached from index Count + 4 upward.
			if (rate > 30)
			{
				rate = 30;
			}
			Debug.Log("rateOverTime" + rate);
			ParticleSystem.EmissionModule emission = lastTrail.GetComponent<ParticleSystem>().emission;
			emission.rateOverTime = rate;
		}
	}
}
