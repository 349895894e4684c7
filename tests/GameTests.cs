/*
 * Tests the game against the Unity stub: each test builds a fresh scene object with the three
 * controllers, clears PlayerPrefs and sends Console output to a StringWriter so log lines can be
 * counted. It then runs one frame so Start registers GameController, and Dispose removes the
 * object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : IDisposable, IInputListener
{
	readonly GameObject scene = new GameObject("Game");
	readonly StringWriter log = new StringWriter();
	readonly List<InputEventType> heard = new();

	public GameTests()
	{
		PlatformChecker.PlatformType = PlatformTypes.Default;
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
		scene.AddComponent<InputController>();
		scene.AddComponent<GameController>();
		scene.AddComponent<StoreItem>();
		InputController.Instance.AddInputListener(this);
		Frame(900, 100);
	}

	public void Dispose() => UnityEngine.Object.Destroy(scene);
	public void InputOccured(InputEventType type) => heard.Add(type);

	void Frame(float x, float y, params string[] held) { Input.mousePosition = new Vector3(x, y); Input.Hold(held); Engine.Frame(0.02f); }
	void Tap(float x = 900, float y = 100) { Frame(x, y, "jump"); Frame(x, y); }
	void Back() { Frame(900, 100, "back"); Frame(900, 100); }
	/// <summary>
	/// Counts matches, since the split yields one piece more than there are matches.
	/// </summary>
	int Logged(string text) => log.ToString().Split(text).Length - 1;

	[Fact]
	public void InputEventsReachListenersAndOnlyBackPassesWhileDisabled()
	{
		Tap();
		InputController.Instance.inputEnaled = false;
		Frame(900, 100, "jump", "back");
		Frame(900, 100);
		InputController.Instance.inputEnaled = true;
		InputController.Instance.RemoveInputListener(this);
		Tap();
		// One enabled tap gives Jump, HoldDown and HoldUp; while disabled only Back gets through,
		// and after removal the last tap reaches nothing.
		Assert.Equal(new[] { InputEventType.Jump, InputEventType.HoldDown, InputEventType.HoldUp, InputEventType.Back }, heard);
	}

	[Fact]
	public void JumpsStartTheGameAndBackWhilePlayingEndsIt()
	{
		bool? ended = null;
		GameController.Instance.onGameEnded += success => ended = success;
		Back();
		Tap();
		Tap();
		Tap();
		Assert.Equal(GameState.Playing, GameController.Instance.state);
		Assert.Null(ended);
		Back();
		Assert.Equal(GameState.Initialized, GameController.Instance.state);
		Assert.False(ended);
	}

	[Fact]
	public void BaiDuDropsBarrageTapsUntilPlaying()
	{
		PlatformChecker.PlatformType = PlatformTypes.BaiDu;
		// On BaiDu the taps at x = 100 before Playing are dropped, so only the two taps at 900 and
		// the last tap count as Jumps.
		Tap(100, 100);
		Tap();
		Tap(100, 100);
		Assert.Equal(GameState.BallAppeared, GameController.Instance.state);
		Tap();
		Tap(100, 100);
		Assert.Equal(3, heard.Count(t => t == InputEventType.Jump));
	}

	[Fact]
	public void TapSideIsSentAndResetAfter200TapsAtGameEnd()
	{
		for (int i = 0; i < 199; i++) Tap(100, 100);
		Back();
		Assert.Equal(0, Logged("TapSide"));
		Assert.Equal(199, PlayerPrefs.GetInt("LeftTaps"));
		// Two more taps make 201, so this Back sends the left-majority event and clears both
		// counters, which 199 did not.
		Tap();
		Tap();
		Back();
		Assert.Equal(1, Logged("TapSide_Left"));
		Assert.Equal(0, PlayerPrefs.GetInt("LeftTaps") + PlayerPrefs.GetInt("RightTaps"));
		for (int i = 0; i < 200; i++) Tap();
		Back();
		Assert.Equal(1, Logged("TapSide_Right"));
	}

	[Fact]
	public void UnpaidPurchaseCallsBackFalseAndGrantsNothing()
	{
		bool? paid = null;
		InteractiveManager.Instance.purchase("coin1000", success => paid = success);
		// The callback has already run with false when purchase returns, since the stub activity
		// fails the order at once.
		Assert.False(paid);
		Assert.Equal(0, PlayerPrefs.GetInt(InteractiveManager.Instance.playerPrefsAdd("Coin")));
	}

	[Fact]
	public void PaidSupplementedAndRedeemedItemsAreGrantedUnderThePlayersKey()
	{
		InteractiveManager.userid = "p1";
		InteractiveManager bridge = InteractiveManager.Instance;
		bridge.BuySuccess("shieldForever");
		bridge.BuySuccess("shieldForever");
		bridge.BuDan("coin1000");
		bridge.BuDan_1();
		bridge.ExchangeSuccess("openAllMap");
		bridge.ExchangeSuccess("FreePoint");
		// Two shield grants of 3 add up to 6; each key carries the player id set above.
		Assert.Equal(new[] { 6, 1000, 1, 1 }, new[] { "ShieldForever_p1", "Coin_p1", "OpenAllMap_p1", "FreePoint_p1" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void SupplementPurchaseIsAskedFor20SecondsAfterTheBridgeStarts()
	{
		scene.AddComponent<InteractiveManager>();
		// One 20-second frame advances Engine time by 20, so anything Invoked up to 20 seconds
		// ahead before this frame falls due within it.
		Engine.Frame(20);
		Assert.Contains("No order waits", log.ToString());
	}
}
