using UnityEngine;

namespace SS
{
	/// <summary>
	/// Listens for eventID from Awake to OnDestroy, so a listener that hides or disables itself
	/// still hears the next event.
	/// </summary>
	public class EventListener : MonoBehaviour
	{
		public string eventID;

		void Awake ()
		{
			EventManager.AddEventListener(eventID, OnEvent);
		}

		void OnDestroy ()
		{
			EventManager.RemoveEventListener(eventID, OnEvent);
		}

		protected virtual void OnEvent (string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra)
		{
			OnEvent();
		}

		/// <summary>
		/// For listeners that need no parameters.
		/// </summary>
		protected virtual void OnEvent ()
		{
		}
	}
}
