/*
 * Keeps the picked items in a static dictionary keyed by item name, driven by SS.EventManager
 * events. Init registers the handlers and Shutdown removes the same five, and InitManager makes
 * those calls. A pick stores the InventorySlot passed as the first extra parameter and sends its
 * object flying to the current UI camera. Choose records a held item name, and UseOver drops an
 * item. Inventory-Enable copies the held textures into the registered UI items. CheckMatchExist
 * asks MatchSystem whether any held name matches its current focus.
 */
using UnityEngine;
using System.Collections.Generic;

public static class InventorySystem {
	
	

	public class InventorySlot
	{
		public GameObject go;
		public Object obj;
		public Texture2D uiTex;
		
		public InventorySlot(GameObject _go, Object _obj, Texture2D _uiTex)
		{
			go = _go;
			obj = _obj;
			uiTex = _uiTex;
		}
	}
	
	// events: InventorySystem-Pick
	// 			InventorySystem-Choose
	
	private static Dictionary<string, InventorySlot> package = new Dictionary<string, InventorySlot>();
	/// <summary>
	/// Ten UI items indexed by InventoryItemUI.id; unregistered positions stay null and are
	/// skipped.
	/// </summary>
	private static InventoryItemUI[] uiItems = new InventoryItemUI[10];
	public static string currChosenItem = null;
	
	public static void Init ()
	{
		// init events
		SS.EventManager.AddEventListener("Inventory-Enable", OnInventoryEnable);
		SS.EventManager.AddEventListener("InventorySystem-Pick", PickInventoryItem);
		SS.EventManager.AddEventListener("InventorySystem-Choose", ChooseInventoryItem);
		SS.EventManager.AddEventListener("InventorySystem-Use", OnUse);
		SS.EventManager.AddEventListener("InventorySystem-UseOver", OnUseOver);
	}
	
	public static void Shutdown ()
	{
		SS.EventManager.RemoveEventListener("Inventory-Enable", OnInventoryEnable);
		SS.EventManager.RemoveEventListener("InventorySystem-Pick", PickInventoryItem);
		SS.EventManager.RemoveEventListener("InventorySystem-Choose", ChooseInventoryItem);
		SS.EventManager.RemoveEventListener("InventorySystem-Use", OnUse);
		SS.EventManager.RemoveEventListener("InventorySystem-UseOver", OnUseOver);
	}
	
	/// <summary>
	/// Clears the held items only; listeners and registered UI items are kept.
	/// </summary>
	public static void Reset ()
	{
		package.Clear();
	}

	
	// event functions
	private static void OnUse (string eventID, Object origSrc, bool paramBool, string paramString,  ref System.Object paramRef, params object[] paramExtra)
	{
		if (!package.ContainsKey(paramString))
			return;
		
		
	}
	
	private static void OnUseOver (string eventID, Object origSrc, bool paramBool, string paramString,  ref System.Object paramRef, params object[] paramExtra)
	{
		if (package.ContainsKey(paramString)) {
			package.Remove(paramString);
		}
		
	}
	
	private static void OnInventoryEnable (string eventID, Object origSrc, bool paramBool, string paramString,  ref System.Object paramRef, params object[] paramExtra)
	{
		int i=0;
		// Items fill registered slots in dictionary order, which need not match pick order; items
		// past the last slot are not shown. Leftover slots are cleared below.
		foreach (KeyValuePair<string, InventorySlot> pair in package) {
			while (i < uiItems.Length && uiItems[i] == null)
				++i;
			if (i < uiItems.Length) {
				uiItems[i].SetTexture(pair.Value.uiTex, pair.Key);
				++i;
			}
		}
		
		// Continues from where filling stopped and blanks every remaining registered item.
		for (; i < uiItems.Length; ++i) {
			if (uiItems[i] != null)
				uiItems[i].SetTexture(null, string.Empty);
		}
	}
	
	public static void RegisterUI (InventoryItemUI ui)
	{
		// The id must lie between 0 and 9 or the array index throws; registering the same id again
		// replaces the earlier item.
		uiItems[ui.id] = ui;
	}
	
	
	public static bool CheckMatchExist ()
	{
		// check texture match
		
		foreach (KeyValuePair<string, InventorySlot> pair in package) {
			if (MatchSystem.CheckMatch(pair.Key, MatchSystem.currFocus, false))
				return true;
		}
		
		
		return false;
	}
	
	
	private static void PickInventoryItem (string eventID, Object origSrc, bool paramBool, string paramString,  ref System.Object paramRef, params object[] paramExtra)
	{

		// A duplicate name only plays the wrong sound, and the slot already held is kept.
		if (package.ContainsKey(paramString))
		{
			SS.EventManager.Broadcast("sfx-wrong", origSrc);
			return;
		}
		InventorySlot slot = null;
		// Without an InventorySlot as the first extra parameter, nothing is stored and no sound
		// plays.
		if (paramExtra.Length > 0)
			slot = paramExtra[0] as InventorySlot;
		
		if (slot != null) {
			// The fly-to effect only starts when the object has a collider. Disabling that
			// collider keeps raycasts from hitting it again.
			if (slot.go != null && slot.go.collider != null) 
			{
				slot.go.collider.enabled = false;
				InventoryFlyTo flyTo = slot.go.AddComponent<InventoryFlyTo>();
				// InteractiveCamera.currUICam must be set here, or this line throws.
				flyTo.targetObj = InteractiveCamera.currUICam.rootObj;
			}
			
			package.Add(paramString, slot);
			
			SS.EventManager.Broadcast("sfx-pick",origSrc);
			// Logs every held name after each successful pick.
			Dump();
		}
	}

	public static void Dump ()
	{
		foreach (KeyValuePair<string, InventorySlot> pair in package)
		{
			Debug.Log(pair.Key);
		}
	}
	
	private static void ChooseInventoryItem (string eventID, Object origSrc, bool paramBool, string paramString,  ref System.Object paramRef, params object[] paramExtra)
	{
		if (!package.ContainsKey(paramString))
			return;


		// Set only for names currently held; other choices leave the previous one.
		currChosenItem = paramString;
	}
	
}
