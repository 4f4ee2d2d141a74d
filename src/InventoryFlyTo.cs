using UnityEngine;

/// <summary>
/// Flies a picked item to targetObj at a steady speed, then hides it and removes itself.
/// </summary>
public class InventoryFlyTo : MonoBehaviour {
	public GameObject targetObj;
	public float speed = 2.0f;

	void Update () {
		if (targetObj == null)
			return;

		Vector3 target = targetObj.transform.position;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if ((transform.position - target).magnitude < 0.01f) {
			gameObject.SetActive(false);
			Destroy(this);
		}
	}
}
