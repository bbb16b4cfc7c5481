using UnityEngine;

/// <summary>
/// Turns its object around Z while isAnimated, and grows it toward targetScale while isScaling.
/// </summary>
public class AnimationScript : MonoBehaviour
{
	public bool isAnimated;

	/// <summary>
	/// Degrees a second; a negative value turns the other way.
	/// </summary>
	public float rotationSpeed = 90f;

	public bool isScaling;

	public Vector3 targetScale = new Vector3(2f, 2f, 2f);

	public float scalingSpeed = 1f;

	private void Update()
	{
		if (isAnimated)
		{
			transform.Rotate(0f, 0f, rotationSpeed * Time.deltaTime);
		}
		if (isScaling)
		{
			transform.localScale = Vector3.MoveTowards(transform.localScale, targetScale, scalingSpeed * Time.deltaTime);
			if ((transform.localScale - targetScale).magnitude == 0f)
			{
				isScaling = false;
			}
		}
	}
}
