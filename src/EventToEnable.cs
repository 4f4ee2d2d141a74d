/*
 * Sets targetComp's enabled flag to the event's bool. The component is tried as a Behaviour, a
 * Renderer and a Collider, and any other type is left unchanged.
 */
using UnityEngine;

public class EventToEnable : SS.EventListener {
	public Component targetComp;

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra) {
		if (targetComp!=null)
		{
			Behaviour b = targetComp as Behaviour;
			Renderer r = targetComp as Renderer;
			Collider c = targetComp as Collider;
			if (b)
			{
				b.enabled = paramBool;
			}
			if (r)
			{
				r.enabled = paramBool;
			}
			if (c)
			{
				c.enabled = paramBool;
			}
		}
	}
}
