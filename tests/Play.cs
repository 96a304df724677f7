using System;
using System.Diagnostics;
using System.IO;

/// <summary>Starts the game in a fresh player process, as the README's start command does, feeds it
/// commands and returns what it printed. Each game gets its own working folder, so its saved data
/// is its own unless a folder is passed again.</summary>
public static class Play
{
    static readonly string PlayerDll = Path.Combine(AppContext.BaseDirectory, "Player.dll");

    public static string NewFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "partygame-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static string Run(string commands, string folder = null)
    {
        var psi = new ProcessStartInfo("dotnet", "\"" + PlayerDll + "\"")
        {
            WorkingDirectory = folder ?? NewFolder(),
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        using (var p = Process.Start(psi))
        {
            p.StandardInput.Write(commands.Replace("\r", ""));
            p.StandardInput.Close();
            var output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    /// <summary>Commands that go from the lobby through game n's intro into its play.</summary>
    public static string ToGame(int n) => "tap setplayerpanel/btn_next\nwait 1.2\n" +
        $"tap selectgamepanel/scv_view/Viewport/Content/item(Clone)#{n - 1}\nwait 0.5\ntap loadingpanel/btn_next\nwait 1\n";

    /// <summary>Commands that drag an owned head of the lobby's grid onto a seat.</summary>
    public static string Seat(int head, int seat) =>
        $"down setplayerpanel/heads/grp_heads/{head}/drag\nmove setplayerpanel/grp_playersshow/seat{seat}\nup setplayerpanel/grp_playersshow/seat{seat}\nwait 0.2\n";

    /// <summary>The last screen the player printed.</summary>
    public static string LastScreen(string output) => Screens(output)[Screens(output).Length - 1];

    /// <summary>Each screen the player printed, without what later commands logged.</summary>
    public static string[] Screens(string output)
    {
        var parts = output.Split("> screen\n");
        var screens = new string[parts.Length - 1];
        for (int i = 1; i < parts.Length; i++)
        {
            int end = parts[i].IndexOf("\n> ", StringComparison.Ordinal);
            screens[i - 1] = end < 0 ? parts[i] : parts[i].Substring(0, end + 1);
        }
        return screens;
    }
}
