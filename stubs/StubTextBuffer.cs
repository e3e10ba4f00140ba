// Stand-in for the Visual Studio editor: a text buffer over a string. Each insertion makes a new
// snapshot whose version follows the old one with its change, so that the editor SDK's own
// SnapshotSpan.TranslateTo moves spans across edits.
using System;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Utilities;

namespace EditorStubs {
    public class StubTextBuffer : ITextBuffer {
        public StubTextBuffer(string text) {
            CurrentSnapshot = new StubTextSnapshot(this, new StubTextVersion(this, 0, text.Length), text);
        }

        public PropertyCollection Properties { get; } = new PropertyCollection();

        public ITextSnapshot CurrentSnapshot { get; private set; }

        /// <summary>
        /// Unlike the editor's buffer, this Insert raises no Changing or Changed events, and it
        /// makes no read-only or edit-access checks; subscribing to those events throws here.
        /// </summary>
        public ITextSnapshot Insert(int position, string text) {
            var old = (StubTextSnapshot)CurrentSnapshot;
            var version = old.StubVersion.CreateNext(new StubTextChange(position, text), old.Length + text.Length);
            CurrentSnapshot = new StubTextSnapshot(this, version, old.GetText().Insert(position, text));
            return CurrentSnapshot;
        }

        public IContentType ContentType => throw new NotImplementedException();
        public bool EditInProgress => throw new NotImplementedException();
        public ITextEdit CreateEdit(EditOptions options, int? reiteratedVersionNumber, object editTag) => throw new NotImplementedException();
        public ITextEdit CreateEdit() => throw new NotImplementedException();
        public IReadOnlyRegionEdit CreateReadOnlyRegionEdit() => throw new NotImplementedException();
        public void TakeThreadOwnership() => throw new NotImplementedException();
        public bool CheckEditAccess() => throw new NotImplementedException();
        public void ChangeContentType(IContentType newContentType, object editTag) => throw new NotImplementedException();
        public ITextSnapshot Delete(Span deleteSpan) => throw new NotImplementedException();
        public ITextSnapshot Replace(Span replaceSpan, string replaceWith) => throw new NotImplementedException();
        public bool IsReadOnly(int position) => throw new NotImplementedException();
        public bool IsReadOnly(int position, bool isEdit) => throw new NotImplementedException();
        public bool IsReadOnly(Span span) => throw new NotImplementedException();
        public bool IsReadOnly(Span span, bool isEdit) => throw new NotImplementedException();
        public NormalizedSpanCollection GetReadOnlyExtents(Span span) => throw new NotImplementedException();

        public event EventHandler<SnapshotSpanEventArgs> ReadOnlyRegionsChanged { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler<TextContentChangedEventArgs> Changed { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler<TextContentChangedEventArgs> ChangedLowPriority { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler<TextContentChangedEventArgs> ChangedHighPriority { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler<TextContentChangingEventArgs> Changing { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler PostChanged { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event EventHandler<ContentTypeChangedEventArgs> ContentTypeChanged { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
    }
}
