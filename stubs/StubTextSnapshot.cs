// Stand-in for the Visual Studio editor: one unchanging state of a StubTextBuffer's text.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Utilities;

namespace EditorStubs {
    public class StubTextSnapshot : ITextSnapshot {
        private readonly string _text;

        internal StubTextSnapshot(ITextBuffer buffer, StubTextVersion version, string text) {
            TextBuffer = buffer;
            StubVersion = version;
            _text = text;
        }

        internal StubTextVersion StubVersion { get; }

        public ITextBuffer TextBuffer { get; }
        public ITextVersion Version => StubVersion;
        public int Length => _text.Length;
        public char this[int position] => _text[position];
        public string GetText() => _text;
        public string GetText(int startIndex, int length) => _text.Substring(startIndex, length);
        public string GetText(Span span) => GetText(span.Start, span.Length);

        public IContentType ContentType => throw new NotImplementedException();
        public int LineCount => throw new NotImplementedException();
        public IEnumerable<ITextSnapshotLine> Lines => throw new NotImplementedException();
        public char[] ToCharArray(int startIndex, int length) => throw new NotImplementedException();
        public void CopyTo(int sourceIndex, char[] destination, int destinationIndex, int count) => throw new NotImplementedException();
        /// <summary>
        /// Tracking points, tracking spans, lines and content type all throw here, whereas the
        /// editor's snapshots supply them; only text access and the version work.
        /// </summary>
        public ITrackingPoint CreateTrackingPoint(int position, PointTrackingMode trackingMode) => throw new NotImplementedException();
        public ITrackingPoint CreateTrackingPoint(int position, PointTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) => throw new NotImplementedException();
        public ITrackingSpan CreateTrackingSpan(Span span, SpanTrackingMode trackingMode) => throw new NotImplementedException();
        public ITrackingSpan CreateTrackingSpan(Span span, SpanTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) => throw new NotImplementedException();
        public ITrackingSpan CreateTrackingSpan(int start, int length, SpanTrackingMode trackingMode) => throw new NotImplementedException();
        public ITrackingSpan CreateTrackingSpan(int start, int length, SpanTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) => throw new NotImplementedException();
        public ITextSnapshotLine GetLineFromLineNumber(int lineNumber) => throw new NotImplementedException();
        public ITextSnapshotLine GetLineFromPosition(int position) => throw new NotImplementedException();
        public int GetLineNumberFromPosition(int position) => throw new NotImplementedException();
        public void Write(TextWriter writer, Span span) => throw new NotImplementedException();
        public void Write(TextWriter writer) => throw new NotImplementedException();
    }
}
