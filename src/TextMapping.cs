/*
 * Sets the TextMesh text from TextTable by textKey on every enable; the context menu entry runs it
 * by hand.
 */
using UnityEngine;

public class TextMapping : MonoBehaviour {
	public string textKey;

	[ContextMenu("OnEnable")]
	void OnEnable() {
		TextMesh txtMesh = GetComponent<TextMesh>();
		if (txtMesh!=null)
		{
			txtMesh.text = TextTable.GetText( textKey );
		}
	}
}
