/// <summary>
/// The kinds of input event handed to IInputListener.InputOccured.
/// </summary>
public enum InputEventType {
	Jump,
	Back,
	HoldDown,
	HoldUp
}
