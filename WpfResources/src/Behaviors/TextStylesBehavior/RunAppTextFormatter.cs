/*
 * Turns app-launch markup in a message into hyperlinks that start a process when clicked. The base
 * class consumes Regex and AutomationSuffix. ConvertToInline builds one Hyperlink per match and
 * stores the path in CommandParameter. OnAppClick reads that path back on click and logs a warning
 * if starting it throws.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;

using Utils.Logging;

namespace WpfResources.Behaviors.TextStylesBehavior
{
    public class RunAppTextFormatter : BaseTextFormatter
    {
        private readonly Style _runAppStyle;

        /// <summary>
        /// Lazy groups stop at the first possible boundary. For example, "&lt;appName&gt;Tool
        /// appPath:tool.exe&lt;/appName&gt;" yields name "Tool" and path "tool.exe", and two tags
        /// in one message stay two matches.
        /// </summary>
        protected override Regex Regex { get; } = new Regex("<appName>(?<appName>.+?) appPath:(?<appPath>.+?)</appName>");
        protected override string AutomationSuffix { get; } = "RunApp";

        public RunAppTextFormatter(Style runAppStyle)
        {
            _runAppStyle = runAppStyle;
        }

        protected override Inline ConvertToInline(Match match)
        {
            Run appNameRun = new Run(match.Groups["appName"].Value);
            Hyperlink appLauncherHyperlink = new Hyperlink(appNameRun)
            {
                CommandParameter = match.Groups["appPath"].Value,
                Style = _runAppStyle
            };
            // The handler is the only link between this hyperlink and the launch; CommandParameter
            // carries the path because no command is bound.
            appLauncherHyperlink.Click += OnAppClick;
            return appLauncherHyperlink;
        }

        private void OnAppClick(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink == null)
            {
                return;
            }

            // Any exception from starting the path is caught and logged, so a bad path never
            // escapes the click handler.
            try
            {
                Process.Start(hyperlink.CommandParameter.ToString());
            }
            catch(Exception ex)
            {
                Log4NetMediator.Logger.Warn(string.Format("Failed to run application {0}", hyperlink.CommandParameter) , ex);
            }
        }
    }
}
