/*
 * On an event, cross-fades targetAnim to the state named clipName when that state exists;
 * otherwise adds clip under its own name and cross-fades to it. Nothing happens without
 * targetAnim.
 */
using UnityEngine;

public class EventToAnim : SS.EventListener {
	public Animation targetAnim;
	public string clipName;
	public AnimationClip clip;

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString, ref object paramRef, params object[] paramExtra) {
		if (targetAnim==null)
			return;

		if (clipName!=null)
		{
			AnimationState animState = targetAnim[ clipName ];
			if (animState)
			{
				targetAnim.CrossFade( clipName );
				return;
			}
		}

		if (clip!=null)
		{
			targetAnim.AddClip( clip, clip.name );
			targetAnim.CrossFade( clip.name );
		}
	}
}
