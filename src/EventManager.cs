using UnityEngine;
using System.Collections.Generic;

namespace SS
{
	/// <summary>
	/// Listeners by event ID. A send walks the listeners as they were when it began, so adding or
	/// removing one during a send is safe.
	/// </summary>
	public static class EventManager
	{
		private static Dictionary<string, EventDelegate> listeners = new Dictionary<string, EventDelegate>();

		public static void AddEventListener (string eventID, EventDelegate listener)
		{
			EventDelegate d;
			listeners.TryGetValue(eventID, out d);
			listeners[eventID] = d + listener;
		}

		/// <summary>
		/// An equal delegate, the same method on the same target, removes the one added.
		/// </summary>
		public static void RemoveEventListener (string eventID, EventDelegate listener)
		{
			EventDelegate d;
			if (listeners.TryGetValue(eventID, out d))
				listeners[eventID] = d - listener;
		}

		public static void Broadcast (string eventID, Object origSrc, bool paramBool = true, string paramString = null, params object[] paramExtra)
		{
			EventDelegate d;
			object paramRef = null;
			if (listeners.TryGetValue(eventID, out d) && d != null)
				d(eventID, origSrc, paramBool, paramString, ref paramRef, paramExtra);
		}

		/// <summary>
		/// Reaches only the EventListener components on target that listen for eventID.
		/// </summary>
		public static void SendObjectEvent (GameObject target, string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra)
		{
			EventDelegate d;
			if (target == null || !listeners.TryGetValue(eventID, out d) || d == null)
				return;

			foreach (EventDelegate listener in d.GetInvocationList()) {
				EventListener comp = listener.Target as EventListener;
				if (comp != null && comp.gameObject == target)
					listener(eventID, origSrc, paramBool, paramString, ref paramRef, paramExtra);
			}
		}
	}
}
