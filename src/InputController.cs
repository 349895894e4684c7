/*
 * Polls Unity input each frame and broadcasts Back, Jump, HoldDown and HoldUp events to registered
 * listeners. It also counts which half of the screen each jump press lands on. The counts are kept
 * in PlayerPrefs across sessions, and once they reach 200 an analytics event is logged when a game
 * ends. Awake sets the static Instance, and Start subscribes to the game-ended event.
 */
using System.Collections.Generic;
using UnityEngine;

public class InputController : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it is null before any InputController awakes, and a later one replaces
	/// it.
	/// </summary>
	public static InputController Instance {
		get {
			return instance;
		}
	}
	
	public const string JumpButton = "jump";
	public const string BackButton = "back";
	
	private static InputController instance;
	
	private bool previouslyHeldDown;
	public bool inputEnaled = true;
	
	/// <summary>
	/// Events reach listeners in the order they were added. Duplicates are allowed.
	/// </summary>
	private LinkedList<IInputListener> inputListeners = new LinkedList<IInputListener>();

	private const string LeftTapsKey = "LeftTaps";
	private const string RightTapsKey = "RightTaps";

	private int leftTaps = 0;
	private int rightTaps = 0;
	
	public void AddInputListener(IInputListener listener){
		this.inputListeners.AddLast (listener);
	}
	
	public void RemoveInputListener(IInputListener listener){
		this.inputListeners.Remove (listener);
	}
	
	private void Awake(){
		instance = this;
		leftTaps = PlayerPrefs.GetInt(LeftTapsKey, 0);
		rightTaps = PlayerPrefs.GetInt(RightTapsKey, 0);
	}

	void Start(){
		if (GameController.Instance != null) {
			GameController.Instance.onGameEnded += OnGameEnded;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// This check comes before the inputEnaled test, so Back fires even while input is
		// disabled.
		if(Input.GetButtonDown(BackButton)){
			InputOccured(InputEventType.Back);
		}

		if (!inputEnaled)
			return;

		if (PlatformChecker.PlatformType == PlatformTypes.BaiDu && GameController.Instance != null)
		{
			if (GameController.Instance.state == GameState.Initialized
				|| GameController.Instance.state == GameState.BallAppeared)
			{
				Vector3 pos = Input.mousePosition;

				// For example, a Screen.height of 1000 gives a corner region 424 high and about
				// 215 wide. A press there skips jump and hold handling for this frame, and
				// previouslyHeldDown is left unchanged.
				float barrageHeight = 0.424f * Screen.height;
				float barrageWidth = 0.507f * barrageHeight;

				//底部弹幕区域
				if (pos.x < barrageWidth && pos.y < barrageHeight)
				{
					return;
				}
			}
		}

		if(Input.GetButtonDown(JumpButton)){
			TapSideStatistics(Input.mousePosition);
			InputOccured(InputEventType.Jump);
		}
		
		bool curHeldDown = Input.GetButton(JumpButton);
		// HoldDown fires only on the first held frame after an unheld one. HoldUp fires only on
		// the first frame after release.
		if(!previouslyHeldDown){
			if(curHeldDown){
				InputOccured(InputEventType.HoldDown);
			}
		}
		
		if(previouslyHeldDown && !curHeldDown){
			InputOccured(InputEventType.HoldUp);
		}
		previouslyHeldDown = curHeldDown;
	}
	
	private void InputOccured(InputEventType type){
		foreach(IInputListener listener in this.inputListeners){
			listener.InputOccured(type);
		}
	}

	private void OnGameEnded(bool success)
	{
		// For example, 150 left and 60 right taps give 210, so TapSide_Left is logged and both
		// counts reset. A tie logs Right.
		if (leftTaps + rightTaps >= 200)
		{
			if (leftTaps > rightTaps)
			{
				AnalyticsManager.CheckedLogEvent("TapSide_Left", null);
			}
			else
			{
				AnalyticsManager.CheckedLogEvent("TapSide_Right", null);
			}
			leftTaps = 0;
			rightTaps = 0;
		}

		PlayerPrefs.SetInt(LeftTapsKey, leftTaps);
		PlayerPrefs.SetInt(RightTapsKey, rightTaps);
		PlayerPrefs.Save();
	}

	private void TapSideStatistics(Vector2 tapPoint)
	{
		// Screen.width / 2 is integer division. A width of 1081 gives 540, so x = 540.5 counts as
		// right.
		if (tapPoint.x < Screen.width / 2)
		{
			leftTaps++;
		}
		else
		{
			rightTaps++;
		}
	}
}
