using UnityEngine;
using Xunit;

public class ResponderTests : Scene
{
	const string Solved = "Power restored. The door is open.";
	readonly bool useVR = UseVR.useVR;
	readonly float fogDensity = RenderSettings.fogDensity;

	public override void Dispose()
	{
		UseVR.useVR = useVR;
		RenderSettings.fogDensity = fogDensity;
		base.Dispose();
	}

	static EventToTextMesh Sign(bool textMapping)
	{
		return Make<EventToTextMesh>(c =>
		{
			c.eventID = "Sign";
			c.textMapping = textMapping;
			c.limitSize = new Vector2(2, 1);
			c.gameObject.AddComponent<Renderer>();
			c.gameObject.AddComponent<TextMesh>().characterSize = 0.5f;
		});
	}

	[Fact]
	public void EventToActivateShowsOrHidesTargetOrItself()
	{
		GameObject door = new GameObject("Door");
		Make<EventToActivate>(c => { c.eventID = "Show"; c.targetObj = door; });
		EventToActivate self = Make<EventToActivate>(c => c.eventID = "Show");

		SS.EventManager.Broadcast("Show", null, false);
		Assert.False(door.activeSelf || self.gameObject.activeSelf);
		SS.EventManager.Broadcast("Show", null);
		Assert.True(door.activeSelf && self.gameObject.activeSelf);
	}

	[Fact]
	public void EventToEnableSwitchesBehaviourRendererAndCollider()
	{
		GameObject lamp = new GameObject("Lamp");
		Animator anim = lamp.AddComponent<Animator>();
		Renderer rend = lamp.AddComponent<Renderer>();
		Collider col = lamp.AddComponent<Collider>();
		foreach (Component target in new Component[] { anim, rend, col })
			Make<EventToEnable>(c => { c.eventID = "Power"; c.targetComp = target; });

		Events("Power", false).Broadcast(null);
		Assert.False(anim.enabled || rend.enabled || col.enabled);
		Events("Power", true).Broadcast(null);
		Assert.True(anim.enabled && rend.enabled && col.enabled);
	}

	[Fact]
	public void EventToDestroyDestroysTargetAndEveryEntry()
	{
		GameObject a = new GameObject("A"), b = new GameObject("B");
		Collider col = new GameObject("C").AddComponent<Collider>();
		Make<EventToDestroy>(c => { c.eventID = "Break"; c.targetObj = a; c.targetObjs = new Object[] { b, col, a }; });

		SS.EventManager.Broadcast("Break", null);
		Assert.True(a == null && b == null && col == null);
		Assert.NotNull(GameObject.Find("C"));
	}

	[Fact]
	public void EventToAnimCrossFadesKnownClipElseAddsItsClip()
	{
		Animation anim = new GameObject("Door").AddComponent<Animation>();
		anim.AddClip(new AnimationClip(), "Open");
		AnimationClip spin = new AnimationClip { name = "Spin" };
		Make<EventToAnim>(c => { c.eventID = "Open"; c.targetAnim = anim; c.clipName = "Open"; c.clip = spin; });
		Make<EventToAnim>(c => { c.eventID = "Spin"; c.targetAnim = anim; c.clipName = "Missing"; c.clip = spin; });

		SS.EventManager.Broadcast("Open", null);
		Assert.True(anim.IsPlaying("Open") && anim["Spin"] == null);
		SS.EventManager.Broadcast("Spin", null);
		Assert.True(anim.IsPlaying("Spin"));
		Assert.Same(spin, anim["Spin"].clip);
	}

	[Fact]
	public void EventToAnimWithoutTargetOrClipDoesNothing()
	{
		Animation anim = new GameObject("Door").AddComponent<Animation>();
		Make<EventToAnim>(c => { c.eventID = "Anim"; c.clipName = "Open"; c.clip = new AnimationClip { name = "Open" }; });
		Make<EventToAnim>(c => { c.eventID = "Anim"; c.targetAnim = anim; c.clipName = "Open"; });

		SS.EventManager.Broadcast("Anim", null);
		Assert.False(anim.IsPlaying("Open"));
		Assert.True(anim["Open"] == null);
	}

	[Fact]
	public void EventToAnimatorPlaysState()
	{
		EventToAnimator lift = Make<EventToAnimator>(c => { c.eventID = "Lift"; c.targetAnimator = c.gameObject.AddComponent<Animator>(); c.stateName = "Up"; });

		object paramRef = null;
		SS.EventManager.SendObjectEvent(lift.gameObject, "Lift", null, true, null, ref paramRef);
		Assert.True(lift.targetAnimator.GetCurrentAnimatorStateInfo(0).IsName("Up"));
	}

	[Fact]
	public void EventToAudioPlaysAtGivenPointElseAtItsObject()
	{
		AudioClip clip = new AudioClip();
		Make<EventToAudio>(c => { c.eventID = "Ding"; c.audioClip = clip; c.transform.position = new Vector3(4, 5, 6); });

		SS.EventManager.Broadcast("Ding", null, true, null, new Vector3(1, 2, 3));
		GameObject shot = GameObject.Find("One shot audio");
		Assert.Equal(new Vector3(1, 2, 3), shot.transform.position);
		Assert.Same(clip, shot.GetComponent<AudioSource>().clip);
		Assert.True(shot.GetComponent<AudioSource>().isPlaying);
		Object.Destroy(shot);
		SS.EventManager.Broadcast("Ding", null);
		Assert.Equal(new Vector3(4, 5, 6), GameObject.Find("One shot audio").transform.position);
	}

