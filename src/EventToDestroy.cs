/*
 * On an event, destroys targetObj and every non-null entry of targetObjs; each may be any Unity
 * Object, such as a component or a GameObject.
 */
using UnityEngine;

public class EventToDestroy : SS.EventListener {
	public Object targetObj;
	public Object[] targetObjs;

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra) {
		if (targetObj!=null)
			Destroy( targetObj );
		if (targetObjs!=null)
		{
			foreach(Object obj in targetObjs)
			{
				if (obj!=null)
					Destroy( obj );
			}
		}
	}
}
