/*
 * Spins an object about an axis while its event says to, and settles it on a whole step once told
 * to stop. OnEvent reads paramBool as the play flag and starts or stops the audio with it. While
 * playing, Update rotates by velocity times frame time and broadcasts doEvent each time a full
 * rotationAngleGap is covered. Once stopped, Forward or Back carry it to the nearest step
 * boundary, and only Forward broadcasts on arrival. curGap carries progress through the current
 * step between these modes.
 */
using UnityEngine;

public class ContinuousRotationToEvent : SS.EventListener
{
	public GameObject rotationObject;
	public Vector3 rotationAxis;
	public float rotationAngleVelocity;
	public float rotationAngleGap;
	
	public SS.EventArray doEvent;
	
	public AudioSource audio;
	
	bool playingRotation = false;
	
	/// <summary>
	/// Degrees turned since the last step boundary, counted as positive whatever the spin
	/// direction.
	/// </summary>
	float curGap;

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString,  ref System.Object paramRef, params object[] paramExtra)
	{
		playingRotation = paramBool;
		if (audio != null)
		{
			if (playingRotation) audio.Play();
			else audio.Stop();
		}
	}
	
	void Update ()
	{
		if (!enabled) return;
		if (rotationObject == null)
			return;
		
		if (!playingRotation) 
		{
			// E.g. with a gap of 90, stopping 50 degrees in carries on to 90, and stopping 30 in
			// winds back to 0. A zero gap has no multiple to settle on: it stays where it stopped.
			if (rotationAngleGap == 0.0f)
				return;
			if (curGap >= Mathf.Abs(rotationAngleGap)*0.5f) 
			{
				Forward();
			}
			else if (curGap > 0.0f) 
			{
				Back();
			}
		}
		else 
		{
			Rotate();
		}
		
	}
	
	void Forward ()
	{
		float rotationAngle = rotationAngleVelocity*Time.deltaTime;
		
		curGap += Mathf.Abs(rotationAngle);
		
		
		// over gap, correct it.
		if (curGap > Mathf.Abs(rotationAngleGap))
		{
			// Trims the step by the overshoot so the object lands exactly on the boundary: gap 90,
			// curGap 85 and a step of 10 give curGap 95, so the step becomes 5.
			rotationAngle = ((rotationAngle < 0.0f) ? (rotationAngle+(curGap-Mathf.Abs(rotationAngleGap))) : (rotationAngle-(curGap-Mathf.Abs(rotationAngleGap))));
			curGap = 0.0f;
			
			doEvent.Broadcast(this);
		}
		
		rotationObject.transform.rotation *= Quaternion.AngleAxis(rotationAngle, rotationAxis);
	}
	
	void Back ()
	{
		float rotationAngle = -rotationAngleVelocity*Time.deltaTime;
		
		curGap -= Mathf.Abs(rotationAngle);
		
		
		// over gap, correct it.
		if (curGap < 0.0f)
		{
			// The same trim at zero: curGap 3 and a backward step of 5 leave curGap at -2, so the
			// step becomes -3.
			rotationAngle = ((rotationAngle < 0.0f) ? (rotationAngle+Mathf.Abs(curGap)) : (rotationAngle-Mathf.Abs(curGap)));
			curGap = 0.0f;
		}
		
		rotationObject.transform.rotation *= Quaternion.AngleAxis(rotationAngle, rotationAxis);
	}
	
	void Rotate ()
	{
		float rotationAngle = rotationAngleVelocity*Time.deltaTime;
		
		curGap += Mathf.Abs(rotationAngle);
		
		rotationObject.transform.rotation *= Quaternion.AngleAxis(rotationAngle, rotationAxis);
		
		// The gap check matters because curGap never drops below zero; with a zero gap, the test
		// would pass and broadcast every frame.
		if (Mathf.Abs(rotationAngleGap) > 0.0f && curGap >= Mathf.Abs(rotationAngleGap)) 
		{
			curGap -= Mathf.Abs(rotationAngleGap);
			
			doEvent.Broadcast(this);
		}
	}

}
