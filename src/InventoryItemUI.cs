using UnityEngine;

/// <summary>
/// One inventory slot shown on this object's renderer. id picks the slot, 0 to 9.
/// </summary>
public class InventoryItemUI : MonoBehaviour {
	public int id;
	public string itemName;

	void Awake () {
		InventorySystem.RegisterUI(this);
	}

	/// <summary>
	/// A null texture hides the slot.
	/// </summary>
	public void SetTexture (Texture2D tex, string _itemName) {
		itemName = _itemName;

		Renderer rendr = renderer;
		if (rendr == null)
			return;

		rendr.enabled = (tex != null);
		if (rendr.material != null)
			rendr.material.mainTexture = tex;
	}
}
