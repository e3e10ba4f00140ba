// Stand-in for the Visual Studio editor: a text view over one buffer, with its properties and its
// selection, and nothing that draws.
using System;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Text.Projection;
using Microsoft.VisualStudio.Utilities;

namespace EditorStubs {
    public class StubTextView : ITextView {
        public StubTextView(ITextBuffer buffer) {
            TextBuffer = buffer;
            Selection = new StubTextSelection(this);
        }

        public PropertyCollection Properties { get; } = new PropertyCollection();
        public ITextBuffer TextBuffer { get; }
        /// <summary>
        /// Always the buffer's current snapshot.
        /// </summary>
        public ITextSnapshot TextSnapshot => TextBuffer.CurrentSnapshot;
        public ITextSelection Selection { get; }

        public bool InLayout => throw new NotImplementedException();
        public IViewScroller ViewScroller => throw new NotImplementedException();
        public ITextViewLineCollection TextViewLines => throw new NotImplementedException();
        public ITextCaret Caret => throw new NotImplementedException();
        public ITrackingSpan ProvisionalTextHighlight { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public ITextViewRoleSet Roles => throw new NotImplementedException();
        public IBufferGraph BufferGraph => throw new NotImplementedException();
        public ITextSnapshot VisualSnapshot => throw new NotImplementedException();
        public ITextViewModel TextViewModel => throw new NotImplementedException();
        public ITextDataModel TextDataModel => throw new NotImplementedException();
        public bool HasAggregateFocus => throw new NotImplementedException();
        public bool IsClosed => throw new NotImplementedException();
        public IEditorOptions Options => throw new NotImplementedException();
        public bool IsMouseOverViewOrAdornments => throw new NotImplementedException();
        public double LineHeight => throw new NotImplementedException();
        public double MaxTextRightCoordinate => throw new NotImplementedException();
        public double ViewportLeft { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public double ViewportTop => throw new NotImplementedException();
        public double ViewportRight => throw new NotImplementedException();
        public double ViewportBottom => throw new NotImplementedException();
        public double ViewportWidth => throw new NotImplementedException();
        public double ViewportHeight => throw new NotImplementedException();
        public void DisplayTextLineContainingBufferPosition(SnapshotPoint bufferPosition, double verticalDistance, ViewRelativePosition relativeTo) => throw new NotImplementedException();
        public void DisplayTextLineContainingBufferPosition(SnapshotPoint bufferPosition, double verticalDistance, ViewRelativePosition relativeTo, double? viewportWidthOverride, double? viewportHeightOverride) => throw new NotImplementedException();
        public SnapshotSpan GetTextElementSpan(SnapshotPoint point) => throw new NotImplementedException();
        public void Close() => throw new NotImplementedException();
        public void QueueSpaceReservationStackRefresh() => throw new NotImplementedException();
        public ITextViewLine GetTextViewLineContainingBufferPosition(SnapshotPoint bufferPosition) => throw new NotImplementedException();

        public event EventHandler<TextViewLayoutChangedEventArgs> LayoutChanged { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler ViewportLeftChanged { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler ViewportHeightChanged { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler ViewportWidthChanged { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler<MouseHoverEventArgs> MouseHover { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler Closed { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler LostAggregateFocus { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler GotAggregateFocus { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
    }

    /// <summary>A stream selection from an anchor point to an active point.</summary>
    public class StubTextSelection : ITextSelection {
        private VirtualSnapshotPoint _anchorPoint;
        private VirtualSnapshotPoint _activePoint;

        internal StubTextSelection(ITextView textView) {
            TextView = textView;
            // Starts empty at position 0 of the first snapshot.
            _anchorPoint = _activePoint = new VirtualSnapshotPoint(textView.TextSnapshot, 0);
        }

        public ITextView TextView { get; }
        public bool IsEmpty => _anchorPoint == _activePoint;
        public VirtualSnapshotPoint Start => _anchorPoint.CompareTo(_activePoint) <= 0 ? _anchorPoint : _activePoint;
        public VirtualSnapshotPoint End => _anchorPoint.CompareTo(_activePoint) <= 0 ? _activePoint : _anchorPoint;
        /// <summary>
        /// Always a single span, from Start to End. Box selections are not modelled, and Mode
        /// throws.
        /// </summary>
        public NormalizedSnapshotSpanCollection SelectedSpans =>
            new NormalizedSnapshotSpanCollection(new SnapshotSpan(Start.Position, End.Position));

        public void Select(SnapshotSpan selectionSpan, bool isReversed) {
            var start = new VirtualSnapshotPoint(selectionSpan.Start);
            var end = new VirtualSnapshotPoint(selectionSpan.End);
            Select(isReversed ? end : start, isReversed ? start : end);
        }

        /// <summary>
        /// The points are stored as given. Unlike the editor's selection, they are not translated
        /// when the buffer is later edited, so after an Insert they still refer to the old
        /// snapshot.
        /// </summary>
        public void Select(VirtualSnapshotPoint anchorPoint, VirtualSnapshotPoint activePoint) {
            // Raises no SelectionChanged event, unlike the editor; subscribing to that event
            // throws here.
            _anchorPoint = anchorPoint;
            _activePoint = activePoint;
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<VirtualSnapshotSpan> VirtualSelectedSpans => throw new NotImplementedException();
        public VirtualSnapshotSpan StreamSelectionSpan => throw new NotImplementedException();
        public TextSelectionMode Mode { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool IsReversed => throw new NotImplementedException();
        public bool IsActive { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool ActivationTracksFocus { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public VirtualSnapshotPoint ActivePoint => throw new NotImplementedException();
        public VirtualSnapshotPoint AnchorPoint => throw new NotImplementedException();
        public VirtualSnapshotSpan? GetSelectionOnTextViewLine(ITextViewLine line) => throw new NotImplementedException();
        public void Clear() => throw new NotImplementedException();

        public event EventHandler SelectionChanged { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
    }
}
