/*
 * Tests the tagger's marking rules through its accessor on a fixed two-line text: marks are added
 * and cleared through selections, and tags are read back for chosen spans. They check merging,
 * replacement and clearing of marks, shifts after an insertion, and filtering by the requested
 * spans. Each test gets a new buffer, view, tagger and accessor from the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using EditorStubs;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using SyvoRix.VS10X.Common;
using Xunit;

namespace SyvoRix.VS10X.CodeMarker.Tests {
    /// <summary>
    /// A CodeMarkerTagger over a stand-in view, driven through the accessor that it keeps in the
    /// view's Properties, as the marker service drives it.
    /// </summary>
    public class CodeMarkerTaggerTests {
        /// <summary>
        /// Positions used below: "let" is 0..3, "width" is 4..9 and "tax" is 11..14. The newline is
        /// at 19, and the second line starts at 20.
        /// </summary>
        private readonly StubTextBuffer _buffer = new StubTextBuffer("let width, tax = 0;\nwidth = 40;\n");
        private readonly StubTextView _view;
        private readonly ITagger<TextMarkerTag> _tagger;
        private readonly ICodeMarkerAccessor _accessor;

        public CodeMarkerTaggerTests() {
            _view = new StubTextView(_buffer);
            _tagger = new CodeMarkerTagger(_view, StubDte.Create());
            // This throws KeyNotFoundException if the tagger did not store its accessor in the
            // view's Properties under this key.
            _accessor = _view.Properties.GetProperty<ICodeMarkerAccessor>("YellowMarker82");
        }

        private void _Select(int start, int length) {
            _view.Selection.Select(new SnapshotSpan(_view.TextSnapshot, start, length), false);
        }

        private void _Mark(HighlightColor color, int start, int length) {
            _Select(start, length);
            _accessor.HighlightSelection(color);
        }

        /// <summary>
        /// Tags are listed as "TagType start..end", with a half-open end. The query uses the
        /// buffer's current snapshot, so after an Insert the tagger must translate its stored
        /// spans.
        /// </summary>
        private List<string> _Tags(int start, int length) {
            var spans = new NormalizedSnapshotSpanCollection(new SnapshotSpan(_buffer.CurrentSnapshot, start, length));
            return _tagger.GetTags(spans)
                .Select(t => $"{t.Tag.GetType().Name} {t.Span.Start.Position}..{t.Span.End.Position}")
                .ToList();
        }

        private List<string> _Tags() {
            return _Tags(0, _buffer.CurrentSnapshot.Length);
        }

        [Fact]
        public void MarkingTheSelectionTagsItAndCollapsesTheSelectionAtItsEnd() {
            object sender = null;
            _tagger.TagsChanged += (s, e) => sender = s;

            _Mark(HighlightColor.Yellow, 4, 5);

            Assert.Equal(new[] { "YellowMarkerTag 4..9" }, _Tags());
            Assert.Same(_tagger, sender);
            Assert.True(_view.Selection.IsEmpty);
            // The mark 4..9 leaves an empty selection at 9, its end.
            Assert.Equal(9, _view.Selection.Start.Position.Position);
        }

        [Fact]
        public void EachColourGivesItsOwnTag() {
            _Mark(HighlightColor.Green, 0, 3);
            _Mark(HighlightColor.Cyan, 4, 5);
            _Mark(HighlightColor.Magenta, 11, 3);

            Assert.Equal(new[] { "GreenMarkerTag 0..3", "CyanMarkerTag 4..9", "MagentaMarkerTag 11..14" }, _Tags());
        }

        [Fact]
        public void SameColourMarksTouchingOnBothSidesMergeIntoOne() {
            _Mark(HighlightColor.Yellow, 0, 4);
            _Mark(HighlightColor.Yellow, 9, 5);
            _Mark(HighlightColor.Yellow, 4, 5);

            // Marks 0..4 and 9..14 both touch the new mark 4..9, so all three become the single
            // mark 0..14.
            Assert.Equal(new[] { "YellowMarkerTag 0..14" }, _Tags());
            // The merged parts are gone: clearing a piece of the mark clears all of it.
            _Select(10, 1);
            _accessor.UnhighlightSelection();
            Assert.Empty(_Tags());
        }

        [Fact]
        public void AMarkOverPartOfAnotherColourRemovesThatMark() {
            _Mark(HighlightColor.Yellow, 4, 10);
            _Mark(HighlightColor.Green, 6, 2);

            // The yellow mark 4..14 is removed whole, not split around the green mark 6..8.
            Assert.Equal(new[] { "GreenMarkerTag 6..8" }, _Tags());
        }

        [Fact]
        public void UnhighlightRemovesTheOverlappedMarksAndKeepsTheOthers() {
            _Mark(HighlightColor.Yellow, 0, 3);
            _Mark(HighlightColor.Green, 4, 5);
            _Mark(HighlightColor.Cyan, 11, 3);

            _Select(2, 4);
            // The selection 2..6 overlaps yellow 0..3 and green 4..9, so both marks go whole. Cyan
            // 11..14 does not overlap and stays.
            _accessor.UnhighlightSelection();

            Assert.Equal(new[] { "CyanMarkerTag 11..14" }, _Tags());
        }

        [Fact]
        public void NoneAndAnEmptySelectionChangeNothing() {
            _Mark(HighlightColor.Yellow, 4, 5);

            // None over 0..20 marks nothing and also clears nothing. The empty green span at 6 and
            // the empty unhighlight below are likewise ignored.
            _Mark(HighlightColor.None, 0, 20);
            _Mark(HighlightColor.Green, 6, 0);
            _Select(6, 0);
            _accessor.UnhighlightSelection();

            Assert.Equal(new[] { "YellowMarkerTag 4..9" }, _Tags());
        }

        [Fact]
        public void MarksFollowAnInsertionBeforeThem() {
            _Mark(HighlightColor.Magenta, 4, 5);

            _buffer.Insert(0, "// ");

            // Three characters inserted at 0 move "width" from 4..9 to 7..12.
            Assert.Equal(new[] { "MagentaMarkerTag 7..12" }, _Tags());
            Assert.Equal("width", _buffer.CurrentSnapshot.GetText(7, 5));
            // An empty request yields no tags.
            Assert.Empty(_tagger.GetTags(new NormalizedSnapshotSpanCollection()));
        }

        [Fact]
        public void MarksMadeAfterAnInsertionJoinTheMovedMarks() {
            _Mark(HighlightColor.Yellow, 0, 3);
            _Mark(HighlightColor.Magenta, 4, 5);
            _buffer.Insert(0, "// ");

            // Touches the moved magenta mark 7..12, so the two merge.
            _Mark(HighlightColor.Magenta, 12, 2);
            // Leaves the yellow list with a mark from before the insertion and one from after.
            _Mark(HighlightColor.Yellow, 14, 3);

            // Yellow 0..3 moved to 3..6, and the new yellow 14..17 stays a separate mark. Magenta
            // 7..12 and 12..14 touch, so they merge into 7..14. In the expected list, tags are
            // grouped by colour.
            Assert.Equal(new[] { "YellowMarkerTag 3..6", "YellowMarkerTag 14..17", "MagentaMarkerTag 7..14" }, _Tags());
        }

        [Fact]
        public void GetTagsReturnsOnlyTheMarksInTheRequestedSpans() {
            _Mark(HighlightColor.Yellow, 4, 5);
            _Mark(HighlightColor.Green, 11, 3);

            // The request 10..20 overlaps green 11..14 but not yellow 4..9.
            Assert.Equal(new[] { "GreenMarkerTag 11..14" }, _Tags(10, 10));
        }
    }
}
