// Stand-in for the Android device and its .NET bindings: fixed text with settable spans.
using System.Collections.Generic;
using System.Linq;
using Java.Lang;

namespace Android.Text
{
    /// <summary>
    /// Keeps its text and each span with its range. Setting a span again moves it; nothing is drawn.
    /// </summary>
    public class SpannableString : Object, ISpannable
    {
        private readonly string _text;
        private readonly List<(Object Span, int Start, int End)> _spans = new List<(Object, int, int)>();

        public SpannableString(string source)
        {
            _text = source ?? "";
        }

        public SpannableString(ICharSequence source) : this(source?.ToString())
        {
            if (source is ISpanned spanned)
            {
                foreach (var span in spanned.GetSpans(0, _text.Length, null))
                {
                    _spans.Add((span, spanned.GetSpanStart(span), spanned.GetSpanEnd(span)));
                }
            }
        }

        public int Length()
        {
            return _text.Length;
        }

        /// <summary>
        /// Flags are ignored in this stub. A bad range throws System.IndexOutOfRangeException here,
        /// where Android throws java.lang.IndexOutOfBoundsException.
        /// </summary>
        public void SetSpan(Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > _text.Length || start > end)
            {
                throw new System.IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {_text.Length}");
            }

            _spans.RemoveAll(s => s.Span == what);
            _spans.Add((what, start, end));
        }

        public Object[] GetSpans(int start, int end, Class type)
        {
            // A non-empty span that only touches a non-empty query range at its edge is returned
            // here; Android skips it.
            return _spans.Where(s => s.Start <= end && s.End >= start && (type == null || type.Type.IsInstanceOfType(s.Span)))
                .Select(s => s.Span)
                .ToArray();
        }

        public int GetSpanStart(Object tag)
        {
            var index = _spans.FindIndex(s => s.Span == tag);
            return index < 0 ? -1 : _spans[index].Start;
        }

        public int GetSpanEnd(Object tag)
        {
            var index = _spans.FindIndex(s => s.Span == tag);
            return index < 0 ? -1 : _spans[index].End;
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
