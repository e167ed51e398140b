using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace WpfResources.Behaviors.TextStylesBehavior
{
    public class ItalicTextFormatter : BaseTextFormatter
    {
        /// <summary>
        /// The lazy group matches each tag pair separately. Empty tags don't match, and a pair
        /// spanning a line break doesn't match.
        /// </summary>
        protected override Regex Regex { get; } = new Regex("<italic>(?<italicText>.+?)</italic>");
        protected override string AutomationSuffix { get; } = "ItalicText";

        private readonly Style _italicTextStyle;
        private TextBlock textBlock;

        public ItalicTextFormatter(Style italicTextStyle)
        {
            _italicTextStyle = italicTextStyle;
        }

        /// <summary>
        /// The returned inline is the styled run itself, set in italic. This formatter's own
        /// TextBlock is reused across calls and has its Text reset before each conversion.
        /// </summary>
        protected override Inline ConvertToInline(Match match)
        {
            var runElement = new Run(match.Groups["italicText"].Value) { Style = _italicTextStyle };

            if(textBlock != null && textBlock.Text != null)
            {
                textBlock.Text = string.Empty;
            }
            else
            {
                textBlock = new TextBlock();
            }

            runElement.FontStyle = FontStyles.Italic;

            return runElement;
        }
    }
}
