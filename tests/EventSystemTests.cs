using UnityEngine;
using Xunit;

public class EventSystemTests : Scene
{
	/// <summary>Records each event it hears and writes paramRef back.</summary>
	class Probe : SS.EventListener
	{
		public string heard;
		protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra)
		{
			heard += eventID + ":" + paramBool + ":" + paramString + ";";
			paramRef = 2.5f;
		}
	}

	[Fact]
	public void BroadcastAndSendObjectEventReachTheirListeners()
	{
		Probe a = Make<Probe>(p => p.eventID = "E");
		Probe b = Make<Probe>(p => p.eventID = "E");
		Probe other = Make<Probe>(p => p.eventID = "F");

		Events("E", false, "s").Broadcast(null);
		Assert.Equal("E:False:s;", a.heard);
		Assert.Equal("E:False:s;", b.heard);
		Assert.Null(other.heard);

		object time = 0.0f;
		SS.EventManager.SendObjectEvent(a.gameObject, "E", null, true, "t", ref time);
		SS.EventManager.SendObjectEvent(other.gameObject, "E", null, true, "t", ref time);
		Assert.Equal("E:False:s;E:True:t;", a.heard);
		Assert.Equal("E:False:s;", b.heard);
		Assert.Null(other.heard);
		Assert.Equal(2.5f, time);
	}

	[Fact]
	public void DestroyedListenerIsRemoved()
	{
		Probe a = Make<Probe>(p => p.eventID = "E");
		Object.Destroy(a.gameObject);
		SS.EventManager.Broadcast("E", null);
		Assert.Null(a.heard);
	}
}
