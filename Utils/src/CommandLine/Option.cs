namespace Utils.CommandLine
{
    /// <summary>
    /// A command line option that acts when the arguments hold it.
    /// </summary>
    public abstract class Option
    {
        /// <summary>
        /// True, after acting, when the arguments hold the option.
        /// </summary>
        public abstract bool IsMatch(string[] arguments);
    }
}
