using UnityEngine;

/// <summary>
/// Marks the scorer object that the slots and rings look up by its "GameScorer" tag; it holds
/// nothing.
/// </summary>
public class GameScorer : MonoBehaviour
{
}
