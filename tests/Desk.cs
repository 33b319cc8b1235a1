/*
 * Gives each test its own temporary folder and runs the built program under mono inside it. It
 * feeds a whole script of input lines and returns everything the program printed.
 */
namespace TELTAVIO.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;

    // Starts the built program in a new temporary folder three levels below its own Data folder,
    // so that Main's ..\..\..\Data paths land there, and types the given input.
    class Desk
    {
        /// <summary>
        /// A new GUID for each Desk keeps tests from sharing data files.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "teltavio-" + Guid.NewGuid().ToString("N"));

        public Desk()
        {
            Directory.CreateDirectory(Path.Combine(root, "Data"));
            Directory.CreateDirectory(Path.Combine(root, "a", "b", "c"));
        }

        public void Write(string file, string text) => File.WriteAllText(Path.Combine(root, "Data", file), text);

        public string Read(string file) => File.ReadAllText(Path.Combine(root, "Data", file));

        public string Run(string input, string lang = "en_GB.UTF-8")
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TELTAVIO.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                WorkingDirectory = Path.Combine(root, "a", "b", "c"),
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            // MONO_IOMAP=all lets mono resolve the program's backslash paths, and LANG sets the
            // culture the program sees, which the tests vary to check date reading.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["LANG"] = lang;
            using (Process program = Process.Start(start))
            {
                program.StandardInput.Write(input.Replace("\n", Environment.NewLine));
                // Closing input gives the program end of input after the script. The output is
                // read to the end before WaitForExit so that a full output buffer cannot stall the
                // program.
                program.StandardInput.Close();
                string output = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
                Xunit.Assert.Equal(0, program.ExitCode);
                return output;
            }
        }
    }
}
