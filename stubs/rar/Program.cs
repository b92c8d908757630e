/*
 * Stand-in for WinRAR's console rar.exe, which RR's dictionary import (Spr01LoadSpr) starts as
 * rar.exe e -y "<archive>" "<folder>". It extracts the archive's files, without their folders,
 * into the folder by running bsdtar (libarchive-tools), and returns bsdtar's exit code.
 */
using System;
using System.Diagnostics;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 4 || args[0] != "e" || args[1] != "-y")
        {
            Console.Error.WriteLine("usage: rar e -y <archive> <folder>");
            return 1;
        }
        string archive = args[2].Replace('\\', '/'), folder = args[3].Replace('\\', '/');
        // -s ",.*/,," drops each entry's folders, as rar's e command does.
        var start = new ProcessStartInfo("bsdtar", "-x -s \",.*/,,\" -f \"" + archive + "\" -C \"" + folder + "\"") { UseShellExecute = false };
        using (Process bsdtar = Process.Start(start))
        {
            bsdtar.WaitForExit();
            return bsdtar.ExitCode;
        }
    }
}
