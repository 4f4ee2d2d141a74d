/*
 * Keeps one InitManager alive across scene loads; the first to wake initialises the match and
 * inventory systems, and later copies remove their own component.
 */
using UnityEngine;

public class InitManager : MonoBehaviour {
	private static InitManager instance;
	public static InitManager Instance { get{ return instance; } }
	
	void Awake ()
	{
		if (instance != null)
		{
			Destroy(this);
			return;
		}
		instance = this;
		
		// mark as scene root object
		GameObject.DontDestroyOnLoad(gameObject);
		
		// init manager
		MatchSystem.Init();
		InventorySystem.Init();
	}
	
	void OnDestroy ()
	{
		// A removed duplicate also gets OnDestroy; this check keeps it from unregistering the live
		// inventory listeners.
		if (instance == this) 
		{
			InventorySystem.Shutdown();
		}
	}
}
