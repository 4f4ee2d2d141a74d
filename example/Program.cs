using UnityEngine;

/// <summary>
/// Plays Unity's part for one small scene: builds the objects a saved scene would hold (each built
/// inactive, its fields set, then activated) and runs frames with the mouse held on the tile.
/// </summary>
static class Program {
	static SS.EventArray Broadcasts (string eventID, string paramString) {
		SS.EventArray array = new SS.EventArray();
		array.events = new SS.EventArray.EventEntry[] { new SS.EventArray.EventEntry { eventID = eventID, paramString = paramString } };
		return array;
	}

	static GameObject Inactive (string name) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static void Main () {
		new GameObject("InitManager").AddComponent<InitManager>();

		// The board with its one tile; the tile turns by a quarter for each Tile-1-1 event.
		GameObject boardObj = Inactive("CircuitBoard");
		GameObject tile = Inactive("Tile");
		tile.transform.parent = boardObj.transform;
		tile.transform.localPosition = new Vector3(0, 0, 3);
		tile.AddComponent<Collider>();
		ContinuousRotationToEvent rotation = tile.AddComponent<ContinuousRotationToEvent>();
		rotation.eventID = "InteractiveCamera-Press";
		rotation.rotationObject = tile;
		rotation.rotationAxis = Vector3.up;
		rotation.rotationAngleVelocity = 180;
		rotation.rotationAngleGap = 90;
		rotation.doEvent = Broadcasts("Tile-1-1", null);
		CircuitUnit unit = tile.AddComponent<CircuitUnit>();
		unit.circuitObj = tile;
		CircuitBoard board = boardObj.AddComponent<CircuitBoard>();
		board.board = new CircuitRow[] { new CircuitRow { circuitUnits = new CircuitUnit[] { unit } } };
		board.doEvent = Broadcasts("Board-Solved", "sign-solved");
		EventToCircuitBoard toBoard = boardObj.AddComponent<EventToCircuitBoard>();
		toBoard.eventID = "Tile-1-1";
		toBoard.circuitBoard = board;
		toBoard.row = 1;
		toBoard.col = 1;
		boardObj.SetActive(true);
		tile.SetActive(true);

		// The door, hidden until the board is solved, and the sign above it.
		GameObject door = Inactive("Door");
		GameObject doorSwitch = Inactive("DoorSwitch");
		EventToActivate showDoor = doorSwitch.AddComponent<EventToActivate>();
		showDoor.eventID = "Board-Solved";
		showDoor.targetObj = door;
		doorSwitch.SetActive(true);
		GameObject sign = Inactive("Sign");
		TextMesh text = sign.AddComponent<TextMesh>();
		text.text = "...";
		EventToTextMesh toText = sign.AddComponent<EventToTextMesh>();
		toText.eventID = "Board-Solved";
		toText.textMapping = true;
		sign.SetActive(true);

		// The player's camera under its rig, looking along +z at the tile.
		GameObject cam = Inactive("Camera");
		cam.transform.parent = new GameObject("Rig").transform;
		cam.AddComponent<Camera>();
		cam.AddComponent<InteractiveCamera>().detectLayer = 1;
		cam.SetActive(true);

		int turns = 0;
		SS.EventManager.AddEventListener("Tile-1-1", (string id, Object src, bool b, string s, ref object r, object[] e) => Debug.Log("Tile turned (" + ++turns + ")"));
		Host.SetMouse(Screen.width / 2, Screen.height / 2, true);
		for (int frame = 0; frame < 300 && !door.activeSelf; frame++)
			Host.Frame(1.0f / 30);
		Host.SetMouse(Screen.width / 2, Screen.height / 2, false);
		Host.Frame(1.0f / 30);

		Debug.Log("Board solved after " + turns + " turns; door shown: " + door.activeSelf);
		Debug.Log("Sign: " + text.text);
	}
}
