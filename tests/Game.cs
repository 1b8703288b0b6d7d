using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Plays the game from a scene as the start does, with its own PlayerPrefs file, reading what it writes and draws.
public abstract class Game : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Resets the static state that an earlier test may have changed, such as a timeScale left at 0
	/// by a pause.
	/// </summary>
	protected Game() {
		PlayerPrefs.file = Path.GetTempFileName();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Engine.quit = false;
		Console.SetOut(output);
	}

	public void Dispose() {
		Console.SetOut(console);
		File.Delete(PlayerPrefs.file);
	}

	/// Runs the player's commands and returns what was written since the last call, a "screen" command's lines among them.
	protected string Do(params string[] commands) {
		foreach (var command in commands) Host.Command(command);
		var written = output.ToString();
		// Clearing the buffer makes the next call return only newer output.
		output.GetStringBuilder().Clear();
		return written;
	}

	protected string Start(string scene, params string[] commands) {
		Host.Start(scene);
		return Do(commands);
	}

	protected static int Count(string text, string line) {
		// Counts only lines that equal the given line exactly.
		return text.Split(Environment.NewLine).Count(l => l == line);
	}

	protected static GameObject Bird(string name) {
		return Engine.objects.FirstOrDefault(o => o.name.StartsWith(name) && o.tag == "enemy");
	}

	/// Steps frames until a bird of that name is flying (its Start has run).
	protected static GameObject WaitFor(string name) {
		while (Bird(name) == null) Engine.Step();
		return Bird(name);
	}
}
