using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each destroying what it made.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
	/// <summary>
	/// What the action writes to standard output, where Debug.Log goes.
	/// </summary>
	public static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			// Restored in finally, so a failing action still leaves later output on the real
			// console.
			Console.SetOut(console);
		}
		return log.ToString();
	}

	private static void DestroyNow(params GameObject[] objects)
	{
		foreach (GameObject obj in objects)
		{
			UnityEngine.Object.Destroy(obj);
		}
		// Destroy is deferred to the end of a frame, and this one frame carries it out.
		Engine.Run(0);
	}

	[Fact]
	public void DrawLineBuildsSegmentsAndDestroysThem()
	{
		GameObject lines = new GameObject("Lines");
		// The parent sits at x = 5, yet the segments keep the given points and a local position of
		// zero.
		lines.transform.position = new Vector3(5, 0, 0);
		DrawLine drawLine = lines.AddComponent<DrawLine>();
		drawLine.SetLineWidth(4);
		// Before its Start, as from another object's Start.
		drawLine.Draw(new Vector3(0, 0, 0), new Vector3(1, 2, 0));
		Engine.Run(0);
		drawLine.Draw(new Vector3(1, 2, 0), new Vector3(3, 1, 0));

		LineRenderer[] segments = lines.transform.Cast<Transform>().Select(t => t.GetComponent<LineRenderer>()).ToArray();
		Assert.Equal(new[] { "LineSeg0", "LineSeg1" }, segments.Select(s => s.gameObject.name));
		Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(1, 2, 0) }, segments[0].points);
		Assert.Equal(new[] { new Vector3(1, 2, 0), new Vector3(3, 1, 0) }, segments[1].points);
		Assert.All(segments, s => Assert.Equal(4f, s.startWidth));
		Assert.All(segments, s => Assert.Equal(Vector3.zero, s.transform.localPosition));

		drawLine.DestroyLineObjs();
		Engine.Run(0);
		Assert.Empty(lines.transform);
		// The instance stays until its object is destroyed and is null after that.
		Assert.Same(drawLine, DrawLine.GetInstance());
		DestroyNow(lines);
		Assert.Null(DrawLine.GetInstance());
	}

	[Fact]
	public void KeyTestMovesTheCarOnlyFromItsButtons()
	{
		GameObject car = new GameObject("mycar");
		GameObject keys = new GameObject("Keys");
		keys.AddComponent<KeyTest>();
		// A click at (50, 30) moves the car to x = -1, and two clicks at (50, 80) bring it to -1 +
		// 1 + 1 = 1. A click at (200, 30) hits no button and leaves it where it is.
		Engine.Click(50, 30);
		Engine.Run(0);
		Assert.Equal(new Vector3(-1, 0, 0), car.transform.position);
		Engine.Click(50, 80);
		Engine.Run(0);
		Engine.Click(50, 80);
		Engine.Run(0);
		Assert.Equal(new Vector3(1, 0, 0), car.transform.position);
		Engine.Click(200, 30);
		Engine.Run(0);
		Assert.Equal(new Vector3(1, 0, 0), car.transform.position);
		DestroyNow(car, keys);
	}

	[Fact]
	public void SplashHandsOverToTheMainMenu()
	{
		// The wait time is 2 s and the hide time 0.2 s; the loop gives the hand-over up to 10 s in
		// steps of 0.1 s.
		SplashTelecom splash = Program.BuildSplash("2", "0.2");
		GameObject telecom = splash.transform.Find("Telecom").gameObject;
		Transform label = splash.transform.Find("Taltetix").Find("Label");
		AsyncLoader loader = splash.GetComponent<AsyncLoader>();
		float start = Time.realtimeSinceStartup;
		string log = Capture(() =>
		{
			while (GameObject.Find("Splash") != null && Time.realtimeSinceStartup - start < 10)
			{
				Engine.Run(0.1f);
			}
		});
		Assert.Null(GameObject.Find("Splash"));
		Assert.False(telecom.activeSelf);
		Assert.Equal(new Vector3(0, 0, 0), label.localPosition);
		// An AsyncOperation is done one frame after it was made, so it is done by the time the
		// splash has gone.
		Assert.True(loader.async.isDone);
		Assert.Equal("LoadLevelAdditiveAsync MainMenu", log.Trim());
	}

	[Fact]
	public void GoldTestAddsToTheSavedGold()
	{
		// The gold saved by earlier runs is read from PlayerPrefs.txt, so the test checks the
		// increase rather than a fixed value.
		int before = LocalDB.gold;
		GameObject gold = new GameObject("GoldTest");
		gold.AddComponent<GoldTest>().goldTest = 100;
		Engine.Run(0);
		Assert.Equal(before + 100, LocalDB.gold);
		Assert.Equal(before + 100, PlayerPrefs.GetInt("gold", -1));
		// Reading the file shows that Save wrote the value, not only the in-memory copy.
		Assert.Contains("gold=" + (before + 100), File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt")));
		DestroyNow(gold);
	}

	[Fact]
	public void TestJsonLogsTheSameJsonFromBothLibraries()
	{
		GameObject json = new GameObject("TestJson");
		json.AddComponent<TestJson>();
		string[] log = Capture(() => Engine.Run(0)).Split(Environment.NewLine);
		// The same JSON line must appear twice, once from each library.
		Assert.Equal(2, log.Count(l => l == "{\"name\":\"sampleplayer\",\"score\":1000,\"flag\":true}"));
		Assert.Contains("System.Text.Json.JsonElement", log);
		Assert.Contains("LitJson.JsonData", log);
		DestroyNow(json);
	}
}
