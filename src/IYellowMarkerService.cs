/*
 * Declares a service to mark or unmark a text view's selection, overloaded for the IVsTextView and
 * IWpfTextView types, plus an info display.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;

using SyvoRix.VS10X.Common;

namespace SyvoRix.VS10X.CodeMarker {
    /// <summary>
    /// The Guid gives the interface a fixed identity for lookup.
    /// </summary>
    [Guid("07884FE7-CAFD-491A-A478-26321B05F22D")]
    public interface IYellowMarkerService {
        //------------
        //  Methoden
        //------------
        void HighlightSelection(IVsTextView vstextView, HighlightColor color);
        void HighlightSelection(IWpfTextView textView, HighlightColor color);

        void UnhighlightSelection(IVsTextView vstextView);
        void UnhighlightSelection(IWpfTextView textView);

        void ShowInfo();
    }
}
