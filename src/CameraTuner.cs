/*
 * Lets the user shift the left and right transforms along their local x by holding the left mouse
 * button in the leftmost sixth of the screen, shows both x values on screen, and offers a button
 * that toggles openUI.
 */
using UnityEngine;

public class CameraTuner : MonoBehaviour {
	public Transform left;
	public Transform right;

	public GameObject openUI;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton(0))
		{
			if (Input.mousePosition.x<Screen.width/6)
			{
				// Mouse y counts up from the bottom, so the upper half gives true: right moves
				// +0.05 units per second and left the same amount the other way; the lower half
				// reverses both.
				bool bLeft = (Input.mousePosition.y<Screen.height*0.5f)?false:true;
				if (right!=null)
					right.localPosition += new Vector3( (bLeft?1:-1)*Time.deltaTime*0.05f, 0, 0);
				if (left!=null)
					left.localPosition -= new Vector3( (bLeft?1:-1)*Time.deltaTime*0.05f, 0, 0);
			}
		}
	}

	void OnGUI() {
		if (GUILayout.Button ("Toggle"))
		{
			if (openUI!=null)
				openUI.SetActive( !openUI.activeSelf );
		}

		if (left!=null)
		{
			Vector3 eye = left.localPosition;
			GUILayout.Label(eye.x.ToString ());
		}
		if (right!=null)
		{
			Vector3 eye = right.localPosition;
			GUILayout.Label(eye.x.ToString ());
		}
	}
}
