using System.IO;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no objects, at time 0, and builds its scene with the example's builders.
/// </summary>
public abstract class EngineTest {
	protected EngineTest() {
		Engine.Reset();
	}

	protected static string Output(System.Action act) {
		StringWriter output = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(output);
		try {
			act();
		} finally {
			System.Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static void PlayUntil(float time) {
		while (Time.time < time)
			Engine.Frame(0.25f);
	}
}
