// The host: does Unity's part for this project and no more. It registers a builder for every scene
// name, loads "00_MainMenu", runs frames and carries out the commands, echoing each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Game drives the engine one command at a time: Start builds the scene registry and loads the
/// menu, Run turns each text line into values on the Input.next* fields followed by Engine.Step
/// calls, and Quit marks the end and saves PlayerPrefs.
/// </summary>
public class Game
{
	/// <summary>
	/// Receives the echo of each command, the engine's log lines, error reports and the screen
	/// dump.
	/// </summary>
	readonly TextWriter output;
	public bool Ended { get; private set; }
	// scene settings that a test may change before Start (GameManager's _debugInfo)
	public bool debugInfo;

	public Game(TextWriter output) { this.output = output; }

	public void Start() { Start(0); }
	/// <summary>
	/// Scenes.Register registers the "00_MainMenu" builder, so it has to run before LoadLevel asks
	/// for that name.
	/// </summary>
	public void Start(int seed)
	{
		Engine.Reset(seed);
		Engine.log = s => output.WriteLine("log: " + s);
		PlayerPrefs.Reload();
		Scenes.Register(this);
		Engine.LoadLevel("00_MainMenu");
	}

	public void Run(string line)
	{
		// A null separator array splits on any whitespace, and empty entries are dropped, so "tap
		// 3 4" gives three words.
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines whose first word starts with # are skipped without an echo.
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		output.WriteLine("> " + string.Join(" ", w));
		// A missing argument makes w[i] throw IndexOutOfRangeException and a non-number makes
		// float.Parse throw FormatException; both are reported and the rest of that command is
		// skipped.
		try
		{
			switch (w[0])
			{
				case "tap": Tap(F(w[1]), F(w[2])); break;
				case "drag": Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
				case "swipe2": Swipe2(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
				case "key":
					if (w[1] != "escape") throw new ArgumentException("unknown key " + w[1]);
					Input.nextEscape = true;
					Frame();
					break;
				// Seconds become frames, rounded to the nearest whole frame: wait 0.5 runs
				// Math.Round(0.5 / FrameTime) frames.
				case "wait": Frames((int)Math.Round(F(w[1]) / Engine.FrameTime)); break;
				case "screen": Screen(); break;
				case "quit": Quit(); break;
				default: output.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (IndexOutOfRangeException) { output.WriteLine("missing arguments: " + line); }
		catch (FormatException) { output.WriteLine("bad number: " + line); }
		// Checked after every command, malformed ones included, so a quit the game requests during
		// a frame ends the session.
		if (Engine.quitRequested) { output.WriteLine("quit"); Quit(); }
	}

	// the game ends: like Unity, the host writes the PlayerPrefs when the application quits
	public void Quit() { Ended = true; PlayerPrefs.Save(); }

	/// <summary>
	/// The invariant culture makes "1.5" parse the same on any system locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	/// <summary>
	/// Commands count y from the top of the screen and Unity's mouse counts it from the bottom:
	/// with a height of 480, y 100 becomes 380.
	/// </summary>
	static Vector2 Pointer(float x, float y) { return new Vector2(x, UnityEngine.Screen.height - y); }

	/// <summary>
	/// Once ended or once the game asks to quit, the remaining frames of a command do nothing.
	/// </summary>
	void Frame() { if (!Ended && !Engine.quitRequested) Engine.Step(); }
	void Frames(int n) { for (int i = 0; i < n && !Engine.quitRequested; i++) Frame(); }

	// the pointer comes over the point a frame before it presses, as a mouse does
	void Tap(float x, float y)
	{
		Input.nextMousePosition = Pointer(x, y);
		Frame();
		Input.nextMouseHeld = true;
		Frame();
		Input.nextMouseHeld = false;
		Frame();
	}

	void Drag(float x1, float y1, float x2, float y2)
	{
		const int steps = 6;
		Input.nextMousePosition = Pointer(x1, y1);
		Frame();
		Input.nextMouseHeld = true;
		for (int i = 0; i <= steps; i++)
		{
			// With 6 steps the loop runs seven held frames, the first exactly at the start point
			// and the last exactly at the end point.
			Input.nextMousePosition = Pointer(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
			Frame();
		}
		Input.nextMouseHeld = false;
		Frame();
	}

	void Swipe2(float x1, float y1, float x2, float y2)
	{
		const int steps = 10;
		const float gap = 100f;
		// last starts at the start point, so the Began touch has a zero delta.
		Vector2 last = Pointer(x1, y1);
		// Twelve frames: i = 0 is Began, 1 to 10 are Moved, and 11 is Ended; k stops at 10, so the
		// Ended touch stays at the end point with a zero delta.
		for (int i = 0; i <= steps + 1; i++)
		{
			int k = Math.Min(i, steps);
			Vector2 p = Pointer(x1 + (x2 - x1) * k / steps, y1 + (y2 - y1) * k / steps);
			TouchPhase phase = i == 0 ? TouchPhase.Began : (i > steps ? TouchPhase.Ended : TouchPhase.Moved);
			Input.nextTouches = new[] {
				new Touch { position = p, deltaPosition = p - last, phase = phase },
				new Touch { position = p + new Vector2(gap, 0), deltaPosition = p - last, phase = phase } };
			last = p;
			Frame();
		}
		// An empty array leaves no touches for the next frame.
		Input.nextTouches = new Touch[0];
		Frame();
	}

	void Screen()
	{
		foreach (string line in Engine.drawn) output.WriteLine(line);
		Camera cam = Camera.main;
		if (cam == null) return;
		foreach (Collider c in Engine.Active<Collider>().Where(c => c.enabled).ToList())
		{
			Vector3 s = cam.WorldToScreenPoint(c.bounds.center);
			// Only colliders in front of the camera (z > 0) whose centre falls inside the screen
			// rectangle are listed.
			if (s.z <= 0 || s.x < 0 || s.x > UnityEngine.Screen.width || s.y < 0 || s.y > UnityEngine.Screen.height) continue;
			// A child collider is named after its root and itself, for example "root/child".
			string name = c.transform.parent == null ? c.gameObject.name : c.transform.root.gameObject.name + "/" + c.gameObject.name;
			// The y coordinate is flipped back to the top-down coordinates the commands use.
			output.WriteLine("object " + name + " at " + Engine.Pixel(s.x) + "," + Engine.Pixel(UnityEngine.Screen.height - s.y));
		}
	}
}
