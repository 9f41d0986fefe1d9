// Starts the scene through play/ in a data folder of its own and drives it with play's commands,
// keeping what the game printed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameSession : IDisposable
{
	private readonly StringWriter m_output = new StringWriter();
	private readonly TextWriter m_console = Console.Out;

	public string DataDir { get; }

	public GameSession(string data_dir = null)
	{
		DataDir = data_dir ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		Environment.SetEnvironmentVariable("GAME_SEED", "7");
		Console.SetOut(m_output);
		Play.start();
	}

	// Runs commands, one a line; returns what the game printed while they ran.
	public string Run(params string[] commands)
	{
		int from = m_output.GetStringBuilder().Length;
		foreach (string command in commands) { Play.run(command); }
		return m_output.ToString().Substring(from);
	}

	public string Output { get { return m_output.ToString(); } }

	// The number the last `show` in the output printed for the object at path.
	public static int Shown(string output, string path)
	{
		return int.Parse(Regex.Matches(output, Regex.Escape(path) + @": (-?\d+)").Last().Groups[1].Value);
	}

	// A start of its own: the start program as a new process in the data folder, fed the commands; its output.
	// The game's static state does not carry over, as it would between two runs in one process.
	public static string RunProgram(string data_dir, params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "Play"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
		};
		start.Environment["GAME_DATA_DIR"] = data_dir;
		start.Environment["GAME_SEED"] = "7";
		using (Process program = Process.Start(start))
		{
			program.StandardInput.Write(string.Join("\n", commands) + "\n");
			program.StandardInput.Close();
			string output = program.StandardOutput.ReadToEnd() + program.StandardError.ReadToEnd();
			program.WaitForExit();
			Assert.Equal(0, program.ExitCode);
			return output;
		}
	}

	public void Dispose() { Console.SetOut(m_console); }
} // GameSession
