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
        /// The styled run only supplies the text. The returned inline comes from this formatter's
        /// own TextBlock, which is reused across calls and has its Text reset before each add.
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

            textBlock.Inlines.Add(new Run(runElement.Text) { FontWeight = FontWeights.Bold });

            return textBlock.Inlines.FirstInline;
        }
    }
}
