/*
 * Renders each strong-tagged span of a message as a Run with the style passed to the constructor;
 * the base class consumes the regex and automation suffix.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;

namespace WpfResources.Behaviors.TextStylesBehavior
{
    public class StrongTextFormatter : BaseTextFormatter
    {
        private readonly Style _strongTextStyle;

        /// <summary>
        /// Lazy match, so "&lt;strong&gt;a&lt;/strong&gt; x &lt;strong&gt;b&lt;/strong&gt;" gives
        /// two runs, "a" and "b", not one spanning both.
        /// </summary>
        protected override Regex Regex { get; } = new Regex("<strong>(?<strongText>.+?)</strong>");
        protected override string AutomationSuffix { get; } = "StrongText";

        public StrongTextFormatter(Style strongTextStyle)
        {
            _strongTextStyle = strongTextStyle;
        }

        protected override Inline ConvertToInline(Match match)
        {
            return new Run(match.Groups["strongText"].Value)
            {
                Style = _strongTextStyle
            };
        }
    }
}
