// Plays the game as a player does: starts the host (Host.exe under Mono) on a player folder,
// types the commands and returns what it printed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

static class HostSession
{
    /// <summary>A new, empty player folder.</summary>
    public static string NewPlayer()
    {
        string folder = Path.Combine(Path.GetTempPath(), "knife-player-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>Runs one launch of the game on the player folder and returns its output.</summary>
    public static string Play(string player, params string[] commands) => Play(player, null, commands);

    public static string Play(string player, Action<ProcessStartInfo> setup, params string[] commands)
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Host.exe");
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + player + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            WorkingDirectory = player,
        };
        setup?.Invoke(info);
        using (Process p = Process.Start(info))
        {
            var stderr = p.StandardError.ReadToEndAsync();
            foreach (string c in commands) p.StandardInput.WriteLine(c);
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException(output); }
            return output + "\n--- stderr ---\n" + stderr.Result;
        }
    }

    /// <summary>The output of each `show` in a run, in order.</summary>
    public static string[] Shows(string output) =>
        Regex.Matches(output, @"> show\n(.*?)(?=\n> |\n--- stderr)", RegexOptions.Singleline).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

    /// <summary>The output of the last `show` in a run.</summary>
    public static string LastShow(string output) => Shows(output).Last();
}
