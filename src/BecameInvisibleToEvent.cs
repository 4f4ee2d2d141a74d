using UnityEngine;

/// <summary>
/// Broadcasts eventArray once this object's renderer is out of every camera's view.
/// </summary>
public class BecameInvisibleToEvent : MonoBehaviour
{
	public SS.EventArray eventArray;

	void OnBecameInvisible ()
	{
		eventArray.Broadcast(this);
	}
}
