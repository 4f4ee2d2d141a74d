using UnityEngine;

/// <summary>
/// Broadcasts eventArray when this object's renderer comes into any camera's view.
/// </summary>
public class BecameVisibleToEvent : MonoBehaviour
{
	public SS.EventArray eventArray;
	
	void OnBecameVisible ()
	{
		eventArray.Broadcast(this);
	}
}
