/*
 * Runs the code marker tagger from the command line over a text file, with no Visual Studio around
 * it. It builds a view on the file, makes the tagger on it and takes the accessor that the tagger
 * stores in the view's Properties. Then each argument after the file is one step: it selects a
 * span and marks or clears it, or shows the info dialog. After each marking step it prints every
 * tag in the whole text.
 */
using System;
using System.IO;
using System.Linq;
using EditorStubs;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using SyvoRix.VS10X.Common;

namespace SyvoRix.VS10X.CodeMarker.Example {
    /// <summary>
    /// Does the host's part over the stand-in editor: opens a text file in a view, makes the tagger
    /// as CodeMarkerTaggerProvider.CreateTagger does, then runs each step and prints the tags.
    /// </summary>
    static class Program {
        [STAThread]
        static int Main(string[] args) {
            if(args.Length == 0) {
                Console.Error.WriteLine("usage: Example.exe FILE [colour:start-length | info]...");
                // Exit code 2 means no file was given. A normal run ends with 0.
                return 2;
            }

            var view = new StubTextView(new StubTextBuffer(File.ReadAllText(args[0])));
            ITagger<TextMarkerTag> tagger = new CodeMarkerTagger(view, StubDte.Create());
            // PropertyCollection.GetProperty throws when the key is absent, so this relies on the
            // tagger's constructor having stored its accessor under this key.
            var accessor = view.Properties.GetProperty<ICodeMarkerAccessor>("YellowMarker82");

            foreach(string step in args.Skip(1)) {
                Console.WriteLine(step);
                if(step == "info") {
                    new YellowMarkerService().ShowInfo();
                    continue;
                }

                // colour:start-length, e.g. yellow:4-5
                string[] parts = step.Split(':', '-');
                var color = (HighlightColor)Enum.Parse(typeof(HighlightColor), parts[0], true);
                view.Selection.Select(new SnapshotSpan(view.TextSnapshot, int.Parse(parts[1]), int.Parse(parts[2])), false);
                // "none" maps to HighlightColor.None, which clears the selected marks instead of
                // adding one.
                if(color == HighlightColor.None)
                    accessor.UnhighlightSelection();
                else
                    accessor.HighlightSelection(color);

                var whole = new SnapshotSpan(view.TextSnapshot, 0, view.TextSnapshot.Length);
                foreach(var tagSpan in tagger.GetTags(new NormalizedSnapshotSpanCollection(whole))) {
                    var span = tagSpan.Span;
                    // Ranges print half-open, and newlines are escaped so each tag stays on one
                    // line.
                    Console.WriteLine($"  {tagSpan.Tag.GetType().Name} [{span.Start.Position}..{span.End.Position}) \"{span.GetText().Replace("\n", "\\n")}\"");
                }
            }
            return 0;
        }
    }
}
