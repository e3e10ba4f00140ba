using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;

namespace SyvoRix.VS10X.Common {
    /// <summary>
    /// Helpers shared by the editor parts.
    /// </summary>
    public static class Support {
        /// <summary>
        /// Moves the stored collection to the requested snapshot when it lies on another one, and
        /// returns its part that overlaps the requested spans; null on failure.
        /// </summary>
        public static NormalizedSnapshotSpanCollection GetOverlappedNssc(ref NormalizedSnapshotSpanCollection nssc,
                ITextSnapshot snapshot, NormalizedSnapshotSpanCollection spans, SpanTrackingMode trackingMode) {
            try {
                if(nssc == null || nssc.Count == 0)
                    return null;

                if(nssc[0].Snapshot != snapshot)
                    nssc = new NormalizedSnapshotSpanCollection(nssc.Select(span => span.TranslateTo(snapshot, trackingMode)));

                return NormalizedSnapshotSpanCollection.Overlap(nssc, spans);
            } catch(Exception e) {
                Xout.LogExc(e);
                return null;
            }
        }

        /// <summary>
        /// Finds the WPF view behind a classic view and returns its object as the other overload.
        /// </summary>
        public static T TryGetObjectFromTextView<T>(IVsTextView vsTextView, Dictionary<IWpfTextView, T> cache, string key) where T : class {
            IVsUserData userData = vsTextView as IVsUserData;
            if(userData == null)
                return null;

            Guid guidViewHost = DefGuidList.guidIWpfTextViewHost;
            object holder;
            userData.GetData(ref guidViewHost, out holder);
            IWpfTextViewHost viewHost = holder as IWpfTextViewHost;
            if(viewHost == null)
                return null;

            return TryGetObjectFromTextView(viewHost.TextView, cache, key);
        }

        /// <summary>
        /// The object cached for the view, else the one in the view's Properties under key, which
        /// is then cached; null when the view has none.
        /// </summary>
        public static T TryGetObjectFromTextView<T>(IWpfTextView textView, Dictionary<IWpfTextView, T> cache, string key) where T : class {
            if(textView == null)
                return null;

            T obj;
            if(cache.TryGetValue(textView, out obj))
                return obj;

            if(!textView.Properties.TryGetProperty(key, out obj) || obj == null)
                return null;

            cache[textView] = obj;
            return obj;
        }
    }
}
