// Stand-in for the Infragistics WinForms controls' shared types (namespace Infragistics.Win), which
// no package registry serves: appearances, a three-state boolean, border styles, system colour names
// and drag scrolling. Only the members that the project's code uses.
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// A boolean that may be left to the control's default.
    /// </summary>
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>
    /// The border drawn around an element.
    /// </summary>
    public enum UIElementBorderStyle
    {
        Default,
        None,
        Solid
    }

    /// <summary>
    /// The names of the system colours (each is the System.Drawing.SystemColors member of that name).
    /// </summary>
    public enum SystemColor
    {
        ActiveBorder, ActiveCaption, ActiveCaptionText, AppWorkspace, Control, ControlDark, ControlDarkDark,
        ControlLight, ControlLightLight, ControlText, Desktop, GrayText, Highlight, HighlightText, HotTrack,
        InactiveBorder, InactiveCaption, InactiveCaptionText, Info, InfoText, Menu, MenuText, ScrollBar,
        Window, WindowFrame, WindowText
    }

    /// <summary>
    /// Scrolls a control while something is dragged near its edge.
    /// </summary>
    public interface ISelectionManager
    {
        void DoDragScrollVertical(int rows);
    }

    /// <summary>
    /// How an element looks: colours, image and font. A control applies it when it is assigned.
    /// </summary>
    public class Appearance
    {
        public Color BackColor { get; set; }

        public Image Image { get; set; }

        public FontData FontData { get; } = new FontData();
    }

    /// <summary>
    /// The font of an appearance. The styles are "True" or "False"; an empty name or size keeps the
    /// control's own.
    /// </summary>
    public class FontData
    {
        public string Name { get; set; }

        public float SizeInPoints { get; set; }

        public string BoldAsString { get; set; }

        public string ItalicAsString { get; set; }

        public string StrikeoutAsString { get; set; }

        public string UnderlineAsString { get; set; }

        /// <summary>
        /// This font data applied to a control's font.
        /// </summary>
        internal Font ToFont(Font font)
        {
            FontStyle style = (Is(BoldAsString) ? FontStyle.Bold : 0) | (Is(ItalicAsString) ? FontStyle.Italic : 0)
                | (Is(StrikeoutAsString) ? FontStyle.Strikeout : 0) | (Is(UnderlineAsString) ? FontStyle.Underline : 0);
            return new Font(string.IsNullOrEmpty(Name) ? font.FontFamily.Name : Name, SizeInPoints > 0 ? SizeInPoints : font.SizeInPoints, style);
        }

        private static bool Is(string value)
        {
            bool result;
            return bool.TryParse(value, out result) && result;
        }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
    /// The look of a control's scroll bars. The WinForms controls behind this stand-in keep the
    /// system's scroll bars, whichever is chosen.
    /// </summary>
    public enum ScrollBarViewStyle
    {
        Default,
        Office2013
    }
}
