/*
 * Sets targetObj, or this object when none is assigned, active or inactive from the event's bool,
 * after calling the parameterless OnEvent.
 */
using UnityEngine;

public class EventToActivate : SS.EventListener {
	public GameObject targetObj;

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra) {
		OnEvent ();
		if (targetObj!=null)
		{
			targetObj.SetActive( paramBool );
		}
		else
		{
			gameObject.SetActive( paramBool );
		}
	}
}
