// Stand-in for the energy bar UI component: it holds its current and maximum values.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent;
	public int valueMax = 100;
}
