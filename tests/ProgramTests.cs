/*
 * Tests the converter end to end by starting the built program as a child process for each case
 * and comparing its exit code and standard output. Every test goes through Run, and each Fact
 * covers one mode or the usage path.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace hexconvetor
{
    public class ProgramTests
    {
        // Main ends through Environment.Exit, so the built program runs as a child process.
        private static (int Code, string Output) Run(params string[] args)
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            // The program is loaded from the test output directory, so it must be built alongside
            // the tests.
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "hexconvetor.dll"));
            foreach (var arg in args)
            {
                info.ArgumentList.Add(arg);
            }
            using var process = Process.Start(info)!;
            // Reading all output before waiting keeps the child from blocking on a full pipe.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // Only trailing '\n' characters are removed, so "FF\n" compares as "FF".
            return (process.ExitCode, output.TrimEnd('\n'));
        }

        [Fact]
        public void Hex2DecReadsSigned64Bit()
        {
            Assert.Equal((0, "255"), Run("hex2dec", "FF"));
            // Sixteen F digits read as a signed 64-bit value give -1.
            Assert.Equal((0, "-1"), Run("hex2dec", "FFFFFFFFFFFFFFFF"));
            Assert.Equal((0, "FFFFFFFFFFFFFFFF"), Run("dec2hex", "-1"));
        }

        [Fact]
        public void Dec2HexPrintsUpperCase()
        {
            Assert.Equal((0, "FF"), Run("dec2hex", "255"));
        }

        [Fact]
        public void Hex2AsciiDecodesPairs()
        {
            Assert.Equal((0, "Hello"), Run("hex2ascii", "48656C6C6F"));
            // An odd digit count must fail with a nonzero exit code.
            Assert.NotEqual(0, Run("hex2ascii", "414").Code);
        }

        [Fact]
        public void Ascii2HexPadsCodesAndReadsBack()
        {
            // The newline, code 10, is padded to "0A".
            Assert.Equal((0, "410A42"), Run("ascii2hex", "A\nB"));
            Assert.Equal((0, "A\nB"), Run("hex2ascii", "410A42"));
        }

        [Fact]
        public void UsageOnWrongArguments()
        {
            // Both no arguments and an unknown mode must exit with 1 and print usage.
            foreach (var args in new[] { new string[0], new[] { "bin2dec", "1" } })
            {
                var (code, output) = Run(args);
                Assert.Equal(1, code);
                Assert.Contains("hexconvetor.exe hex2dec", output);
            }
        }
    }
}
