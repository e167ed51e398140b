/*
 * Attaches to a TextBlock and replaces its inlines with styled pieces parsed from the Message
 * markup. On attach or on each Message change, the behavior builds a fresh list of formatters with
 * its current styles. It collects every formatter's indexed inlines, sorts them by their integer
 * key and writes them into the TextBlock. Only Message triggers a re-render; changing a style
 * property takes effect at the next Message change or attach.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interactivity;

namespace WpfResources.Behaviors.TextStylesBehavior
{
    public class TextStylesBehavior : Behavior<TextBlock>
    {
        /// <summary>
        /// Only Message has a change callback; the style properties are read when rendering
        /// happens.
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof (string), typeof (TextStylesBehavior), new PropertyMetadata(null, PropertyChangedCallback));
        public static readonly DependencyProperty StrongTextStyleProperty = DependencyProperty.Register("StrongTextStyle", typeof (Style), typeof (TextStylesBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty UrlTextStyleProperty = DependencyProperty.Register("UrlTextStyle", typeof (Style), typeof (TextStylesBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty BoldTextStyleProperty = DependencyProperty.Register("BoldTextStyle", typeof(Style), typeof(TextStylesBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty ItalicTextStyleProperty = DependencyProperty.Register("ItalicTextStyle", typeof(Style), typeof(TextStylesBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty RunAppTextStyleProperty = DependencyProperty.Register("RunAppTextStyle", typeof(Style), typeof(TextStylesBehavior), new PropertyMetadata(null));

        public string Message
        {
            get { return (string) GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public Style StrongTextStyle
        {
            get { return (Style) GetValue(StrongTextStyleProperty); }
            set { SetValue(StrongTextStyleProperty, value); }
        }

        public Style UrlTextStyle
        {
            get { return (Style) GetValue(UrlTextStyleProperty); }
            set { SetValue(UrlTextStyleProperty, value); }
        }

        public Style BoldTextStyle
        {
            get { return (Style) GetValue(BoldTextStyleProperty); }
            set { SetValue(BoldTextStyleProperty, value); }
        }

        public Style ItalicTextStyle
        {
            get { return (Style) GetValue(ItalicTextStyleProperty); }
            set { SetValue(ItalicTextStyleProperty, value); }
        }

        public Style RunAppTextStyle
        {
            get { return (Style) GetValue(RunAppTextStyleProperty); }
            set { SetValue(RunAppTextStyleProperty, value); }
        }

        /// <summary>
        /// When Message was set before attaching, the change callback returned early because
        /// AssociatedObject was still null, so the first render happens here.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            if (Message == null)
            {
                return;
            }

            // This overload passes no TextBlock style, so the font size copied into link style on
            // Message changes is not applied on this first render.
            IEnumerable<Inline> filteredInlines = GetStyledInlines(Message, AutomationProperties.GetAutomationId(AssociatedObject));
            // Clearing first keeps only the newly produced inlines; any inlines set directly on
            // the TextBlock are replaced.
            AssociatedObject.Inlines.Clear();
            AssociatedObject.Inlines.AddRange(filteredInlines);
        }

        public IEnumerable<Inline> GetStyledInlines(string message, string textBlockAutomationId)
        {
            return GetStyledInlines(message, textBlockAutomationId, null);
        }

        public IEnumerable<Inline> GetStyledInlines(string message, TextBlock textBlock)
        {
            string textBlockAutomationId = AutomationProperties.GetAutomationId(textBlock);
            return GetStyledInlines(message, textBlockAutomationId, textBlock.Style);
        }

        /// <summary>
        /// Null or empty text returns an empty list, which callers use to clear the TextBlock.
        /// </summary>
        private IEnumerable<Inline> GetStyledInlines(string message, string textBlockAutomationId, Style textBlockStyle)
        {
            var returnInlines = new List<Inline>();

            if (string.IsNullOrEmpty(message))
            {
                return returnInlines;
            }

            // A new Style based on UrlTextStyle, so adding the size setter below never alters the
            // shared UrlTextStyle itself.
            var urlStyle = new Style(typeof(Hyperlink), UrlTextStyle);
            // Looks only at setters declared directly on the TextBlock's own Style, not on styles
            // it is based on; no style or no FontSize setter leaves links at UrlTextStyle's size.
            SetterBase sizeSetter = textBlockStyle?.Setters.FirstOrDefault(s => (s as Setter)?.Property == TextBlock.FontSizeProperty);

            if (sizeSetter != null)
            {
                urlStyle.Setters.Add(sizeSetter);
            }

            // Formatters are rebuilt on each call so they pick up the current style values.
            // Because the later sort is stable, this order only settles ties between equal keys.
            var regexMatchers = new List<BaseTextFormatter>
            {
                new UrlTextFormatter(urlStyle),
                new StrongTextFormatter(StrongTextStyle),
                new RawTextFormatter(),
                new BoldTextFormatter(BoldTextStyle),
                new ItalicTextFormatter(ItalicTextStyle),
                new RunAppTextFormatter(RunAppTextStyle)
            };

            // ToList materializes the deferred sequence so each formatter's matching runs once.
            returnInlines = GetOrderedInlines(message, textBlockAutomationId, regexMatchers).ToList();

            return returnInlines;
         }

        private IEnumerable<Inline> GetOrderedInlines(string message, string automationIdBase, IEnumerable<BaseTextFormatter> regexMatchers)
        {
            var indexedInline = new List<Tuple<Inline, int>>();

            foreach (BaseTextFormatter formatter in regexMatchers)
            {
                // Each formatter scans the whole message independently; results from all
                // formatters are pooled before ordering.
                indexedInline.AddRange(formatter.GetIndexedInlinesForText(message, automationIdBase));
            }

            // OrderBy is stable, so inlines with equal keys keep the formatter order above.
            indexedInline = indexedInline.OrderBy(tuple => tuple.Item2).ToList();

            return indexedInline.Select(tuple => tuple.Item1);
        }


        /// <summary>
        /// Runs for every Message change, including changes made before attaching, which return
        /// early because there is no TextBlock yet.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var textStyleBehavior = dependencyObject as TextStylesBehavior;
            TextBlock textBlock = textStyleBehavior?.AssociatedObject;
            if (textBlock == null)
            {
                return;
            }

            // A null new value yields an empty list, which clears the TextBlock.
            var message = (string)dependencyPropertyChangedEventArgs.NewValue;
            IEnumerable<Inline> filteredInlines = textStyleBehavior.GetStyledInlines(message, textBlock);
            textBlock.Inlines.Clear();
            textBlock.Inlines.AddRange(filteredInlines);
        }
    }
}
