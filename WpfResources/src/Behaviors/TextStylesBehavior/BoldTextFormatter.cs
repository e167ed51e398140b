using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace WpfResources.Behaviors.TextStylesBehavior
{
    public class BoldTextFormatter : BaseTextFormatter
    {
        /// <summary>
        /// The lazy group matches each tag pair separately. Empty tags don't match, and a pair
        /// spanning a line break doesn't match.
        /// </summary>
        protected override Regex Regex { get; } = new Regex("<bold>(?<boldText>.+?)</bold>");
        protected override string AutomationSuffix { get; } = "BoldText";

        private readonly Style _boldTextStyle;
        private TextBlock textBlock;

        public BoldTextFormatter(Style boldTextStyle)
        {
            _boldTextStyle = boldTextStyle;
        }

        /// <summary>
        /// The returned inline is the styled run itself, set in bold. This formatter's own
        /// TextBlock is reused across calls and has its Text reset before each conversion.
        /// </summary>
        protected override Inline ConvertToInline(Match match)
        {
            var runElement = new Run(match.Groups["boldText"].Value) { Style = _boldTextStyle };
         
            if (textBlock != null && textBlock.Text != null)
            {
                textBlock.Text = string.Empty;
            }
            else
            {
                textBlock = new TextBlock();
            }

            runElement.FontWeight = FontWeights.Bold;

            return runElement;
        }
    }
}
