// Stand-in for the game's own programs, which can't be had here: the client (LINALL.BIN), the
// resource launcher and the game's own resource launcher (MJOrgnLauncher), and the FastPing installer.
// Copied under those names (Mono runs a managed executable whatever its name), each copy appends
// its name and command line to game.log beside it. Started with /taiwan, as the resource launchers
// are, it applies the unpacked patch: it moves the files out of data, image, UI and sprite into
// applied/, leaving those folders empty as the launcher waits for.
using System;
using System.IO;

static class Program
{
    static readonly string[] Folders = { "data", "image", "UI", "sprite" };

    static void Main(string[] args)
    {
        string self = Environment.GetCommandLineArgs()[0];
        string folder = Path.GetDirectoryName(Path.GetFullPath(self));
        File.AppendAllText(Path.Combine(folder, "game.log"),
                Path.GetFileName(self) + " " + string.Join(" ", args) + Environment.NewLine);
        if (Array.IndexOf(args, "/taiwan") < 0)
            return;
        foreach (string name in Folders)
        {
            string from = Path.Combine(folder, name);
            if (!Directory.Exists(from))
                continue;
            string to = Path.Combine(folder, "applied", name);
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                string target = Path.Combine(to, Path.GetFileName(file));
                File.Delete(target);
                File.Move(file, target);
            }
        }
    }
}
