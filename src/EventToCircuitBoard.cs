/*
 * Forwards each received event to CircuitBoard.DoEvent, turning the one-based row and col into
 * indices, so row 1, col 1 presses cell [0, 0].
 */
using UnityEngine;

public class EventToCircuitBoard : SS.EventListener
{
	public CircuitBoard circuitBoard;
	public int row;
	public int col;

	protected override void OnEvent(string eventID, Object origSrc, bool paramBool, string paramString,  ref System.Object paramRef, params object [] paramExtra)
	{
		if (circuitBoard != null)
			circuitBoard.DoEvent(row-1, col-1);
	}

}
