/*
 * Seeds a throwaway registry with one key holding a text value and an empty value, then runs the
 * built executable under mono with a key path and value name and checks its exit code. The static
 * constructor runs before any test instance, so the child process inherits the variable and reads
 * the same seeded registry.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace TestRegistry.Tests
{
    public class ProgramTests
    {
        static ProgramTests()
        {
            // A fresh folder for Mono's file-backed registry, so the machine's own is never touched.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Vendor\App"))
            {
                key.SetValue("Version", "1.2");
                // An empty string counts as having no text, so this case expects exit code 1 like
                // a missing value.
                key.SetValue("Empty", "");
            }
        }

        /// <summary>
        /// Only a present, non-empty value yields 0; an empty value, a missing value, a missing key
        /// or no value name all yield 1.
        /// </summary>
        [Theory]
        [InlineData(@"'SOFTWARE\Vendor\App' Version", 0)]
        [InlineData(@"'SOFTWARE\Vendor\App' Empty", 1)]
        [InlineData(@"'SOFTWARE\Vendor\App' Missing", 1)]
        [InlineData(@"'SOFTWARE\Vendor\None' Version", 1)]
        [InlineData(@"'SOFTWARE\Vendor\App'", 1)]
        public void ExitCodeTellsWhetherValueHasText(string arguments, int exitCode)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestRegistry.exe");
            // The executable path is double-quoted so a base directory containing spaces stays one
            // argument.
            using (Process process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false }))
            {
                // ExitCode throws while the process is still running, so the wait must come first.
                process.WaitForExit();
                Assert.Equal(exitCode, process.ExitCode);
            }
        }
    }
}
