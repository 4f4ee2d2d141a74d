/// <summary>
/// Enumeration of collider event types.
/// </summary>
public enum ColliderEventType
{
    /// <summary>
    /// Six names mirror Unity's physics messages; OnUIHover matches no built-in MonoBehaviour
    /// message.
    /// </summary>
    OnCollisionEnter,
    OnCollisionExit,
    OnCollisionStay,
    OnTriggerEnter,
    OnTriggerExit,
    OnTriggerStay,
    OnUIHover
}
