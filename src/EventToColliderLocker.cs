/*
 * Turns the event's bool into a ColliderLocker Lock or Unlock call on targetObj, passing flag and
 * bRecursive unchanged.
 */
using UnityEngine;

public class EventToColliderLocker : SS.EventListener {
	/// <summary>
	/// unlock==false paramBool==true: LOCK!
	/// unlock==true  paramBool==false: LOCK!
	/// </summary>
	public GameObject targetObj;
	public bool unlock;
	public string flag = "default";
	public bool bRecursive = true;
	
	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra) {
		// The field itself is overwritten, so every later event also uses this object.
		if (targetObj==null)
			targetObj = gameObject;

		if (unlock==false)
		{
			if (paramBool==true)
			{
				ColliderLocker.Lock( targetObj, flag, bRecursive );
			}
			else
			{
				ColliderLocker.Unlock( targetObj, flag, bRecursive );
			}
		}
		else
		{
			if (paramBool==false)
			{
				ColliderLocker.Lock( targetObj, flag, bRecursive );
			}
			else
			{
				ColliderLocker.Unlock( targetObj, flag, bRecursive );
			}
		}
	}
}
