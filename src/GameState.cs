/// <summary>
/// The three game states, in the order that Jump steps GameController through them.
/// </summary>
public enum GameState {
	Initialized,
	BallAppeared,
	Playing
}
