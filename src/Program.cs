using System;
using Microsoft.Win32;

namespace TestRegistry
{
    class Program
    {
        static void Main(string[] args)
        {
            // Both arguments are required: the first is a subkey path under HKLM and the second a
            // value name. If either is missing or empty, the program exits with 1.
            if (args.Length < 2 || string.IsNullOrEmpty(args[0]) || string.IsNullOrEmpty(args[1]))
            {
                Environment.ExitCode = 1;
                return;
            }

            // Exit code 0 means the value was found with non-empty text. Every other outcome exits
            // with 1.
            if (QueryReg(args[0], args[1]))
            {
                Environment.ExitCode = 0;
                return;
            }

            Environment.ExitCode = 1;
        }

        public static bool QueryReg(string key, string value)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(value))
            {
                return false;
            }

            // Key is relative to HKLM; a missing key returns null here and denied read access throws a
            // SecurityException, both treated as not found.
            try
            {
                using (RegistryKey localKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key))
                {
                    if (localKey != null)
                    {
                        object valueObj = localKey.GetValue(value);

                        if (valueObj != null)
                        {
                            // The value counts as present only if its string form is non-empty, so
                            // a string value of "" reports false.
                            return !string.IsNullOrEmpty(valueObj.ToString());
                        }
                    }
                }
            }
            catch (System.Security.SecurityException)
            {
            }

            // Reached when the key or value is absent, the text is empty, or read access was
            // denied.
            return false;
        }
    }
}
