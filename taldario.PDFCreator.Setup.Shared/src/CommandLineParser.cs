using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared
{
    /// <summary>
    /// Reads the setup's arguments: a switch "/Name" or a value "/Name=Value" (the value may hold further "=").
    /// Names are not case-sensitive; of two arguments with one name the later counts. Other arguments are left out.
    /// </summary>
    public class CommandLineParser
    {
        private readonly Dictionary<string, string> _arguments = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CommandLineParser(string[] args)
        {
            foreach (var arg in args ?? new string[0])
            {
                if (arg == null || arg.Length < 2 || arg[0] != '/')
                    continue;

                var separator = arg.IndexOf('=');
                if (separator < 0)
                    _arguments[arg.Substring(1)] = null;
                else
                    _arguments[arg.Substring(1, separator - 1)] = arg.Substring(separator + 1);
            }
        }

        /// <summary>The argument is given, as a switch or with a value.</summary>
        public bool HasArgument(string name)
        {
            return _arguments.ContainsKey(name);
        }

        /// <summary>The argument is given with a value that is not empty.</summary>
        public bool HasArgumentWithValue(string name)
        {
            return !string.IsNullOrEmpty(GetArgument(name));
        }

        /// <summary>The argument's value, or "" for a switch or an argument not given.</summary>
        public string GetArgument(string name)
        {
            return _arguments.TryGetValue(name, out var value) ? value ?? "" : "";
        }
    }
}
