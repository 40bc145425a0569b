using System;
using UnityEngine;

namespace Game.Example
{
	/// <summary>
	/// Plays the engine's part: builds what a scene would hold, runs the frames and plays a round,
	/// printing what happens.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			int count = 5;
			if (args.Length > 0 && (!int.TryParse(args[0], out count) || count < 2))
			{
				Console.WriteLine("Usage: dotnet run --project example [number of moms, two or more]");
				return;
			}

			ExampleScene.CreateManager(3, 2, 2, 3, 2);
			ExampleScene.CreateCameraAndPlayer();
			ExampleMom[] moms = new ExampleMom[count];
			for (int i = 0; i < count; ++i)
			{
				moms[i] = ExampleScene.CreateMom("mom " + i, new Vector3(2 * i, 0, 0));
			}
			Engine.FinishLoading();

			GameMomData round = new MomGenerator(count).GenerateMomData();
			Console.WriteLine(round);
			moms[0].mom.isMainMom = true;
			moms[0].visual.data = round.mainMomData;
			for (int i = 1; i < count; ++i)
			{
				moms[i].visual.data = round.otherMomsData[i - 1];
			}
			foreach (ExampleMom mom in moms)
			{
				Console.WriteLine(mom.mom.name + (mom.mom.isMainMom ? " (main)" : "") + ": " + DescribeSprites(mom));
			}
			Engine.RunFrame();

			Grab(moms[1]);
			Grab(moms[0]);

			Console.WriteLine("Gizmo pass:");
			Engine.DrawGizmos();
		}

		/// <summary>
		/// Grabs the mom and runs frames until she stops being grabbed, printing each change of what
		/// is seen and heard.
		/// </summary>
		private static void Grab(ExampleMom mom)
		{
			bool isStopped = false;
			mom.mom.OnStoppedGrabbing += () => isStopped = true;
			mom.mom.Grab();

			// One frame more than the grab lasts shows what she does once let go.
			bool wasStopped;
			string last = "";
			do
			{
				wasStopped = isStopped;
				float x = mom.mom.transform.position.x;
				Engine.RunFrame();
				string now = Describe(mom, mom.mom.transform.position.x != x);
				if (now != last)
				{
					Console.WriteLine(string.Format("  {0:0.00} s: {1}", Time.time, now));
					last = now;
				}
			}
			while (!wasStopped);
			Console.WriteLine(mom.mom.name + " stopped being grabbed; her sprites: " + DescribeSprites(mom));
		}

		private static string Describe(ExampleMom mom, bool isWalking)
		{
			return string.Format("camera priority {0}; fog {1} {2} density {3:0.0}; face {4}; AI {5}; {6}{7}{8}impulses {9}",
				mom.camera.Priority, RenderSettings.fog ? "on" : "off", RenderSettings.fogColor, RenderSettings.fogDensity,
				mom.renderers[6].sprite ? mom.renderers[6].sprite.name : "none", isWalking ? "walking" : "standing",
				mom.goodSound.isPlaying ? "good sound played; " : "", mom.badSound.isPlaying ? "bad sound played; " : "",
				mom.particles.isPlaying ? "particles played; " : "", mom.impulse.impulseCount);
		}

		private static string DescribeSprites(ExampleMom mom)
		{
			string sprites = "";
			foreach (SpriteRenderer renderer in mom.renderers)
			{
				sprites += (sprites == "" ? "" : ", ") + (renderer.sprite ? renderer.sprite.name : "no face");
			}
			return sprites;
		}
	}
}
