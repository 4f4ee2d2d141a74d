/*
 * Holds the object CircuitBoard rotates and the type its solution check reads.
 */
using UnityEngine;

[System.Serializable]
public class CircuitUnit : MonoBehaviour {
	public GameObject circuitObj;
	public CircuitType circuitType = CircuitType.CURVED;
	
}
