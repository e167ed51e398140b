/*
 * Base for formatters that turn regex matches in a text into WPF inlines. A subclass supplies the
 * pattern, a conversion from a match to an Inline, and a suffix used in automation ids.
 * GetIndexedInlinesForText runs the pattern over the whole text and converts each match. It then
 * tags each resulting inline with an automation id and returns it paired with the match's start
 * index in the text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Automation;
using System.Windows.Documents;

namespace WpfResources.Behaviors.TextStylesBehavior
{
    public abstract class BaseTextFormatter
    {
        protected abstract Regex Regex { get; }

        protected abstract string AutomationSuffix { get; }

        protected abstract Inline ConvertToInline(Match match);

        /// <summary>
        /// Matches for which ConvertToInline returns null are dropped and do not consume an
        /// automation number. Returns an empty list when nothing matches.
        /// </summary>
        public IEnumerable<System.Tuple<Inline, int>> GetIndexedInlinesForText(string text, string automationIdBase)
        {
            var matches = Regex.Matches(text).OfType<Match>().ToList();
            var indexedInlines = new List<System.Tuple<Inline, int>>();
            var inlineNumber = 0;

            foreach (var match in matches)
            {
                var inline = ConvertToInline(match);
                if (inline != null)
                {
                    // For example, base "Msg" and suffix "BoldText" give "Msg_BoldText0", then
                    // "Msg_BoldText1" for the next kept inline.
                    AutomationProperties.SetAutomationId(inline, $"{automationIdBase}_{AutomationSuffix}{inlineNumber}");
                    inlineNumber++;
                    indexedInlines.Add(new System.Tuple<Inline, int>(inline, match.Index));
                }
            }

            return indexedInlines;
        }
    }
}
