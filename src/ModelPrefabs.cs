using DG.Tweening;
using UnityEngine;

/// <summary>
/// Loads the selected ball model under this object, textures it, and manages the trail objects that
/// startTrail switches on.
/// </summary>
public class ModelPrefabs : MonoBehaviour
{
	public GameObject GameManager;

	private TrailRenderer trailRender;

	private Texture charMaterialImage;

	private GameObject playerMeshObj;

	public Texture powerUpTexture;

	private float rotationSpeed;

	private System.Collections.Generic.List<GameObject> allTrails = new System.Collections.Generic.List<GameObject>();

	private System.Collections.Generic.List<Texture> allTextures = new System.Collections.Generic.List<Texture>();

	private System.Collections.Generic.List<Color> allColors = new System.Collections.Generic.List<Color>();

	private void Awake()
	{
		rotationSpeed = GetComponent<AnimationScript>().rotationSpeed;
	}

	private void Start()
	{
		pickAllTrails();
		int selectedPlayer = UserDefaultsHandler.getSelectedPlayer();
		GameObject modelPrefab = Resources.Load(UserDefaultsHandler.getBallModelPath(selectedPlayer), typeof(GameObject)) as GameObject;
		addModel(modelPrefab);
	}

	/// <summary>
	/// Children 0 and 1 are skipped, so trails start at child index 2; the parent's child 1 is
	/// appended last and is the one whose emission startTrail scales.
	/// </summary>
	private void pickAllTrails()
	{
		for (int i = 2; i < base.transform.childCount; i++)
		{
			allTrails.Add(base.transform.GetChild(i).gameObject);
		}
		GameObject item = base.transform.parent.transform.GetChild(1).gameObject;
		allTrails.Add(item);
	}

	public void addModel(GameObject modelPrefab)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(modelPrefab);
		gameObject.transform.position = base.transform.position;
		gameObject.transform.parent = base.gameObject.transform;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		// The model prefab must have at least one child; its first child is treated as the visible
		// mesh.
		GameObject gameObject2 = gameObject.transform.GetChild(0).gameObject;
		gameObject2.tag = "PlayerMesh";
		// Player 0 takes its texture from the day or night setting; other players keep the texture
		// already on their material.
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
			// This writes to the shared material, so every renderer using that material shows the
			// new texture.
			gameObject2.GetComponent<MeshRenderer>().sharedMaterial.mainTexture = charMaterialImage;
		}
		else if (gameObject2.GetComponent<MeshRenderer>().sharedMaterials[0].mainTexture != null)
		{
			charMaterialImage = gameObject2.GetComponent<MeshRenderer>().sharedMaterials[0].mainTexture;
		}
		Debug.Log("playerMeshObj == *****************" + gameObject2);
		// Reading .material gives this mesh its own material instance, which the particles then
		// copy.
		GetComponentInChildren<ParticleSystem>().GetComponent<Renderer>().material = gameObject2.GetComponent<MeshRenderer>().material;
		scaleUpPlayer(gameObject);
		_ = gameObject2.GetComponent<MeshRenderer>().sharedMaterials.Length;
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
		GameManagerBuildBox component = GameManager.GetComponent<GameManagerBuildBox>();
		if (component.gameMode == GameManagerBuildBox.GameMode.MISSION)
		{
			float playerScale = component.currentMission.playerScale;
			if (playerScale > base.transform.localScale.x)
			{
				base.transform.localScale = new Vector3(playerScale, playerScale, playerScale);
				base.transform.localPosition = new Vector3(-2.2f, base.transform.localPosition.y, base.transform.localPosition.z);
			}
			if (!component.currentMission.isVisible)
			{
				charMesh.SetActive(value: false);
			}
		}
	}

	public void powerUpModeOn()
	{
	}

	public void powerUpModeOff()
	{
	}

	/// <summary>
	/// index is 1-based. Once it reaches the last trail, its emission grows by 5 per step, capped
	/// at 30. Example: 5 trails and index 6 gives (5 - 3) * 5 = 10.
	/// </summary>
	public void startTrail(int index)
	{
		index--;
		if (index < allTrails.Count)
		{
			GameObject gameObject = allTrails[index];
			gameObject.SetActive(value: true);
		}
		if (index >= allTrails.Count - 1)
		{
			GameObject gameObject2 = allTrails[allTrails.Count - 1];
			int num = (index - (allTrails.Count - 2)) * 5;
			if (num > 30)
			{
				num = 30;
			}
			Debug.Log("rateOverTime" + num);
			ParticleSystem.EmissionModule emission = gameObject2.GetComponent<ParticleSystem>().emission;
			emission.rateOverTime = num;
		}
	}
}
