using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the program, with the scenes as the example builds them.</summary>
public abstract class Game
{
	protected Game()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		Host.quit = false;
		Host.Printed.Clear();
		Host.Seed(7);
		throwTree.canInstantiate = false;
		move.canMove = true;
		foreach (var key in new[] { "HighScore", "ClassicHighScore", "TimeHighScore" }) PlayerPrefs.SetInt(key, 0);
		Scenes.Register();
	}

	protected static GameObject Find(string name) => Host.Objects.First(o => o.name == name);

	protected static void Tap(string name)
	{
		Assert.True(Program.Tap(name), name);
		Host.Run(0.02f);
	}

	protected static void TapOn(GameObject go)
	{
		var p = Camera.main.WorldToScreenPoint(go.transform.position);
		Host.Touch(p.x, p.y);
		Host.Run(0.02f);
	}

	/// <summary>Runs frames until the condition holds, for at most the given time.</summary>
	protected static bool Until(Func<bool> condition, float seconds)
	{
		for (var t = 0f; t < seconds && !condition(); t += 0.02f) Host.Run(0.02f);
		return condition();
	}

	/// <summary>Flaps whenever the bird sinks below the gap of the next tree, until it scores.</summary>
	protected static void FlyToTheFirstGate(birdController bird)
	{
		Host.Touch(400, 240);
		Assert.True(Until(() =>
		{
			var p = bird.transform.position;
			var next = Host.Objects.Where(o => o.name == "tree(Clone)" && o.transform.position.x > p.x - 0.6f).OrderBy(o => o.transform.position.x).FirstOrDefault();
			if (p.y < System.Math.Max((next?.transform.position.y ?? 0) - 0.6f, -1.4f) && bird.rigidbody2D.velocity.y <= 0) Host.Touch(400, 240);
			return bird.Score == 1;
		}, 8));
	}
}
