using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example program with commands, one a line, and reads what it prints.</summary>
static class Igra {
	public static string NoviFolder() {
		string d = Path.Combine(Path.GetTempPath(), "igra-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(d);
		return d;
	}

	/// <summary>A data folder after two runs, so the next run is the third launch (paljenje 4).</summary>
	public static string ThirdLaunch() {
		string folder = NoviFolder();
		Run(folder);
		Run(folder);
		return folder;
	}

	public static string Play(params string[] commands) { return Run(NoviFolder(), commands); }

	/// <summary>One run of the program on that data folder, as the README starts it.</summary>
	public static string Run(string folder, params string[] commands) {
		ProcessStartInfo psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = folder };
		psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		psi.Environment["GAME_DATA_DIR"] = folder;
		using (Process p = Process.Start(psi)) {
			p.StandardInput.Write(string.Join("\n", commands) + "\n");
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	/// <summary>The lines that show prints for that object, in order.</summary>
	public static string[] Shows(string output, string name) {
		return output.Split('\n').Where(l => l.StartsWith(name + ": ")).ToArray();
	}
	public static string Show(string output, string name) { return Shows(output, name).Last(); }
	/// <summary>A pref's value as the last prefs command printed it, or null.</summary>
	public static string Pref(string output, string key) {
		return output.Split('\n').Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).LastOrDefault();
	}
	public static string[] Repeat(int times, params string[] commands) { return Enumerable.Repeat(commands, times).SelectMany(c => c).ToArray(); }
	public static string[] Level(int n, params string[] commands) { return new[] { "tap DuggmeMedved" + n, "wait 1.2" }.Concat(commands).ToArray(); }
}
