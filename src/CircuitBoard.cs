/*
 * Runs a rotation puzzle over a grid of CircuitUnit objects set in the inspector. Awake sizes the
 * grid, copies each unit's type, scrambles up to two cells and rotates the unit objects to match,
 * in that order, because each step reads what the one before built. DoEvent, reached through
 * EventToCircuitBoard, advances one cell's quarter-turn count. Once every cell reads as solved, it
 * broadcasts doEvent and stops the ContinuousRotationToEvent components under the board. With no
 * rows, or with any empty row, the board never initialises and every method returns at once.
 */
using UnityEngine;

[System.Serializable]
public class CircuitRow {
	public CircuitUnit[] circuitUnits;
}

public class CircuitBoard : MonoBehaviour {
	public Vector3 rotationCoefficient = Vector3.up;


	public CircuitRow[] board;
	
	public SS.EventArray doEvent;
	
	/// <summary>
	/// Row count and the length of the shortest row; units past colSize in longer rows are never
	/// read.
	/// </summary>
	private int rowSize = 0, colSize = 0;
	private bool isInit = false;
	
	/// <summary>
	/// Quarter turns per cell, from 0 to 3; zero means the unit sits as placed.
	/// </summary>
	private int[, ] stateBoard;
	private CircuitType[, ] typeBoard;
	
	void Awake () {
		EnsureRowAndColSize();
		InitStateAndTypeBoard();
		ShuffleStateBoard();
		RotateObjectInTermsOfStateBoard();
	}
	
	/// <summary>
	/// Cycles the cell through 0, 1, 2, 3 and back to 0, so a cell at 3 is solved again after one
	/// press. Out-of-range indices and an uninitialised board are ignored. Only the state changes
	/// here; the unit object is not rotated.
	/// </summary>
	public void DoEvent (int row, int col) {
		// check input
		if (!isInit)
			return;
		
		if (row < 0 || col < 0 || row >= rowSize || col >= colSize)
			return;
		
		// change state
		stateBoard[row, col] = ((stateBoard[row, col] == 3) ? 0 : (stateBoard[row, col] + 1));
		
		// check correct then Done!
		if (CheckAnswerCorrect()) {
			doEvent.Broadcast(this);
			
			// hard code operation
			HardCodeToFixContinuousRotationRotation();
		}
	}

	/// <summary>
	/// Stops every active ContinuousRotationToEvent on this object and its children once the puzzle
	/// is solved.
	/// </summary>
	private void HardCodeToFixContinuousRotationRotation() {
		ContinuousRotationToEvent[] comps = GetComponentsInChildren<ContinuousRotationToEvent>();
		
		foreach (ContinuousRotationToEvent comp in comps) {
			comp.enabled = false;
		} // foreach (ContinuousRotationToEvent comp in comps)
	} // private void HardCodeToFixContinuousRotationRotation()
	
	private void EnsureRowAndColSize () {
		rowSize = board.Length;
		for (int i = 0; i < rowSize; i++) {
			CircuitRow row = board[i];
			// Row 0 always sets colSize, and later rows can only lower it, e.g. row lengths 4, 3,
			// 5 give 3.
			if (i != 0 && row.circuitUnits.Length >= colSize)
				continue;
			
			colSize = row.circuitUnits.Length;
		} // for (int i = 0; i < rowSize; i++)
		
		if (rowSize != 0 && colSize != 0)
			isInit = true;
	}
	
	private void InitStateAndTypeBoard () {
		if (!isInit)
			return;
		
		stateBoard = new int[rowSize, colSize];
		typeBoard = new CircuitType[rowSize, colSize];
		
		for (int i = 0; i < rowSize; i++) {
			CircuitRow row = board[i];
			for (int j = 0; j < colSize; j++) {
				typeBoard[i, j] = row.circuitUnits[j].circuitType;
			} // for (int j = 0; j < colSize; j++)
		} // for (int i = 0; i < rowSize; i++)
	}
	
	/// <summary>
	/// Integer Random.Range excludes its upper bound, so it yields 1 or 2, and 2 becomes 3: a
	/// picked cell needs three presses or one to return to 0. Both picks can land on the same cell.
	/// </summary>
	private void ShuffleStateBoard () {
		if (!isInit)
			return;
		
		int row = Random.Range(0, rowSize), col = Random.Range(0, colSize);
		stateBoard[row, col] = Random.Range(1, 3);
		if (stateBoard[row, col] == 2)
			stateBoard[row, col] = 3;
		
		row = Random.Range(0, rowSize);
		col = Random.Range(0, colSize);
		stateBoard[row, col] = Random.Range(1, 3);
		if (stateBoard[row, col] == 2)
			stateBoard[row, col] = 3;
	}
	
	private void RotateObjectInTermsOfStateBoard () {
		if (!isInit)
			return;
		
		for (int row = 0; row < rowSize; row++) {
			CircuitRow circuitRow = board[row];
			for (int j = 0; j < colSize; j++) {
				GameObject obj = circuitRow.circuitUnits[j].circuitObj;
				if (obj == null)
					continue;
				
				// Turns 90 degrees per quarter turn along the coefficient's axes, e.g. state 3
				// with Vector3.up turns 270 degrees about y.
				obj.transform.Rotate(
					rotationCoefficient.x * 90.0f * stateBoard[row, j], 
					rotationCoefficient.y * 90.0f * stateBoard[row, j], 
					rotationCoefficient.z * 90.0f * stateBoard[row, j]);
			} // for (int j = 0; j < colSize; j++) 
		} // for (int row = 0; row < rowSize; row++)
	}

	private bool CheckAnswerCorrect () {
		for (int i = 0; i < rowSize; i++)
			for (int j = 0; j < colSize; j++) {
				
				// A STRAIGHT unit at a half turn counts as solved, as does any cell at 0; any
				// other state fails the check.
				if (typeBoard[i, j] == CircuitType.STRAIGHT && stateBoard[i, j] == 2) 
					continue;
				
				if (stateBoard[i, j] != 0) 
					return false;
			}
		
		return true;
	}

}
