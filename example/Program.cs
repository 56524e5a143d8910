// The start. It does the engine's part and no more: it builds the objects that a scene would hold,
// adds the game's components, runs frames and prints what the stand-ins hold.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// This text is printed after any error or unknown command, and Main then returns exit code 2.
	/// </summary>
	private const string Usage = "usage: draw X,Y,Z X,Y,Z [X,Y,Z ...] [--width W] [--template PATH] | keys X,Y [X,Y ...]"
		+ " | splash [--wait S] [--hide S] | gold N | json | coin completed|failed | revive completed|failed | native W H";

	public static int Main(string[] args)
	{
		// Point splits on commas, so numbers must use a dot as the decimal separator. With the
		// invariant culture, "1.5,2" parses as (1.5, 2, 0) on any machine, and printed floats use
		// dots too.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		try
		{
			// With no arguments the switch gets "", which matches no case and falls through to the
			// usage text.
			switch (args.Length > 0 ? args[0] : "")
			{
				case "draw":
					Draw(args);
					return 0;
				case "keys":
					Keys(args);
					return 0;
				case "splash":
					Splash(args);
					return 0;
				case "gold":
					GameObject gold = new GameObject("GoldTest");
					gold.AddComponent<GoldTest>().goldTest = int.Parse(args[1]);
					// Run(0) still runs one frame, in which the new component gets its Start and
					// Update before the gold is printed.
					Engine.Run(0);
					Console.WriteLine("LocalDB.gold " + LocalDB.gold);
					return 0;
				case "json":
					new GameObject("TestJson").AddComponent<TestJson>();
					Engine.Run(0);
					return 0;
				case "coin":
				case "revive":
					RewardAd(args);
					return 0;
				case "native":
					// Global.ShowNativeLevel chooses its ad layout from the screen size, so both
					// sides are set before the call.
					Screen.width = int.Parse(args[1]);
					Screen.height = int.Parse(args[2]);
					Global.ShowNativeLevel();
					return 0;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.Error.WriteLine(e.Message);
		}
		Console.Error.WriteLine(Usage);
		return 2;
	}

	/// <summary>
	/// Returns the argument after the first occurrence of name, or null when it is absent. A name
	/// given as the last argument throws IndexOutOfRangeException, which Main reports.
	/// </summary>
	private static string Option(string[] args, string name)
	{
		int at = Array.IndexOf(args, name);
		return at >= 0 ? args[at + 1] : null;
	}

	/// <summary>
	/// "3,4" gives (3, 4, 0) and "3,4,5" gives (3, 4, 5). Parts past the third are ignored, and a
	/// single number throws IndexOutOfRangeException.
	/// </summary>
	private static Vector3 Point(string text)
	{
		float[] v = text.Split(',').Select(float.Parse).ToArray();
		return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
	}

	private static void Draw(string[] args)
	{
		List<Vector3> points = new List<Vector3>();
		for (int i = 1; i < args.Length; i++)
		{
			// An option takes the next argument as its value, so both are skipped and "--width 4"
			// is not read as a point.
			if (args[i].StartsWith("--"))
			{
				i++;
				continue;
			}
			points.Add(Point(args[i]));
		}
		GameObject lines = new GameObject("Lines");
		DrawLine drawLine = lines.AddComponent<DrawLine>();
		// One frame lets DrawLine run its Start before the width and segments are set.
		Engine.Run(0);
		string width = Option(args, "--width");
		if (width != null)
		{
			drawLine.SetLineWidth(float.Parse(width));
		}
		string template = Option(args, "--template");
		// Consecutive points are joined, so three points give two segments and a single point
		// draws none.
		for (int i = 1; i < points.Count; i++)
		{
			if (template != null)
			{
				drawLine.Draw(template, points[i - 1], points[i]);
			}
			else
			{
				drawLine.Draw(points[i - 1], points[i]);
			}
		}
		foreach (Transform child in lines.transform)
		{
			LineRenderer line = child.GetComponent<LineRenderer>();
			Console.WriteLine(child.gameObject.name + " " + line.points[0] + " " + line.points[1]
				+ " width " + line.startWidth + " useWorldSpace " + line.useWorldSpace);
		}
		// Destroy waits for the end of a frame, so a frame must run before the children are
		// counted.
		drawLine.DestroyLineObjs();
		Engine.Run(0);
		Console.WriteLine("children left: " + lines.transform.Cast<Transform>().Count());
	}

	private static void Keys(string[] args)
	{
		GameObject car = new GameObject("mycar");
		new GameObject("Keys").AddComponent<KeyTest>();
		foreach (string text in args.Skip(1))
		{
			Vector3 at = Point(text);
			// The click is queued, and the frame that follows sees it in its OnGUI pass. In the
			// first frame KeyTest gets its Start before that pass, so the first click already
			// counts.
			Engine.Click(at.x, at.y);
			Engine.Run(0);
			Console.WriteLine("click " + text + ": mycar at " + car.transform.position);
		}
	}

	/// <summary>
	/// The splash scene's tree: "Splash" with SplashTelecom and AsyncLoader, its children "Telecom"
	/// (UISprite) and "Taltetix", whose children are "Logo" (UISprite) and "Label".
	/// </summary>
	public static SplashTelecom BuildSplash(string wait, string hide)
	{
		GameObject root = new GameObject("Splash");
		SplashTelecom splash = root.AddComponent<SplashTelecom>();
		root.AddComponent<AsyncLoader>();
		// AddComponent has already run Awake, but Start waits for the first frame, so times set
		// here are in place by then. A null option keeps the component's own value.
		if (wait != null)
		{
			splash.WaitTime = float.Parse(wait);
		}
		if (hide != null)
		{
			splash.HideTime = float.Parse(hide);
		}
		Child(root, "Telecom").AddComponent<UISprite>();
		GameObject taltetix = Child(root, "Taltetix");
		Child(taltetix, "Logo").AddComponent<UISprite>();
		Child(taltetix, "Label");
		return splash;
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// The parent setter keeps the world position; both objects start at the origin, so the
		// child's local position is zero.
		child.transform.parent = parent.transform;
		return child;
	}

	private static void Splash(string[] args)
	{
		Transform root = BuildSplash(Option(args, "--wait"), Option(args, "--hide")).transform;
		UISprite telecom = root.Find("Telecom").GetComponent<UISprite>();
		UISprite logo = root.Find("Taltetix").Find("Logo").GetComponent<UISprite>();
		Transform label = root.Find("Taltetix").Find("Label");
		float start = Time.realtimeSinceStartup;
		// Prints a line about every half second until "Splash" is gone from the scene or inactive,
		// or until 15 seconds have passed.
		do
		{
			Engine.Run(0.5f);
			Console.WriteLine(string.Format("{0,4:F1} s  Telecom alpha {1:F2} active {2}  Logo alpha {3:F2}  Label x {4:F1}",
				Time.realtimeSinceStartup - start, telecom.alpha, telecom.gameObject.activeSelf, logo.alpha, label.localPosition.x));
		}
		while (GameObject.Find("Splash") != null && Time.realtimeSinceStartup - start < 15);
		Console.WriteLine("Splash in the scene: " + (GameObject.Find("Splash") != null));
	}

	private static void RewardAd(string[] args)
	{
		// Any other result throws ArgumentException, which Main turns into the usage text.
		RiseSdk.AdEventType result = args[1] == "completed" ? RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_COMPLETED
			: args[1] == "failed" ? RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_FAILED
			: throw new ArgumentException("the ad's result is completed or failed");
		Action<int> callback = value => Console.WriteLine(args[0] + " callback: " + value);
		if (args[0] == "coin")
		{
			Global.getFreeCoin(callback);
		}
		else
		{
			Global.getFreeRevive(callback);
		}
		RiseSdkListener.OnAdEvent(result, 0, "", 0);
	}
}
