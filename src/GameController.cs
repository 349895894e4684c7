/*
 * Advances the game state on the input events it hears as a listener, which it registers in Start
 * after Awake has set the static Instance; a Back while Playing resets the state and reports the
 * ended game through onGameEnded.
 */
using System;
using UnityEngine;

public class GameController : MonoBehaviour, IInputListener {

	public static GameController Instance {
		get {
			return instance;
		}
	}

	private static GameController instance;

	public GameState state = GameState.Initialized;
	/// <summary>
	/// Raised only with false, when Back ends a game that is in progress.
	/// </summary>
	public event Action<bool> onGameEnded;

	private void Awake(){
		instance = this;
	}

	void Start(){
		InputController.Instance.AddInputListener(this);
	}

	public void InputOccured(InputEventType type){
		// From Initialized a Jump gives BallAppeared and then Playing; Jumps while Playing change
		// nothing.
		if (type == InputEventType.Jump && state != GameState.Playing) {
			SetState(state == GameState.Initialized ? GameState.BallAppeared : GameState.Playing);
		} else if (type == InputEventType.Back && state == GameState.Playing) {
			SetState(GameState.Initialized);
			if (onGameEnded != null) {
				onGameEnded(false);
			}
		}
	}

	private void SetState(GameState newState){
		state = newState;
		Debug.Log("GameState: " + state);
	}
}
