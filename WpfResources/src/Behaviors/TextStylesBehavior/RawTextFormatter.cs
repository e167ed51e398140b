/*
 * Produces plain runs for the text outside tagged sections.
 */
using System.Text.RegularExpressions;
using System.Windows.Documents;

namespace WpfResources.Behaviors.TextStylesBehavior
{
    public class RawTextFormatter : BaseTextFormatter
    {
        protected override Inline ConvertToInline(Match match)
        {
            // Takes the text before a tagged pair, or failing that the trailing text after the
            // last pair.
            var rawText = match.Groups["rawText"].Value;

            if (string.IsNullOrEmpty(rawText))
            {
                rawText = match.Groups["lastRawText"].Value;
            }

            // Empty matches, such as the empty match the trailing alternative can produce at the
            // end of the text, yield null and are skipped by the base class.
            if (string.IsNullOrEmpty(rawText))
            {
                return null;
            }

            return new Run(rawText);
        }

        /// <summary>
        /// The first alternative matches lazy leading text followed by one
        /// &lt;word&gt;…&lt;/word&gt; pair. The second alternative matches any remaining text.
        /// Singleline lets the dots span newlines.
        /// </summary>
        protected override Regex Regex { get; } = new Regex("(?<rawText>.*?)(<\\w*>(?<tag>.*?)<\\/\\w*>)|(?<lastRawText>.*)", RegexOptions.Singleline);
        protected override string AutomationSuffix { get; } = "RawText";
    }
}
