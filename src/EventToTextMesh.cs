/*
 * Writes the event's string into this object's TextMesh, either as given or looked up in
 * TextTable, and restores the original character size. When shrinking applies, OnEvent enables the
 * component so that LateUpdate runs once, scales the text down to fit limitSize.x and then
 * disables itself.
 */
using UnityEngine;

public class EventToTextMesh : SS.EventListener {
	TextMesh textMesh;
	public bool textMapping;
	public Vector2 limitSize;
	float origCharSize;

	bool shrinkOnlyVR = true;
	
	void Start() {
		textMesh = GetComponent<TextMesh>();
		// Checking origCharSize for zero keeps the first captured size, so a size that was already
		// shrunk is never taken as the original.
		if (textMesh && origCharSize==0)
		{
			origCharSize = textMesh.characterSize;
		}
	}

	void OnEnable() {
		textMesh = GetComponent<TextMesh>();
		if (textMesh && origCharSize==0)
		{
			origCharSize = textMesh.characterSize;
		}
	}

	void LateUpdate() {
		if (shrinkOnlyVR==false || (shrinkOnlyVR && UseVR.useVR))
		{
			if (renderer!=null)
			{
				float currSize = limitSize.x;
				float actualSize = renderer.bounds.extents.x*transform.lossyScale.x;
				if (0<currSize && currSize < actualSize)
				{
					// Example: a limit of 2 against a measured 4 gives f = 0.5, which halves the
					// size. A limitSize.x of 0 or less skips shrinking and restores origCharSize.
					float f = currSize/actualSize;
					textMesh.characterSize = textMesh.characterSize*f;
				}
				else
				{
					textMesh.characterSize = origCharSize;
				}
			}
		}
		enabled = false;
	}

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra) {
		if (textMesh!=null && paramString!=null)
		{
			if (textMapping)
			{
				textMesh.text = TextTable.GetText( paramString );
			}
			else
			{
				textMesh.text = paramString;
			}

			if (origCharSize==0)
			{
				origCharSize = textMesh.characterSize;
			}
			textMesh.characterSize = origCharSize;
			
			if (shrinkOnlyVR==false || (shrinkOnlyVR && UseVR.useVR))
			{
				enabled = true;
			}
		}
	}
}
