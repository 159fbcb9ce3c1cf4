/*
 * Runs a built program in a separate process from a fresh temporary folder and returns its printed
 * lines, so tests can check console output end to end; the folder is removed afterwards even when
 * the run throws.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Tests
{
    /// <summary>
    /// Starts a built program as its users do: its working directory lies the given number of
    /// folders below a temporary folder that holds the input files the test writes.
    /// </summary>
    static class ProgramRunner
    {
        public static string[] Run(Type programType, int depth, params (string Path, string Text)[] files)
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // With depth 3 this is root/run/run/run, so an input written at forrasok/elek.txt sits
            // three levels above the working directory.
            string workingDirectory = Path.Combine(new[] { root }.Concat(Enumerable.Repeat("run", depth)).ToArray());
            Directory.CreateDirectory(workingDirectory);
            foreach (var (path, text) in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, path)));
                File.WriteAllText(Path.Combine(root, path), text);
            }
            try
            {
                var start = new ProcessStartInfo("dotnet", programType.Assembly.Location)
                {
                    WorkingDirectory = workingDirectory,
                    RedirectStandardOutput = true,
                };
                using var process = Process.Start(start);
                // Reading all output before waiting avoids a hang if the child fills the
                // redirected pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new Exception($"{programType.Assembly.GetName().Name} exited with {process.ExitCode}");
                // TrimEnd drops the final newline, so the array has no empty last element.
                return output.TrimEnd().Split(Environment.NewLine);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
