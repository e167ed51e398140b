/*
 * Turns link markup in a message into Hyperlinks whose click opens the target through
 * Process.Start. ConvertToInline builds each link from a regex match, showing the name and holding
 * the target in NavigateUri. OnUrlClick reads NavigateUri back and logs a warning if opening
 * throws.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;

using Utils.Logging;

namespace WpfResources.Behaviors.TextStylesBehavior
{
    public class UrlTextFormatter : BaseTextFormatter
    { 
        private readonly Style _urlTextStyle;

        /// <summary>
        /// The path group rejects whitespace and is lazy, so a name containing spaces matches but a
        /// target with spaces does not match at all.
        /// </summary>
        protected override Regex Regex { get; } = new Regex("<name>(?<urlName>.+?) url:(?<urlPath>\\S+?)</name>");
        protected override string AutomationSuffix { get; } = "Hyperlink";

        public UrlTextFormatter(Style urlTextStyle)
        {
            _urlTextStyle = urlTextStyle;
        }

        protected override Inline ConvertToInline(Match match)
        {
            Run linkNameRun = new Run(match.Groups["urlName"].Value);
            Hyperlink inlineHyperlink = new Hyperlink(linkNameRun)
            {
                NavigateUri = new Uri(match.Groups["urlPath"].Value, UriKind.RelativeOrAbsolute),
                Style = _urlTextStyle
            };
            inlineHyperlink.Click += OnUrlClick;
            return inlineHyperlink;
        }

        /// <summary>
        /// Static because it uses only the clicked Hyperlink and no formatter state.
        /// </summary>
        private static void OnUrlClick(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink == null)
            {
                return;
            }

            // Exceptions from opening are caught and logged, so a failed open never escapes the
            // click handler.
            try
            {
                Process.Start(hyperlink.NavigateUri.ToString());
            }
            catch(Exception ex)
            {
                Log4NetMediator.Logger.Warn(string.Format("Failed to open url {0}", hyperlink.NavigateUri) , ex);
            }
        }
    }
}
