using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Xunit;

namespace mineTix.Tests
{
    public class PeltaBexTests
    {
        // PeltaBex reads keys with Console.ReadKey, which under Mono needs a terminal: the program runs
        // under script(1), and the test answers Mono's cursor position query ("\x1b[6n") itself.
        [Fact]
        public void KeySentAsReport_StandInAnswerPrinted()
        {
            ProcessStartInfo start = new ProcessStartInfo("script", "-qec \"mono PeltaBex.exe\" /dev/null")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["USBLIBRARY_STANDIN_DEVICE"] = "04D8:7020";
            start.EnvironmentVariables["TERM"] = "xterm";
            StringBuilder output = new StringBuilder();

            Process program = Process.Start(start);
            try
            {
                new Thread(() => { int c; while ((c = program.StandardOutput.Read()) >= 0) lock (output) output.Append((char)c); }) { IsBackground = true }.Start();
                Func<string, bool> printed = text => SpinWait.SpinUntil(() => { lock (output) return output.ToString().Contains(text); }, 20000);

                Assert.True(printed("BeltaraMonitor found") && printed("\x1b[6n"));
                program.StandardInput.Write("\x1b[1;1Ra");
                program.StandardInput.Flush();
                // Key A goes out as byte 1 = 65 with bytes 2 to 64 zero; the stand-in answers "65\r\n".
                Assert.True(printed("a65\r"), output.ToString());
                program.StandardInput.Write("\x1b");
                program.StandardInput.Flush();
                Assert.True(program.WaitForExit(20000));
            }
            finally
            {
                if (!program.HasExited)
                    program.Kill();
                program.Dispose();
            }
        }
    }
}
