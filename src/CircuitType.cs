/// <summary>
/// Enum representing the types of circuits.
/// </summary>
public enum CircuitType
{
    /// <summary>
    /// Implicit values start at 0; reordering changes what Unity-serialized fields hold.
    /// </summary>
    STRAIGHT,
    CURVED
}
