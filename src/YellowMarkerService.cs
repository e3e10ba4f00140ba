/*
 * Carries out highlight and unhighlight requests for one editor view at a time, accepting either
 * an IVsTextView or an IWpfTextView. Each public call wraps a private _AddOrRemoveHighlight, which
 * looks up the view's ICodeMarkerAccessor through Support.TryGetObjectFromTextView and the shared
 * _highlighters map, then applies or clears the colour. Exceptions are logged through Xout and
 * never reach the caller. ShowInfo opens the FInfo dialog modally.
 */
using System;
using System.Collections.Generic;
using SyvoRix.VS10X.Common;
using Microsoft.VisualStudio.TextManager.Interop;

namespace SyvoRix.VS10X.CodeMarker
{
    public class YellowMarkerService : IYellowMarkerService
    {
        public YellowMarkerService()
        {
        }

        #region IYellowMarkerService Members
        /// <summary>
        /// Any exception from the lookup or the accessor is logged and swallowed, so the menu
        /// command that called in never sees a failure.
        /// </summary>
        public void HighlightSelection(IVsTextView vstextView, HighlightColor color)
        {
            try { _AddOrRemoveHighlight(vstextView, false, color); }
            catch(Exception exc)
            {
                Xout.LogExc(exc);
            }
        }
        public void HighlightSelection(Microsoft.VisualStudio.Text.Editor.IWpfTextView textView, HighlightColor color)
        {
            try { _AddOrRemoveHighlight(textView, false, color); }
            catch(Exception exc)
            {
                Xout.LogExc(exc);
            }
        }
        /// <summary>
        /// HighlightColor.None is only a filler here, because with isRemove true,
        /// _AddOrRemoveHighlight never reads the colour.
        /// </summary>
        public void UnhighlightSelection(IVsTextView vstextView)
        {
            try { _AddOrRemoveHighlight(vstextView, true, HighlightColor.None); }
            catch(Exception exc)
            {
                Xout.LogExc(exc);
            }
        }
        public void UnhighlightSelection(Microsoft.VisualStudio.Text.Editor.IWpfTextView textView)
        {
            try { _AddOrRemoveHighlight(textView, true, HighlightColor.None); }
            catch(Exception exc)
            {
                Xout.LogExc(exc);
            }
        }
		/// <summary>
		/// Blocks the caller until the dialog is closed by its Close button, Enter or Esc.
		/// </summary>
		public void ShowInfo()
		{
            FInfo info = new FInfo();
		    info.ShowDialog();			
		}
		#endregion

        #region methods
        /// <summary>
        /// The accessor comes from Support.TryGetObjectFromTextView, using the shared _highlighters
        /// map and the key "YellowMarker82". If no accessor is found, the request is only logged.
        /// </summary>
        private void _AddOrRemoveHighlight(IVsTextView vstextView, bool isRemove, HighlightColor color)
        {
            ICodeMarkerAccessor ym = Support.TryGetObjectFromTextView<ICodeMarkerAccessor>(vstextView, _highlighters, "YellowMarker82");
            if (ym != null)
            {
                if (!isRemove)
                {
                    ym.HighlightSelection(color);
                }
                else
                {
                    ym.UnhighlightSelection();
                }
            }
            else
            {
                Xout.LogInf("YellowMarkerService.AddOrRemoveHighlight - highlighter is null");
            }
        }
        /// <summary>
        /// Mirrors the IVsTextView overload for callers that already hold the WPF view.
        /// </summary>
        private void _AddOrRemoveHighlight(Microsoft.VisualStudio.Text.Editor.IWpfTextView textView, bool isRemove, HighlightColor color)
        {
            ICodeMarkerAccessor ym = Support.TryGetObjectFromTextView<ICodeMarkerAccessor>(textView, _highlighters, "YellowMarker82");
            if (ym != null)
            {
                if (!isRemove)
                {
                    ym.HighlightSelection(color);
                }
                else
                {
                    ym.UnhighlightSelection();
                }
            }
            else
            {
                Xout.LogInf("YellowMarkerService.AddOrRemoveHighlight - highlighter is null");
            }
        }
        #endregion

        #region fields
        /// <summary>
        /// Created per service instance; both overloads pass this same dictionary, keyed by WPF
        /// view, to Support.TryGetObjectFromTextView.
        /// </summary>
        private Dictionary<Microsoft.VisualStudio.Text.Editor.IWpfTextView, ICodeMarkerAccessor> _highlighters = new Dictionary<Microsoft.VisualStudio.Text.Editor.IWpfTextView, ICodeMarkerAccessor>(); 
        #endregion
    }
}
