/*
 * Tests two things. First, that the registry switch turns the marker off and that the tagger
 * provider then makes no tagger. Second, that the info dialog shows a picture and text and that
 * ShowInfo returns once the dialog is closed. The registry test changes the current user's value
 * and restores it afterwards. The dialog test closes the dialog from a timer.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EditorStubs;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.Win32;
using SyvoRix.VS10X.Common;
using Xunit;

namespace SyvoRix.VS10X.CodeMarker.Tests {
    public class OptionsServiceTests {
        [Fact]
        public void YellowMarkerEnabledIsOffForZeroAndOnWhenAbsent() {
            IViewTaggerProvider provider = new CodeMarkerTaggerProvider();
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            // CreateSubKey opens the key, or creates it when missing. The earlier value is saved
            // so that the finally block can put it back, or delete the value if there was none.
            using(RegistryKey key = Registry.CurrentUser.CreateSubKey(OptionsService.RegistryPath)) {
                object saved = key.GetValue("YellowMarkerEnabled");
                try {
                    key.SetValue("YellowMarkerEnabled", 0, RegistryValueKind.DWord);
                    Assert.False(new OptionsService().YellowMarkerEnabled);
                    // Off, the provider makes no tagger for any view, and so never asks the host
                    // for its DTE, which would throw and be logged here.
                    Trace.Listeners.Add(listener);
                    foreach(var view in new[] { new StubTextView(new StubTextBuffer("a")), new StubTextView(new StubTextBuffer("b")) })
                        Assert.Null(provider.CreateTagger<TextMarkerTag>(view, view.TextBuffer));
                    // An empty log means no exception went through Xout to Trace while the taggers
                    // were requested.
                    Assert.Equal("", log.ToString());

                    key.DeleteValue("YellowMarkerEnabled");
                    Assert.True(new OptionsService().YellowMarkerEnabled);
                } finally {
                    Trace.Listeners.Remove(listener);
                    if(saved != null)
                        key.SetValue("YellowMarkerEnabled", saved, RegistryValueKind.DWord);
                    else
                        key.DeleteValue("YellowMarkerEnabled", false);
                }
            }
        }
    }

    public class InfoDialogTests {
        [Fact]
        public void ShowInfoOpensTheDialogWithPictureAndTextAndReturnsWhenClosed() {
            PictureBox picture = null;
            Label label = null;
            // A Windows Forms timer ticks through the message loop that runs while ShowInfo waits
            // on its dialog. The timer keeps polling until the dialog is open.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                var dialog = Application.OpenForms.OfType<FInfo>().FirstOrDefault();
                if(dialog == null)
                    return;
                timer.Stop();
                // Takes the dialog's top-level controls and their direct children. Single throws
                // unless exactly one PictureBox and one Label are found.
                var controls = dialog.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c }));
                picture = controls.OfType<PictureBox>().Single();
                label = controls.OfType<Label>().Single();
                dialog.Close();
            };
            timer.Start();

            new YellowMarkerService().ShowInfo();

            Assert.NotNull(picture.Image);
            Assert.Contains("context menu", label.Text);
        }
    }
}
