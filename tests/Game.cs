using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One device: launches of the start (the example program) in a folder of their own, where the
/// player prefs stay from one launch to the next.
/// </summary>
class Game
{
    public const string Play = "call UIControl.ButtonResume\nwait 1";
    public const string Fire = "press\nrelease\nwait 0.1";
    public const string Win = Fire + "\nhit\nwait 4";
    // The lose window comes 1 s after the shell lands (2 s while the tutorial slows time), its
    // banner 2.3 s later.
    public const string Miss = Fire + "\nground\nwait 6";

    public readonly string Folder = Directory.CreateTempSubdirectory("cannon-game-").FullName;
    public string Language = "C.UTF-8";
    public string[] Screen = new string[0];

    // Runs one launch with these commands; fails on any error the scripts logged.
    public string Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = Folder, RedirectStandardInput = true, RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        foreach (string size in Screen)
            start.ArgumentList.Add(size);
        start.Environment["LANG"] = Language;
        start.Environment.Remove("LC_ALL");
        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(string.Join("\n", commands) + "\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.DoesNotContain("Error:", output);
            return output;
        }
    }

    // What each show printed, in order.
    public static string[] Shows(string output)
    {
        return output.Split("\nscene ").Skip(1).ToArray();
    }

    public static int Count(string text, string line)
    {
        return Regex.Matches(text, "^" + Regex.Escape(line), RegexOptions.Multiline).Count;
    }

    // Misses until the rewarded videos have paid these shells, five misses for ten.
    public static string Earn(int shells)
    {
        string miss = Fire + "\nground\nwait 2.5\ncall UIControl.ButtonRetry\nwait 1";
        return Play + "\n" + string.Join("\n", Enumerable.Repeat(miss, shells / 2)) + "\nwait 3";
    }
}
