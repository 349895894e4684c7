/// <summary>
/// The callback InputController uses to hand input events to registered listeners.
/// </summary>
public interface IInputListener {
	void InputOccured(InputEventType type);
}
