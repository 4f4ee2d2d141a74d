using UnityEngine;

/// <summary>
/// Lowers this object by crouchHeight while isCrouch is set, and raises it back when cleared.
/// </summary>
public class AutoCrouch : MonoBehaviour {
	public static bool isCrouch = false;
	public float crouchHeight = 0.5f;

	private bool crouched = false;

	void Update () {
		if (crouched == isCrouch)
			return;

		crouched = isCrouch;
		transform.localPosition += Vector3.up * (crouched ? -crouchHeight : crouchHeight);
	}
}
