/*
 * Plays audioClip once at the position passed as the event's first extra argument when that is a
 * Vector3, and otherwise at this object's position.
 */
using UnityEngine;

public class EventToAudio : SS.EventListener {
	public AudioClip audioClip;

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra) {
		base.OnEvent ();
		if (audioClip==null)
			return;

		if (paramExtra!=null && 0 < paramExtra.Length && typeof(Vector3) == paramExtra[0].GetType())
		{
			AudioSource.PlayClipAtPoint( audioClip, (Vector3)paramExtra[0] );
		}
		else
		{
			AudioSource.PlayClipAtPoint( audioClip, transform.position );
		}
	}
}
