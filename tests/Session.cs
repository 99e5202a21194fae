// Test helper: one fresh start of the host in this process, with its own prefs file and seed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each session sets the process-wide ZOMBIE_PREFS and runs in this process, hence no parallel
/// tests in the assembly.
/// </summary>
public class Session
{
	public readonly string prefs;
	readonly StringWriter output = new StringWriter();
	int read;
	public Game game;

	public Session(string prefsFile = null, bool debugInfo = false, int seed = 1)
	{
		// A new temp file gives each session its own prefs. Passing an existing path starts on
		// that session's saved prefs.
		prefs = prefsFile ?? Path.Combine(Path.GetTempPath(), "za-test-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("ZOMBIE_PREFS", prefs);
		game = new Game(output) { debugInfo = debugInfo };
		game.Start(seed);
	}

	// runs the commands, returns what they printed
	public string Run(params string[] commands)
	{
		foreach (string c in commands) game.Run(c);
		// read marks how much output has been returned, so each call returns only the new text.
		string all = output.ToString(), now = all.Substring(read);
		read = all.Length;
		return now;
	}

	/// <summary>
	/// The trailing \r is trimmed, so line patterns match on either line ending.
	/// </summary>
	public List<string> Screen() { return Run("screen").Split('\n').Select(l => l.TrimEnd('\r')).Where(l => !l.StartsWith(">")).ToList(); }

	// the X Y of the first screen line that starts with the text
	public string At(string start)
	{
		string line = Screen().FirstOrDefault(l => l.StartsWith(start));
		Assert.True(line != null, "not on screen: " + start);
		Match m = Regex.Match(line, @" at (-?\d+),(-?\d+)");
		return m.Groups[1].Value + " " + m.Groups[2].Value;
	}

	public string Tap(string start) { return Run("tap " + At(start), "wait 1"); }
}
