// A stand-in written for this project for the outside SyntaxHighlightingTextBox control
// (UrielGuy.SyntaxHighlightingTextBox), which no package serves. It is a RichTextBox that
// colours its own text whenever the text changes: a word descriptor colours every whole word
// (the text between two separators) equal to its token, and a descriptor with a close token
// colours everything from its token through the close token, such as a /* ... */ comment.
// Only the members the DBUpdater forms use are here. Settings for features this stand-in does
// not have (FilterAutoComplete, MaxUndoRedoSteps, the descriptor's last flag) are only stored.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UrielGuy.SyntaxHighlightingTextBox
{
    /// <summary>
    /// How a descriptor finds its text. Word and WordFromList match one whole word; ToCloseToken
    /// and Region run from the token to the close token.
    /// </summary>
    public enum DescriptorType
    {
        Word,
        WordFromList,
        ToCloseToken,
        Region
    }

    /// <summary>
    /// Kept as given by the callers. The stand-in matches words whole and close-token spans from
    /// wherever their token starts, whichever value is passed.
    /// </summary>
    public enum DescriptorRecognition
    {
        WholeWord,
        StartsWith,
        None,
        OnlyNonWholeWord
    }

    /// <summary>
    /// One colouring rule: a token (and for spans, a close token) and the colour and font to use.
    /// </summary>
    public class HighlightDescriptor
    {
        public readonly string Token;
        public readonly string CloseToken;
        public readonly Color Color;
        public readonly Font Font;
        public readonly DescriptorType DescriptorType;
        public readonly DescriptorRecognition DescriptorRecognition;
        /// <summary>Stored only; this stand-in has no auto-complete.</summary>
        public readonly bool UseForAutoComplete;

        public HighlightDescriptor(string token, Color color, Font font, DescriptorType descriptorType, DescriptorRecognition dr, bool useForAutoComplete)
            : this(token, null, color, font, descriptorType, dr, useForAutoComplete)
        {
        }

        public HighlightDescriptor(string token, string closeToken, Color color, Font font, DescriptorType descriptorType, DescriptorRecognition dr, bool useForAutoComplete)
        {
            Token = token;
            CloseToken = closeToken;
            Color = color;
            Font = font;
            DescriptorType = descriptorType;
            DescriptorRecognition = dr;
            UseForAutoComplete = useForAutoComplete;
        }

        /// <summary>
        /// True for a descriptor that colours a span from its token through its close token.
        /// </summary>
        public bool IsSpan
        {
            get
            {
                return CloseToken != null
                    || DescriptorType == DescriptorType.ToCloseToken
                    || DescriptorType == DescriptorType.Region;
            }
        }
    }

    /// <summary>
    /// A RichTextBox that recolours all of its text by its HighlightDescriptors on every change.
    /// </summary>
    public class SyntaxHighlightingTextBox : RichTextBox
    {
        private readonly List<char> _separators = new List<char>();
        private readonly List<HighlightDescriptor> _highlightDescriptors = new List<HighlightDescriptor>();
        private bool _colouring;

        /// <summary>
        /// The characters that end a word.
        /// </summary>
        public List<char> Seperators
        {
            get { return _separators; }
        }

        /// <summary>
        /// The colouring rules. For a word matched by several, the first one added wins.
        /// </summary>
        public List<HighlightDescriptor> HighlightDescriptors
        {
            get { return _highlightDescriptors; }
        }

        /// <summary>
        /// When false (the default), tokens match text in any case.
        /// </summary>
        public bool CaseSensitive { get; set; }

        /// <summary>Stored only; this stand-in has no auto-complete.</summary>
        public bool FilterAutoComplete { get; set; }

        /// <summary>Stored only; undo is the plain RichTextBox one.</summary>
        public int MaxUndoRedoSteps { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            // Changing colours can itself report a text change; those are swallowed here so the
            // owner sees one event per real change and the colouring does not run in a loop.
            if (_colouring)
            {
                return;
            }
            Colour();
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Mono's RichTextBox drops the colours when its window is made, so they are set again.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Colour();
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (!_colouring)
            {
                base.OnSelectionChanged(e);
            }
        }

        /// <summary>
        /// Paints the whole text in the default colour, then each matched word or span in its
        /// descriptor's colour, and puts the selection back where it was.
        /// </summary>
        private void Colour()
        {
            string text = Text;
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            StringComparison comparison = CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

            Dictionary<string, HighlightDescriptor> words = new Dictionary<string, HighlightDescriptor>(
                CaseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);
            List<HighlightDescriptor> spans = new List<HighlightDescriptor>();
            foreach (HighlightDescriptor descriptor in _highlightDescriptors)
            {
                if (string.IsNullOrEmpty(descriptor.Token))
                {
                    continue;
                }
                if (descriptor.IsSpan)
                {
                    spans.Add(descriptor);
                }
                else if (!words.ContainsKey(descriptor.Token))
                {
                    words.Add(descriptor.Token, descriptor);
                }
            }

            _colouring = true;
            try
            {
                PaintRange(0, text.Length, ForeColor, Font);
                int i = 0;
                while (i < text.Length)
                {
                    HighlightDescriptor span = SpanAt(text, i, spans, comparison);
                    if (span != null)
                    {
                        int close = string.IsNullOrEmpty(span.CloseToken)
                            ? -1
                            : text.IndexOf(span.CloseToken, i + span.Token.Length, comparison);
                        int end = close < 0 ? text.Length : close + span.CloseToken.Length;
                        PaintRange(i, end - i, span.Color, span.Font);
                        i = end;
                    }
                    else if (_separators.Contains(text[i]))
                    {
                        i++;
                    }
                    else
                    {
                        int start = i;
                        while (i < text.Length && !_separators.Contains(text[i]) && SpanAt(text, i, spans, comparison) == null)
                        {
                            i++;
                        }
                        HighlightDescriptor word;
                        if (words.TryGetValue(text.Substring(start, i - start), out word))
                        {
                            PaintRange(start, i - start, word.Color, word.Font);
                        }
                    }
                }
                Select(selectionStart, selectionLength);
            }
            finally
            {
                _colouring = false;
            }
        }

        private static HighlightDescriptor SpanAt(string text, int index, List<HighlightDescriptor> spans, StringComparison comparison)
        {
            foreach (HighlightDescriptor span in spans)
            {
                if (index + span.Token.Length <= text.Length
                    && string.Compare(text, index, span.Token, 0, span.Token.Length, comparison) == 0)
                {
                    return span;
                }
            }
            return null;
        }

        private void PaintRange(int start, int length, Color color, Font font)
        {
            if (length <= 0)
            {
                return;
            }
            Select(start, length);
            SelectionColor = color;
            SelectionFont = font ?? Font;
        }
    }
}
