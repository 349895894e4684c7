// The start: plays the Unity engine's part and no more, one frame for each line of standard input.
using System;
using System.Linq;
using UnityEngine;

if (args.Length > 0)
	PlatformChecker.PlatformType = Enum.Parse<PlatformTypes>(args[0]);
var scene = new GameObject("Game");
scene.AddComponent<InputController>();
scene.AddComponent<GameController>();
scene.AddComponent<StoreItem>();
_ = InteractiveManager.Instance;
var clock = System.Diagnostics.Stopwatch.StartNew();
string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	var numbers = words.Where(w => float.TryParse(w, out _)).Select(float.Parse).ToArray();
	if (numbers.Length >= 2)
		Input.mousePosition = new Vector3(numbers[0], numbers[1]);
	Input.Hold(words.Where(w => !float.TryParse(w, out _)).ToArray());
	Engine.Frame((float)clock.Elapsed.TotalSeconds);
	clock.Restart();
}
