using UnityEngine;

namespace SS
{
	/// <summary>
	/// The events a component broadcasts, each with the bool and string it carries, sent in order.
	/// </summary>
	[System.Serializable]
	public class EventArray
	{
		[System.Serializable]
		public class EventEntry
		{
			public string eventID;
			public bool paramBool = true;
			public string paramString;
		}

		public EventEntry[] events = new EventEntry[0];

		public void Broadcast (Object src)
		{
			foreach (EventEntry e in events)
				EventManager.Broadcast(e.eventID, src, e.paramBool, e.paramString);
		}
	}
}
