/*
 * Plays the Animator state named stateName on each received event, ignoring the event's
 * parameters; with no Animator set, it does nothing.
 */
using UnityEngine;

public class EventToAnimator : SS.EventListener
{
	public Animator targetAnimator;
	public string stateName;

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString,  ref System.Object paramRef, params object[] paramExtra)
	{
		if (targetAnimator == null) return;
		targetAnimator.Play(stateName);
	}
}
