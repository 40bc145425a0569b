using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's one scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Runs the scene that ExampleScene builds and reads what it prints.
	/// </summary>
	internal static class TestScene
	{
		/// <summary>
		/// Runs frames until done is true, a thousand at the most.
		/// </summary>
		public static void RunFramesUntil(Func<bool> done)
		{
			for (int frame = 0; frame < 1000 && !done(); ++frame)
			{
				Engine.RunFrame();
			}
			Assert.True(done());
		}

		/// <summary>
		/// What the action prints.
		/// </summary>
		public static string Capture(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}
	}
}
