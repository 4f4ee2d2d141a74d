/*
 * Casts a ray from the viewport centre each frame and turns whatever it hits on detectLayer into
 * object events through SS.EventManager. Focus and blur follow changes of aim, and press, down and
 * leave follow the left mouse button. The focus handler may return a duration through its ref
 * argument, and that duration drives a shrinking focus circle. SetCloseUp moves the root object
 * toward a target and LeaveCloseUp moves it back, while string lock flags stop the raycast until
 * the move ends. currUICam holds one enabled camera, and uiCameras lists every awake one.
 */
using UnityEngine;
using System.Collections;

public class InteractiveCamera : MonoBehaviour {

	/// <summary>
	/// The first camera enabled while the slot is empty; OnDisable hands the slot to another
	/// enabled, active camera.
	/// </summary>
	public static InteractiveCamera currUICam;
	public LayerMask detectLayer;

	public Renderer focusCircle;
	/// <summary>
	/// Scale restored as the circle shrinks; focusTimer counts up toward focusTime, the duration
	/// reported by the focus handler.
	/// </summary>
	Vector3 focusCircleOrigScale;
	float focusTimer = 0.0f;
	float focusTime = 0.0f;

	Camera currCam = null;
	public GameObject rootObj;

	GameObject currObj = null;
	GameObject focusObj = null;
	GameObject pressObj = null;

	/// <summary>
	/// Raycasting stays off while any flag is held; Lock and Unlock keep rayCast in step with it.
	/// </summary>
	StringFlag locker = new StringFlag();

	bool rayCast = true;

	public bool showDebug = false;

	GameObject targetObj = null;
	Vector3 origPos;

	Vector3 targetPos;
	/// <summary>
	/// bCloseUp is set from SetCloseUp until LeaveCloseUp; bCloseDown is set while the root returns
	/// to origPos.
	/// </summary>
	bool bCloseUp = false;
	bool bCloseDown = false;

	Vector3 closeupPos;
	Vector3 closeupDir;
	bool inventoryEnabled = true;

	void OnEnable ()
	{
		if (currUICam == null) {
			currUICam = this;
		}
	}

	void OnDisable ()
	{
		if (currUICam == null) {
			return;
		}

		if (currUICam == this) {
			currUICam = null;
			// Another enabled camera takes over, as the first would have.
			foreach (InteractiveCamera cam in uiCameras)
				if (cam != this && cam.enabled && cam.gameObject.activeSelf && currUICam == null)
					currUICam = cam;
		}
	}

	/// <summary>
	/// Filled in Awake and emptied in OnDestroy, so disabled cameras stay listed; OnDisable filters
	/// them out.
	/// </summary>
	public static ArrayList uiCameras = new ArrayList();

	/// <summary>
	/// Ignored while already close up. It locks the target's collider and the raycast, records
	/// where to return to and the direction used to detect turning away.
	/// </summary>
	public void SetCloseUp (GameObject _targetObj, Vector3 _targetPos)
	{
		if (bCloseUp) return;

		targetObj = _targetObj;
		ColliderLocker.Lock (targetObj, "InteractiveCamera-Close-Up", true);

		origPos = rootObj.transform.position;
		bCloseUp = true;
		closeupDir = _targetPos - rootObj.transform.position;
		targetPos = closeupPos = _targetPos;
		
		Lock ("InteractiveCamera-Close-Up");

		// Crouches when the camera is more than 0.5 units above the target, e.g. camera y 1.6 and
		// target y 1.0 differ by 0.6.
		if (currCam.transform.position.y - targetPos.y > 0.5f)
			AutoCrouch.isCrouch = true;
	}

	/// <summary>
	/// Sends the root back to origPos. The raycast lock taken in SetCloseUp is only released when
	/// UpdatePosition reaches that position.
	/// </summary>
	void LeaveCloseUp ()
	{
		if (inventoryEnabled)
			SS.EventManager.Broadcast("Inventory-Disable", this);

		ColliderLocker.Unlock (targetObj, "InteractiveCamera-Close-Up", true);

		targetPos = origPos;
		targetObj = null;

		bCloseUp = false;
		bCloseDown = true;

		AutoCrouch.isCrouch = false;
	}

	void UpdateCloseUp ()
	{
		// Leaves the close-up once the root faces more than 75 degrees away from the direction it
		// had toward the target.
		if (bCloseUp && Vector3.Angle (rootObj.transform.forward, closeupDir) > 75.0f) {
			LeaveCloseUp ();
		}
	}

	void UpdatePosition ()
	{
		//camera zoom 
		if (bCloseUp || bCloseDown) {
			// Moves at 0.7 units per second, so a 1.4 unit approach takes two seconds.
			rootObj.transform.position = Vector3.MoveTowards (rootObj.transform.position, targetPos, Time.deltaTime * 0.7f);
			// Within 0.01 units, the root snaps onto the target and releases the close-up lock, so
			// raycasting resumes at either end of the move if no other flag is held.
			if ((rootObj.transform.position - targetPos).magnitude < 0.01f) {
				if (bCloseDown) {
					bCloseDown = false;
				}
				rootObj.transform.position = targetPos;
				Unlock ("InteractiveCamera-Close-Up");
			}
		}
	}

	public void Lock (string flag)
	{
		locker.AddFlag (flag);
		rayCast = false;
	}

	public void Unlock (string flag)
	{
		locker.RemoveFlag (flag);
		if (locker.IsEmpty ()) {
			rayCast = true;
		}
	}