	[Fact]
	public void EventToFogReachesDensityOverChangeTimeThenStops()
	{
		RenderSettings.fogDensity = 0.02f;
		EventToFog fade = Make<EventToFog>(c => { c.eventID = "Fog"; c.fogDensity = 0.05f; c.changeTime = 2; });
		Make<EventToFog>(c => { c.eventID = "Clear"; c.fogDensity = 0.01f; });
		Frames(1);

		SS.EventManager.Broadcast("Fog", null);
		Frames(10);
		Assert.Equal(0.035f, RenderSettings.fogDensity, 4);
		Frames(10);
		Assert.Equal(0.05f, RenderSettings.fogDensity);
		Assert.False(fade.enabled);
		SS.EventManager.Broadcast("Clear", null);
		Assert.Equal(0.01f, RenderSettings.fogDensity);
		fade.fogDensity = 0;
		SS.EventManager.Broadcast("Fog", null);
		Frames(10);
		Assert.Equal(0.005f, RenderSettings.fogDensity, 4);
	}

	[Fact]
	public void EventToTextMeshMapsTextAndFitsItInVR()
	{
		UseVR.useVR = true;
		EventToTextMesh sign = Sign(true);
		TextMesh text = sign.GetComponent<TextMesh>();
		Frames(1);

		SS.EventManager.Broadcast("Sign", null, true, "sign-solved");
		Frames(1);
		Assert.Equal(Solved, text.text);
		// shrunk until its half width is limitSize.x
		Assert.Equal(2, sign.renderer.bounds.extents.x, 4);
		SS.EventManager.Broadcast("Sign", null, true, "Open");
		Frames(1);
		Assert.Equal("Open", text.text);
		Assert.Equal(0.5f, text.characterSize);
	}

	[Fact]
	public void EventToTextMeshOutsideVRKeepsSizeAndIgnoresNoText()
	{
		UseVR.useVR = false;
		TextMesh text = Sign(false).GetComponent<TextMesh>();

		SS.EventManager.Broadcast("Sign", null, true, "sign-solved");
		Frames(1);
		Assert.Equal("sign-solved", text.text);
		Assert.Equal(0.5f, text.characterSize);
		SS.EventManager.Broadcast("Sign", null);
		Assert.Equal("sign-solved", text.text);
	}

	[Fact]
	public void EventToColliderLockerLocksAndUnlocksUnderItsFlag()
	{
		EventToColliderLocker locker = Make<EventToColliderLocker>(c => { c.eventID = "Lock"; c.flag = "a"; c.gameObject.AddComponent<Collider>(); });
		Collider own = locker.collider, child = new GameObject("Child").AddComponent<Collider>();
		child.transform.parent = locker.transform;
		Make<EventToColliderLocker>(c => { c.eventID = "Free"; c.flag = "a"; c.unlock = true; c.targetObj = locker.gameObject; });

		SS.EventManager.Broadcast("Lock", null, true);
		Assert.False(own.enabled || child.enabled);
		SS.EventManager.Broadcast("Free", null, true);
		Assert.True(own.enabled && child.enabled);
		SS.EventManager.Broadcast("Free", null, false);
		Assert.False(own.enabled || child.enabled);
		SS.EventManager.Broadcast("Lock", null, false);
		Assert.True(own.enabled && child.enabled);
	}

	[Fact]
	public void ColliderStaysLockedUntilEveryFlagIsRemoved()
	{
		Collider col = new GameObject("Box").AddComponent<Collider>();
		foreach (string flag in new[] { "a", "b" })
			Make<EventToColliderLocker>(c => { c.eventID = "Lock-" + flag; c.flag = flag; c.targetObj = col.gameObject; });

		SS.EventManager.Broadcast("Lock-a", null);
		SS.EventManager.Broadcast("Lock-b", null);
		SS.EventManager.Broadcast("Lock-a", null, false);
		Assert.False(col.enabled);
		SS.EventManager.Broadcast("Lock-b", null, false);
		Assert.True(col.enabled);
	}

	[Fact]
	public void BecameVisibleAndInvisibleBroadcastTheirEvents()
	{
		GameObject door = new GameObject("Door");
		Make<EventToActivate>(c => { c.eventID = "Door"; c.targetObj = door; });
		BecameVisibleToEvent seen = Make<BecameVisibleToEvent>(c =>
		{
			c.eventArray = Events("Door", false);
			c.gameObject.AddComponent<BecameInvisibleToEvent>().eventArray = Events("Door", true);
		});

		seen.SendMessage("OnBecameVisible");
		Assert.False(door.activeSelf);
		seen.SendMessage("OnBecameInvisible");
		Assert.True(door.activeSelf);
	}

	[Fact]
	public void TextMappingShowsTableTextOrTheKey()
	{
		TextMesh sign = Make<TextMapping>(c => { c.textKey = "sign-solved"; c.gameObject.AddComponent<TextMesh>(); }).GetComponent<TextMesh>();
		TextMesh other = Make<TextMapping>(c => { c.textKey = "no-such-key"; c.gameObject.AddComponent<TextMesh>(); }).GetComponent<TextMesh>();
		Assert.Equal(Solved, sign.text);
		Assert.Equal("no-such-key", other.text);
	}
}
