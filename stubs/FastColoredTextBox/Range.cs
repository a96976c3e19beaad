// Stand-in for FastColoredTextBox (no registry here serves it). This file covers the helper
// types the log pane needs: Range, Place, TextSource, Style, TextStyle and ServiceColors.
using System;
using System.Drawing;

namespace FastColoredTextBoxNS
{
    // A selection between two places. The stand-in does not draw the selection, so the update
    // pair has nothing to defer.
    public class Range
    {
        public Place Start { get; set; }
        public Place End { get; set; }
        public virtual bool IsEmpty => Start.iLine == End.iLine && Start.iChar == End.iChar;

        public Range Clone() => new Range { Start = Start, End = End };

        public void BeginUpdate() { }

        public void EndUpdate() { }
    }

    public struct Place
    {
        public int iLine;
        public int iChar;
    }

    public class TextSource
    {
        public FastColoredTextBox CurrentTB { get; set; }
    }

    public abstract class Style : IDisposable
    {
        // Styles only borrow their brushes (often the shared Brushes.* objects), so there is
        // nothing to release.
        public virtual void Dispose() { }
    }

    public class TextStyle : Style
    {
        internal readonly Brush ForeBrush;
        internal readonly Brush BackgroundBrush;
        internal readonly FontStyle FontStyle;

        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
        }
    }

    [Serializable]
    public class ServiceColors { }
}