	/// <summary>
	/// Only a true paramBool changes the flag; a false one leaves it as it was.
	/// </summary>
	void OnInventoryDisable (string eventID, Object origSrc, bool paramBool, string paramString, ref System.Object paramRef, params object[] paramExtra)
	{
		if (paramBool)
			inventoryEnabled = false;
	}

	void OnInventoryEnable (string eventID, Object origSrc, bool paramBool, string paramString, ref System.Object paramRef, params object[] paramExtra)
	{
		if (paramBool)
			inventoryEnabled = true;
	}

	void Awake ()
	{
		currCam = camera;
		// Movement applies to the parent if there is one, otherwise to this object; any rootObj
		// set in the inspector is replaced.
		rootObj = transform.parent != null ? transform.parent.gameObject : null;
		if (rootObj == null)
			rootObj = gameObject;

		origPos = rootObj.transform.position;
		targetPos = origPos;

		uiCameras.Add(this);

		SS.EventManager.AddEventListener("Inventory-Disable", OnInventoryDisable);
		SS.EventManager.AddEventListener("Inventory-Enable", OnInventoryEnable);
	}

	void OnDestroy ()
	{
		uiCameras.Remove(this);
		SS.EventManager.RemoveEventListener("Inventory-Disable", OnInventoryDisable);
		SS.EventManager.RemoveEventListener("Inventory-Enable", OnInventoryEnable);
	}

	// Use this for initialization
	void Start () {
		if (focusCircle != null) {
			// The scale is saved before the circle is hidden, for the shrink calculation in
			// Update.
			focusCircleOrigScale = focusCircle.transform.localScale;
			focusCircle.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (currCam == null) {
			currCam = camera;
		}

		if (currCam == null || !currCam.enabled)
		{
			return;
		}

		UpdatePosition();    //camera movement
		UpdateCloseUp();

		// Events that return nothing still need a ref argument, so they share this null.
		object noParam = null;

		currObj = null;
		//raycast
		Ray ray = currCam.ViewportPointToRay(Vector3.one * 0.5f);
		Debug.DrawRay (ray.origin, ray.direction * 1000);

		RaycastHit hit;
		// While locked, currObj stays null, so the focused object is blurred and presses reach
		// nothing.
		if (rayCast && Physics.Raycast(ray, out hit, 1000, detectLayer )) {
			currObj = hit.collider.gameObject;
		} 
		
		if (currObj == null && focusCircle != null)
		{
			focusCircle.enabled = false;
			focusTimer = 0.0f;
			focusTime = 0.0f;
		}

		if (focusObj != currObj) {
			
			// leave
			if (focusObj != null)
			{
				SS.EventManager.SendObjectEvent(focusObj, "InteractiveCamera-Blur", this, true, null, ref noParam);
				focusTime = 0.0f;
				focusTimer = 0.0f;
			}
			
			if (currObj != null) {
				// The focus handler may overwrite this boxed float through ref; the cast below
				// unboxes it, so the handler must leave a float there.
				object fTime = 0.0f;
				SS.EventManager.SendObjectEvent(currObj, "InteractiveCamera-Focus", this, true, null, ref fTime);
				focusTime = (float)fTime;
				focusTimer = 0.0f;
			}

			focusObj = currObj;
		}


		// press logic
		if (Input.GetMouseButtonDown(0)) {
			if (currObj != null) 
			{
				pressObj = currObj;
				SS.EventManager.SendObjectEvent(currObj, "InteractiveCamera-Press", this, true, null, ref noParam);
			}
		} else if (Input.GetMouseButtonUp(0)) {
			if (currObj != null)
			{
				pressObj = null;
				SS.EventManager.SendObjectEvent(currObj, "InteractiveCamera-Press", this, false, null, ref noParam);
			}
			
		} else if (Input.GetMouseButton(0)) {
			if (currObj != pressObj) {
				if (pressObj != null) 
				{
					SS.EventManager.SendObjectEvent(pressObj, "InteractiveCamera-Leave", this, true, null, ref noParam);
				}
				pressObj = currObj;
				if (currObj != null) 
				{
					SS.EventManager.SendObjectEvent(currObj, "InteractiveCamera-Press", this, true, null, ref noParam);
				}
			} else {
				if (currObj != null)
				{
					SS.EventManager.SendObjectEvent(currObj, "InteractiveCamera-Down", this, true, null, ref noParam);
				}
			}
		} else if (currObj == null && pressObj != null) {
			SS.EventManager.SendObjectEvent(pressObj, "InteractiveCamera-Leave", this, true, null, ref noParam);
			pressObj = currObj;
		}


		
		// The circle shrinks from 9 times its scale down to 1 over focusTime, e.g. focusTime 3 and
		// timer 1.5 give 8 × 0.5 + 1 = 5 times. For durations over one second, it stays hidden
		// during the first second.
		if (focusTime > 0.0f) 
		{
			if (focusTimer >= focusTime)
			{
				if (focusCircle != null && focusCircle.enabled)
					focusCircle.enabled = false;
				focusTimer = 0.0f;
				focusTime = 0.0f;
			}
			else
			{
				if (focusCircle != null)
				{
					if (focusTime > 1.0f && focusTimer < 1.0f)
					{
						focusCircle.enabled = false;
					}
					else
					{
						focusCircle.enabled = true;
					}
					
					focusCircle.transform.localScale = focusCircleOrigScale*(8.0f*(1.0f-Mathf.Clamp01(focusTimer/focusTime))+1.0f);
				}
				focusTimer += Time.deltaTime;
			}
		}
		else
		{
			if (focusCircle != null)
				focusCircle.enabled = false;
		}
		
	}
}
