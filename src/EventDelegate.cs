using UnityEngine;

namespace SS
{
	/// <summary>
	/// What every event listener receives. A listener may write paramRef for the sender to read.
	/// </summary>
	public delegate void EventDelegate(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra);
}
