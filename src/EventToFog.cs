using UnityEngine;

public class EventToFog : SS.EventListener {
	public float fogDensity;
	public float changeTime = 0;
	
	private float maxDeltaPerSec;

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra) {
		float delta = fogDensity - RenderSettings.fogDensity;
		if (changeTime>0)
		{
			// This rate finishes in changeTime seconds. For example, 0.02 to 0.05 over 2 s gives
			// 0.015 per second.
			maxDeltaPerSec = delta/changeTime;
			enabled = true;
		}
		else
		{
			// A changeTime of zero or less applies the density at once.
			RenderSettings.fogDensity = fogDensity;
			enabled = false;
		}
	}

	// Use this for initialization
	void Start () {
		// Idle until an event starts a fade.
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		RenderSettings.fogDensity = Mathf.MoveTowards( RenderSettings.fogDensity, 
		                                              fogDensity, 
		                                              Mathf.Abs(maxDeltaPerSec)*Time.deltaTime );
		// Snap and stop once the density is reached, up to float rounding.
		if (Mathf.Approximately(fogDensity, RenderSettings.fogDensity))
		{
			RenderSettings.fogDensity = fogDensity;
			enabled = false;
		}
	}
}
