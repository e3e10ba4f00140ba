using System;
using System.ComponentModel.Composition;
using System.Windows.Media;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using SyvoRix.VS10X.Common;

namespace SyvoRix.VS10X.CodeMarker
{
    /// <summary>
    /// Shared look for every colour, drawn at ZOrder 1. The fill is a vertical gradient from alpha
    /// 48 to alpha 112 of the same RGB, and the border is a 0.5 pen in the lighter shade. For
    /// yellow, the fill runs from (48,255,255,0) to (112,255,255,0) in ARGB.
    /// </summary>
    internal class BaseMarkerDefinition : MarkerFormatDefinition
    {
        public BaseMarkerDefinition(System.Windows.Media.Color color) 
        {
            try
            {
                this.ZOrder = 1;

                // Color is a struct, so each assignment copies it. Changing A on c1 or c2 leaves
                // the color argument untouched.
                System.Windows.Media.Color c1 = color;
                c1.A = 48;
                System.Windows.Media.Color c2 = color;
                c2.A = 112;

                this.Fill = new LinearGradientBrush(c1, c2, 90.0);
                // Freezing makes the brush and pen unmodifiable and usable from other threads. Any
                // later change to them would throw.
                Fill.Freeze();

                // border
                this.Border = new Pen(new SolidColorBrush(c1), 0.5);
                Border.Freeze();
            }
            catch(Exception exc)
            {
                Xout.LogExc(exc);
            }
        }
    }
    /// <summary>
    /// Defines both the visual style and priority of a highlighter
    /// </summary>
    [Export(typeof(EditorFormatDefinition))]
    [Name("CS10YellowMarkerFormat")]
    internal sealed class YellowMarkerDefinition : BaseMarkerDefinition
    {
        public YellowMarkerDefinition()
            : base( System.Windows.Media.Color.FromRgb(255,255,0) )
        {
        }
    }
    // YellowMarkerTag - contains tag info required by both the tagger and the highlighter
	public class YellowMarkerTag : TextMarkerTag
    {
        /// <summary>
        /// The string passed to the base must equal the [Name] on YellowMarkerDefinition, or the
        /// tag has no format to draw with. The same pairing applies to the green, cyan and magenta
        /// classes.
        /// </summary>
        public YellowMarkerTag() : base("CS10YellowMarkerFormat")
        {
        }
    }
    /// <summary>
    /// Defines both the visual style and priority of a highlighter
    /// </summary>
    [Export(typeof(EditorFormatDefinition))]
    [Name("CS10GreenMarkerFormat")]
    internal sealed class GreenMarkerDefinition : BaseMarkerDefinition
    {
        public GreenMarkerDefinition()
            : base(System.Windows.Media.Color.FromRgb(0, 255, 0))
        {
        }
    }
    // GreenMarkerTag - contains tag info required by both the tagger and the highlighter
    public class GreenMarkerTag : TextMarkerTag
    {
        public GreenMarkerTag()
            : base("CS10GreenMarkerFormat")
        {
        }
    }
    /// <summary>
    /// Defines both the visual style and priority of a highlighter
    /// </summary>
    [Export(typeof(EditorFormatDefinition))]
    [Name("CS10CyanMarkerFormat")]
    internal sealed class CyanMarkerDefinition : BaseMarkerDefinition
    {
        public CyanMarkerDefinition()
            : base(System.Windows.Media.Color.FromRgb(0,255,255))
        {
        }
    }
    // CyanMarkerTag - contains tag info required by both the tagger and the highlighter
    public class CyanMarkerTag : TextMarkerTag
    {
        public CyanMarkerTag()
            : base("CS10CyanMarkerFormat")
        {
        }
    }
    /// <summary>
    /// Defines both the visual style and priority of a highlighter
    /// </summary>
    [Export(typeof(EditorFormatDefinition))]
    [Name("CS10MagentaMarkerFormat")]
    internal sealed class MagentaMarkerDefinition : BaseMarkerDefinition
    {
        public MagentaMarkerDefinition()
            : base(System.Windows.Media.Color.FromRgb(255, 0, 255))
        {
        }
    }
    // MagentaMarkerTag - contains tag info required by both the tagger and the highlighter
    public class MagentaMarkerTag : TextMarkerTag
    {
        public MagentaMarkerTag()
            : base("CS10MagentaMarkerFormat")
        {
        }
    }
	
    /// <summary>
    /// Only YellowMarkerTag is declared as the tag type here. A tagger is created only when the
    /// buffer is the view's own TextBuffer.
    /// </summary>
    [Export(typeof(IViewTaggerProvider))]
    [TagType(typeof(YellowMarkerTag))]
    [ContentType("text")]
    public class CodeMarkerTaggerProvider : IViewTaggerProvider
    {
        private OptionsService _optionsService;

        ITagger<T> IViewTaggerProvider.CreateTagger<T>(ITextView textView, ITextBuffer buffer)
        {
            try
            {
                if (textView == null)
                    return null;
                if (textView.TextBuffer != buffer)
                    return null;

                DteAdapter adpt = new DteAdapter(buffer);
                // The options service is taken once, from the first view's adapter; while the
                // marker is disabled, every call returns null.
                if (_optionsService == null)
                {
                    if (adpt != null)
                    {
                        _optionsService = adpt.OptionsService;
                    }
                }
                if (_optionsService != null && !_optionsService.YellowMarkerEnabled)
                {
                    return null;
                }

                // The "as" cast yields null when CodeMarkerTagger is not an ITagger<T> for the
                // requested T.
                return new CodeMarkerTagger(textView, adpt.DTE2) as ITagger<T>;
            }
            catch (Exception exc)
            {
                // On any failure this view gets no tagger, and the error is only logged.
                Xout.LogExc(exc);
                return null;
            }
        }
    }
}
