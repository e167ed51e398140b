using log4net;

namespace Utils.Logging
{
    /// <summary>
    /// The one logger that the programs write to; log4net's configuration decides where it goes.
    /// </summary>
    public static class Log4NetMediator
    {
        public static ILog Logger { get; } = LogManager.GetLogger(typeof(Log4NetMediator));
    }
}
