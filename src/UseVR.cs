/*
 * Switches between a single center camera and a left/right camera pair, along with any
 * InteractiveCamera on each, and activates the withVR or withoutVR objects to match the static
 * useVR flag. The component listens for the "UseVR" event from Awake until OnDestroy; the event
 * sets the flag and reapplies the layout at once, and OnEnable reapplies it each time the
 * component is enabled.
 */
using UnityEngine;

public class UseVR : MonoBehaviour {
	public Camera camCenter;
	public Camera camLeft;
	public Camera camRight;

	public GameObject[] withoutVR;
	public GameObject[] withVR;

	/// <summary>
	/// Static, so every UseVR shares it, and EventToTextMesh reads it to decide whether to shrink
	/// text.
	/// </summary>
	public static bool useVR = false;

	void Awake() {
		SS.EventManager.AddEventListener( "UseVR", new SS.EventDelegate( OnEvent ) );
	}

	void OnDestroy() {
		SS.EventManager.RemoveEventListener( "UseVR", new SS.EventDelegate( OnEvent ) );
	}

	public void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra) {
		useVR = paramBool;
		OnEnable ();
	}

	void Enable(Camera cam, bool enable) {
		if (cam!=null)
		{
			cam.enabled = enable;
			// The InteractiveCamera is switched together with its camera, so only the cameras in
			// use take input.
			InteractiveCamera iCam = cam.GetComponent<InteractiveCamera>();
			if (iCam!=null)
				iCam.enabled = enable;
		}
	}

	void OnEnable() {
		if (useVR)
		{
			Enable(camLeft, true );
			Enable(camRight, true );
			Enable(camCenter, false );
			
			if (withoutVR!=null)
			{
				foreach(GameObject obj in withoutVR)
				{
					if (obj!=null)
						obj.SetActive(false);
				}
			}

			if (withVR!=null)
			{
				foreach(GameObject obj in withVR)
				{
					if (obj!=null)
						obj.SetActive(true);
				}
			}
		}
		else
		{
			Enable(camLeft, false );
			Enable(camRight, false );
			Enable(camCenter, true );
			
			if (withoutVR!=null)
			{
				foreach(GameObject obj in withoutVR)
				{
					if (obj!=null)
						obj.SetActive(true);
				}
			}
			
			if (withVR!=null)
			{
				foreach(GameObject obj in withVR)
				{
					if (obj!=null)
						obj.SetActive(false);
				}
			}
		}
	}
}
