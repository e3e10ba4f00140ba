/*
 * Supplies the editor with colored marker tags for a text view. The tagger fetches a CodeMarker
 * stored in the view's property bag, so every tagger created for the same view shares one set of
 * marks. HighlightSelection and UnhighlightSelection on that marker edit four per-color span
 * lists. They then rebuild the normalized collections on the current snapshot and raise
 * TagsChanged, which the tagger forwards to the editor. GetTags reads those collections against
 * the requested spans and yields tags for yellow first, then green, cyan and magenta.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Utilities;
using EnvDTE80;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;

using SyvoRix.VS10X.Common;

namespace SyvoRix.VS10X.CodeMarker {
    public class CodeMarkerTagger : ITagger<TextMarkerTag> {
        /// <summary>
        /// The shared per-view marker; it stays null if creation or the cast fails, and GetTags
        /// then yields nothing.
        /// </summary>
        private CodeMarker
            _marker;

        /// <summary>
        /// Starts with an empty delegate so raising the event needs no null check.
        /// </summary>
        public event EventHandler<SnapshotSpanEventArgs>
            TagsChanged = delegate { };

        public CodeMarkerTagger(ITextView textView, DTE2 dte2) {
            try {
                // The first tagger for a view creates the CodeMarker under this key and later
                // taggers reuse it; if the key holds another ICodeMarkerAccessor implementation
                // the cast throws, and the catch logs it.
                _marker =
                    (CodeMarker)textView.Properties.GetOrCreateSingletonProperty<ICodeMarkerAccessor>(
                        "YellowMarker82",
                        () => new CodeMarker(textView, dte2));
                if (_marker != null)
                    _marker.TagsChanged += _marker_TagsChanged;
                else
                    Xout.LogInf("CodeMarkerTagger constructor - _highlighter is null");
            } catch (Exception e) {
                Xout.LogExc(e);
            }
        }

        /// <summary>
        /// Re-raises the marker's change with this tagger as sender, because the editor subscribes
        /// to the tagger, not to the marker.
        /// </summary>
        void _marker_TagsChanged(object sender, SnapshotSpanEventArgs e) {
            TagsChanged(this, e);
        }

        #region Nested class CodeMarker
        /// <summary>
        /// Holds the marks of one view: the lists keep each mark as it was stored, and the Nssc
        /// fields hold them translated to the current snapshot for GetTags. The Nssc fields are
        /// public fields so GetTags can pass them by ref.
        /// </summary>
        private class CodeMarker : ICodeMarkerAccessor {
            private ITextView
                _textView;

            public NormalizedSnapshotSpanCollection
                NsscYellow;
            public NormalizedSnapshotSpanCollection
                NsscGreen;
            public NormalizedSnapshotSpanCollection
                NsscCyan;
            public NormalizedSnapshotSpanCollection
                NsscMagenta;

            private List<SnapshotSpan>
                _spansYellow;
            private List<SnapshotSpan>
                _spansGreen;
            private List<SnapshotSpan>
                _spansCyan;
            private List<SnapshotSpan>
                _spansMagenta;

            private DTE2
                _dte2;

            public event EventHandler<SnapshotSpanEventArgs>
                TagsChanged = delegate { };

            public CodeMarker(ITextView textView, DTE2 dte2) {
                try {
                    // With a null argument the lists and collections stay null; GetTags skips null
                    // collections.
                    if(textView == null || dte2 == null)
                        return;

                    _textView = textView;
                    _dte2 = dte2;
                    _spansYellow = new List<SnapshotSpan>();
                    _spansGreen = new List<SnapshotSpan>();
                    _spansCyan = new List<SnapshotSpan>();
                    _spansMagenta = new List<SnapshotSpan>();
                    // Builds empty collections, so GetTags has non-null values before any mark is
                    // made.
                    _InitNssc();
                } catch (Exception e) {
                    Xout.LogExc(e);
                }
            }

            private void _InitNssc() {
                // The lists keep each mark on the snapshot it was made on, so the spans are moved
                // to one snapshot first; normalizing spans of different snapshots throws.
                var snapshot = _textView.TextBuffer.CurrentSnapshot;
                Func<List<SnapshotSpan>, IEnumerable<SnapshotSpan>> translated =
                    spans => spans.Select(span => span.TranslateTo(snapshot, SpanTrackingMode.EdgeExclusive));
                NsscGreen = new NormalizedSnapshotSpanCollection(translated(_spansGreen));
                NsscCyan = new NormalizedSnapshotSpanCollection(translated(_spansCyan));
                NsscMagenta = new NormalizedSnapshotSpanCollection(translated(_spansMagenta));
                NsscYellow = new NormalizedSnapshotSpanCollection(translated(_spansYellow));
            }

            /// <summary>
            /// First drops every mark of any color that shares text with the selection. When
            /// adding, it then merges the selection with same-color marks that touch it into one
            /// stored span. Afterwards it rebuilds the collections, reports the whole buffer
            /// changed and collapses the selection.
            /// </summary>
            private void _AddOrRemoveHighlight(HighlightColor color, bool isRemoveOperation) {
                if(_textView.Selection.IsEmpty)
                    return;

                SnapshotSpan? spanSelected = null;
                try {
                    // Only the first selected span is used, so a multi-span selection is marked by
                    // its first span alone.
                    spanSelected = _textView.Selection.SelectedSpans[0];
                } catch {}

                if(spanSelected == null) {
                    Xout.LogInf("CodeMarkerTagger.Highlighter.AddOrRemoveHighlight - spanSelected is null");
                    return;
                }

                try {
                    // Alle Listen durchsuchen und Objekte, die in den Selektionsbereich hinein ragen, entfernen.
                    var lists = new[] { _spansYellow, _spansGreen, _spansCyan, _spansMagenta };
                    foreach(var list in lists) {
                        var removeList = new List<SnapshotSpan>();
                        foreach(var span in list) {
                            var translatedSpan = span.TranslateTo(spanSelected.Value.Snapshot, SpanTrackingMode.EdgeExclusive);
                            // OverlapsWith needs at least one shared character, so a mark that
                            // only touches the selection's edge stays. Example: mark [10,20) and
                            // selection [20,30) do not overlap.
                            if(translatedSpan.OverlapsWith(spanSelected.Value))
                                removeList.Add(span);
                        }
                        // Removal happens after the inner loop because changing a List while
                        // enumerating it with foreach throws.
                        if(removeList.Count > 0)
                            foreach(var span in removeList)
                                list.Remove(span);
                    }

                    // Jetzt Selektionsbereich der entsprechende Liste hinzufügen.
                    if(!isRemoveOperation) {
                        List<SnapshotSpan> listReceiver;
                        switch(color) {
                            case HighlightColor.Yellow:
                                listReceiver = _spansYellow;
                                break;
                            case HighlightColor.Green:
                                listReceiver = _spansGreen;
                                break;
                            case HighlightColor.Cyan:
                                listReceiver = _spansCyan;
                                break;
                            case HighlightColor.Magenta:
                                listReceiver = _spansMagenta;
                                break;
                            default:
                                listReceiver = null;
                                break;
                        }
                        // A color without its own list adds nothing.
                        if(listReceiver == null)
                            return;

                        var overlappingSpans = new List<SnapshotSpan> { spanSelected.Value };
                        foreach(var spTemp in listReceiver) {
                            // IntersectsWith also counts spans that merely touch, so same-color
                            // marks adjacent to the selection, which survived the removal step,
                            // are merged. Example: yellow [10,20) with selection [20,30) becomes
                            // one yellow mark [10,30).
                            if(spTemp.TranslateTo(spanSelected.Value.Snapshot, SpanTrackingMode.EdgeExclusive).IntersectsWith(spanSelected.Value)) {
                                overlappingSpans.Add(spTemp);
                            }
                        }
                        // Index 0 is the selection itself, which is not in the list, so removal
                        // starts at 1.
                        if(overlappingSpans.Count > 1) {
                            for(Int32 i = 1; i < overlappingSpans.Count; i++)
                                listReceiver.Remove(overlappingSpans[i]);
                        }
                        // Stored spans may come from older snapshots, so they are translated to the
                        // selection's snapshot, since normalizing with mixed snapshots throws.
                        var nssc = new NormalizedSnapshotSpanCollection(overlappingSpans.Select(span => span.TranslateTo(spanSelected.Value.Snapshot, SpanTrackingMode.EdgeExclusive)));
                        // The selection and the marks touching it form one contiguous range, so
                        // normalization yields a single span and First() takes it.
                        listReceiver.Add(nssc.First());
                    }

                    _InitNssc();
                    // Reports the whole buffer as changed, so the editor asks again for tags
                    // everywhere, including ranges that just lost their mark.
                    OnTagsChanged(new SnapshotSpan(_textView.TextBuffer.CurrentSnapshot, 0, _textView.TextBuffer.CurrentSnapshot.Length));
                    // Leaves an empty selection at the old end, so repeating the command returns
                    // early until new text is selected.
                    _UnselectText();
                } catch(Exception e) {
                    Xout.LogExc(e);
                }
            }

            protected void OnTagsChanged(SnapshotSpan span) {
                TagsChanged(this, new SnapshotSpanEventArgs(span));
            }

            /// <summary>
            /// None is ignored here; clearing goes through UnhighlightSelection.
            /// </summary>
            void ICodeMarkerAccessor.HighlightSelection(HighlightColor color) {
                try {
                    if(_dte2 == null)
                        return;

                    if(color == HighlightColor.None)
                        return;

                    _AddOrRemoveHighlight(color, false);
                } catch(Exception e) {
                    Xout.LogExc(e);
                }
            }

            void ICodeMarkerAccessor.UnhighlightSelection() {
                try {
                    // Passes None with the remove flag: the overlap removal runs and the add step
                    // is skipped.
                    _AddOrRemoveHighlight(HighlightColor.None, true);
                } catch(Exception e) {
                    Xout.LogExc(e);
                }
            }

            private void _UnselectText() {
                try {
                    var position = _textView.Selection.End;
                    _textView.Selection.Select(position, position);
                } catch {
                }
            }
        }
        #endregion Nested class CodeMarker

        /// <summary>
        /// Yields nothing when no marker exists or the editor asks for no spans.
        /// </summary>
        IEnumerable<ITagSpan<TextMarkerTag>> ITagger<TextMarkerTag>.GetTags(NormalizedSnapshotSpanCollection spans) {
            if(_marker == null || spans.Count == 0)
                yield break;

            // Dem Interface entsprechen, aber dafür sorgen, dass NSSC dem Snapshot entspricht.
            var snapshot = spans[0].Snapshot;

            // YellowMarkerTag
            NormalizedSnapshotSpanCollection nssc;
            if(_marker.NsscYellow != null && _marker.NsscYellow.Count > 0) {
                // Passed by ref, so the helper can replace the marker's stored collection; a null
                // result yields no yellow tags.
                nssc = Support.GetOverlappedNssc(ref _marker.NsscYellow, snapshot, spans, SpanTrackingMode.EdgeExclusive);
                if(nssc != null) {
                    foreach(var span in nssc) {
                        TagSpan<YellowMarkerTag> tagSpan = null;
                        try {
                            // A failing TagSpan construction drops only that span; the remaining
                            // spans are still yielded.
                            tagSpan = new TagSpan<YellowMarkerTag>(span, new YellowMarkerTag());
                        } catch {}
                        if(tagSpan != null)
                            yield return tagSpan;
                    }
                }
            }

            // GreenMarkerTag
            if(_marker.NsscGreen != null && _marker.NsscGreen.Count > 0) {
                // Same steps as the yellow block, producing green tags.
                nssc = Support.GetOverlappedNssc(ref _marker.NsscGreen, snapshot, spans, SpanTrackingMode.EdgeExclusive);
                if(nssc != null) {
                    foreach(var span in nssc) {
                        TagSpan<GreenMarkerTag> tagSpan = null;
                        try {
                            tagSpan = new TagSpan<GreenMarkerTag>(span, new GreenMarkerTag());
                        } catch {}
                        if(tagSpan != null)
                            yield return tagSpan;
                    }
                }
            }

            // CyanMarkerTag
            if(_marker.NsscCyan != null && _marker.NsscCyan.Count > 0) {
                // Same steps as the yellow block, producing cyan tags.
                nssc = Support.GetOverlappedNssc(ref _marker.NsscCyan, snapshot, spans, SpanTrackingMode.EdgeExclusive);
                if(nssc != null) {
                    foreach(var span in nssc) {
                        TagSpan<CyanMarkerTag> tagSpan = null;
                        try {
                            tagSpan = new TagSpan<CyanMarkerTag>(span, new CyanMarkerTag());
                        } catch { }
                        if(tagSpan != null)
                            yield return tagSpan;
                    }
                }
            }

            // MagentaMarkerTag
            if(_marker.NsscMagenta != null && _marker.NsscMagenta.Count > 0) {
                // Same steps as the yellow block, producing magenta tags.
                nssc = Support.GetOverlappedNssc(ref _marker.NsscMagenta, snapshot, spans, SpanTrackingMode.EdgeExclusive);
                if(nssc != null) {
                    foreach(var span in nssc) {
                        TagSpan<MagentaMarkerTag> tagSpan = null;
                        try {
                            tagSpan = new TagSpan<MagentaMarkerTag>(span, new MagentaMarkerTag());
                        } catch { }
                        if(tagSpan != null)
                            yield return tagSpan;
                    }
                }
            }
        }
    }
}
