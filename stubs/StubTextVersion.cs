// Stand-in for the Visual Studio editor: a buffer version, linked to the next one by the change
// that made it, as the editor SDK's span tracking walks them.
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Text;

namespace EditorStubs {
    public class StubTextVersion : ITextVersion {
        internal StubTextVersion(ITextBuffer buffer, int versionNumber, int length) {
            TextBuffer = buffer;
            VersionNumber = versionNumber;
            Length = length;
        }

        public ITextBuffer TextBuffer { get; }
        public int VersionNumber { get; }
        /// <summary>
        /// Always equal to VersionNumber here. In the editor, an undo or redo that restores earlier
        /// text gives the older version's number instead.
        /// </summary>
        public int ReiteratedVersionNumber => VersionNumber;
        public int Length { get; }
        public ITextVersion Next { get; private set; }
        public INormalizedTextChangeCollection Changes { get; private set; }

        internal StubTextVersion CreateNext(ITextChange change, int length) {
            // Each version records exactly one change, an insertion. The editor's collection can
            // hold several normalized changes and may include deletions.
            Changes = new StubTextChangeCollection { change };
            var next = new StubTextVersion(TextBuffer, VersionNumber + 1, length);
            Next = next;
            return next;
        }

        public ITrackingPoint CreateTrackingPoint(int position, PointTrackingMode trackingMode) => throw new NotImplementedException();
        public ITrackingPoint CreateTrackingPoint(int position, PointTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) => throw new NotImplementedException();
        public ITrackingSpan CreateTrackingSpan(Span span, SpanTrackingMode trackingMode) => throw new NotImplementedException();
        public ITrackingSpan CreateTrackingSpan(Span span, SpanTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) => throw new NotImplementedException();
        public ITrackingSpan CreateTrackingSpan(int start, int length, SpanTrackingMode trackingMode) => throw new NotImplementedException();
        public ITrackingSpan CreateTrackingSpan(int start, int length, SpanTrackingMode trackingMode, TrackingFidelityMode trackingFidelity) => throw new NotImplementedException();
        public ITrackingSpan CreateCustomTrackingSpan(Span span, TrackingFidelityMode trackingFidelity, object customState, CustomTrackToVersion behavior) => throw new NotImplementedException();
    }

    /// <summary>The changes from one version to the next: here always one insertion.</summary>
    public class StubTextChangeCollection : List<ITextChange>, INormalizedTextChangeCollection {
        public bool IncludesLineChanges => throw new NotImplementedException();
    }

    /// <summary>An insertion of text at a position.</summary>
    public class StubTextChange : ITextChange {
        internal StubTextChange(int position, string text) {
            OldPosition = position;
            NewText = text;
        }

        public int OldPosition { get; }
        public int NewPosition => OldPosition;
        public string NewText { get; }
        public string OldText => string.Empty;
        public int OldLength => 0;
        public int NewLength => NewText.Length;
        public int Delta => NewLength;
        public int OldEnd => OldPosition;
        public int NewEnd => NewPosition + NewLength;
        public Span OldSpan => new Span(OldPosition, 0);
        public Span NewSpan => new Span(NewPosition, NewLength);

        /// <summary>
        /// Throws here, whereas the editor reports how many lines the change added or removed.
        /// </summary>
        public int LineCountDelta => throw new NotImplementedException();
    }
}
