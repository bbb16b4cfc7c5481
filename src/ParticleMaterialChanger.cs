/*
 * Holds a public GameManager reference; its Start and Update do nothing.
 */
using UnityEngine;

public class ParticleMaterialChanger : MonoBehaviour
{
	public GameObject GameManager;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
