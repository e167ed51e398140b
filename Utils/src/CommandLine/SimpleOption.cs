using System;
using System.Linq;

namespace Utils.CommandLine
{
    /// <summary>
    /// A switch without a value, given as "-name" or "/name" (any case).
    /// </summary>
    public class SimpleOption : Option
    {
        private readonly string _name;
        private readonly Action _action;

        public SimpleOption(string name, string description, Action action)
        {
            _name = name;
            _action = action;
        }

        /// <summary>
        /// Also runs the action, at most once per call however often the switch repeats; a lone "-"
        /// or "/" never matches.
        /// </summary>
        public override bool IsMatch(string[] arguments)
        {
            var isMatch = arguments.Any(argument => argument.Length > 1 && (argument[0] == '-' || argument[0] == '/') &&
                                                    string.Equals(argument.Substring(1), _name, StringComparison.OrdinalIgnoreCase));
            if (isMatch)
            {
                _action();
            }
            return isMatch;
        }
    }
}
