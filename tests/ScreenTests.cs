using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
	class Count : SS.EventListener
	{
		public int heard;
		protected override void OnEvent() { heard++; }
	}

	readonly bool vr = UseVR.useVR;
	readonly int width = Screen.width, height = Screen.height;
	readonly InteractiveCamera uiCam = InteractiveCamera.currUICam;

	public override void Dispose()
	{
		base.Dispose();
		UseVR.useVR = vr;
		Screen.width = width;
		Screen.height = height;
		InteractiveCamera.currUICam = uiCam;
	}

	static Camera Cam()
	{
		Camera cam = new GameObject("Cam").AddComponent<Camera>();
		cam.gameObject.AddComponent<InteractiveCamera>();
		return cam;
	}

	[Fact]
	public void UseVRSwitchesCamerasAndObjects()
	{
		Camera l = Cam(), r = Cam(), c = Cam();
		GameObject with = new GameObject("VR"), without = new GameObject("Flat");
		UseVR.useVR = false;
		UseVR u = Make<UseVR>(v => { v.camLeft = l; v.camRight = r; v.camCenter = c; v.withVR = new[] { with }; v.withoutVR = new[] { without }; });
		void Is(bool on)
		{
			Assert.Equal(on, UseVR.useVR);
			foreach (Camera cam in new[] { l, r, c })
			{
				Assert.Equal(cam == c ? !on : on, cam.enabled);
				Assert.Equal(cam == c ? !on : on, cam.GetComponent<InteractiveCamera>().enabled);
			}
			Assert.Equal(on, with.activeSelf);
			Assert.Equal(!on, without.activeSelf);
		}
		Is(false);
		SS.EventManager.Broadcast("UseVR", null, true);
		Is(true);
		SS.EventManager.Broadcast("UseVR", null, false);
		Is(false);
		UseVR.useVR = true;
		u.enabled = false;
		u.enabled = true;
		Is(true);
	}

	[Fact]
	public void CameraTunerMovesEyesAndTogglesUI()
	{
		GameObject ui = new GameObject("UI");
		CameraTuner t = Make<CameraTuner>(c => { c.left = new GameObject("L").transform; c.right = new GameObject("R").transform; c.openUI = ui; });
		t.left.localPosition = new Vector3(-0.5f, 0, 0);
		t.right.localPosition = new Vector3(0.5f, 0, 0);
		// x 100 is in the leftmost sixth of 800; y 400 is the upper half
		Host.SetMouse(100, 400, true);
		Frames(10);
		Assert.Equal(-0.55f, t.left.localPosition.x, 4);
		Assert.Equal(0.55f, t.right.localPosition.x, 4);
		Assert.Equal(new[] { t.left.localPosition.x.ToString(), t.right.localPosition.x.ToString() }, Host.labels);
		Host.SetMouse(100, 200, true);
		Frames(20);
		Assert.Equal(-0.45f, t.left.localPosition.x, 4);
		Assert.Equal(0.45f, t.right.localPosition.x, 4);
		Host.SetMouse(150, 400, true);
		Frames(5);
		Host.SetMouse(100, 400, false);
		Frames(5);
		Assert.Equal(0.45f, t.right.localPosition.x, 4);
		Host.Click("Toggle");
		Frames(1);
		Assert.False(ui.activeSelf);
		Host.Click("Toggle");
		Frames(1);
		Assert.True(ui.activeSelf);
	}

	[Fact]
	public void SplashImageShowsEachLogoThenFinishes()
	{
		Screen.width = 400;
		Screen.height = 600;
		Texture a = new Texture2D(512, 256), b = new Texture2D(100, 200);
		Count done = Make<Count>(c => c.eventID = "Splash-Done");
		SplashImage s = Make<SplashImage>(c => { c.gameObject.AddComponent<GUITexture>(); c.logos = new[] { a, b }; c.finishEvent = Events("Splash-Done"); });
		GUITexture g = s.guiTexture;
		// frames of 1/8 s: fade in takes 8, the 0.2 s hold 2, fade out 9
		Frames(1, 0.125f);
		Assert.Same(a, g.texture);
		Assert.Equal(new Rect(-100, -50, 200, 100), g.pixelInset);
		Assert.Equal(0, g.color.a);
		Frames(4, 0.125f);
		Assert.Equal(0.5f, g.color.a);
		Frames(6, 0.125f);
		Assert.Equal(1, g.color.a);
		Frames(1, 0.125f);
		Assert.Equal(0.875f, g.color.a);
		Frames(8, 0.125f);
		Assert.Equal(0, g.color.a);
		Assert.Same(a, g.texture);
		Frames(1, 0.125f);
		Assert.Same(b, g.texture);
		Assert.Equal(new Rect(-75, -150, 150, 300), g.pixelInset);
		Frames(19, 0.125f);
		Assert.Equal(0, done.heard);
		Frames(3, 0.125f);
		Assert.Equal(1, done.heard);
		Assert.False(s.enabled);

		Make<SplashImage>(c => c.finishEvent = Events("Splash-Done"));
		Frames(2);
		Assert.Equal(2, done.heard);
	}

	[Fact]
	public void SetRenderQueueCopiesTheSharedMaterial()
	{
		Material shared = new Material();
		SetRenderQueue q = Make<SetRenderQueue>(c => { c.gameObject.AddComponent<Renderer>().sharedMaterial = shared; c.renderQueue = 3100; });
		Frames(1);
		Material copy = q.renderer.material;
		Assert.NotSame(shared, copy);
		Assert.Equal(3100, copy.renderQueue);
		Assert.Equal(2000, shared.renderQueue);
		Object.Destroy(q);
		Assert.True(copy == null);
		Assert.True(shared != null);
	}
}
