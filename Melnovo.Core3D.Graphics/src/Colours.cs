/*
 * Turns colour names into System.Drawing.Color values. FindColor picks a route by prefix: an empty
 * name, "empty" or "drawingcolor_empty" give Color.Empty; "drawingcolor_" goes to Color.FromName;
 * "systemcolor_" goes to FindSystemColor; any other name is looked up in the colour table. That
 * table comes from the subclass instance held in coloursInstance, and it is cached in mPdmsColours
 * on the first lookup by name or index.
 */
using System;
using System.Drawing;
using Infragistics.Win;

namespace Melnovo.Core3D.Graphics
{
    /// <summary>
    /// Container for a single colour. This will then be placed in a ColourTable()
    /// </summary>
    public abstract class Colour
    {
        /// <summary>
        /// Number matched by FindPdmsColourByIndex, which is also how names of the form "colour_N"
        /// are resolved.
        /// </summary>
        public abstract int Index
        {
            get;
        }
        public abstract int Red
        {
            get;
        }
        public abstract int Green
        {
            get;
        }
        public abstract int Blue
        {
            get;
        }
        /// <summary>
        /// Compared case-insensitively with the requested name by FindPdmsColour.
        /// </summary>
        public abstract string Name
        {
            get;
        }
    }

    /// <summary>
    /// Java-style interface providing a list of available colours for the currently selected colour scheme.
    ///
    /// Each item in the list comprises a colour Index, Name and RGB values.
    /// </summary>

    public abstract class Colours
    {
        /// <summary>
        /// ColourTable reads from this instance and returns null while it is unset.
        /// </summary>
        protected static Colours coloursInstance = null;
        /// <summary>
        /// Filled from ColourTable on the first lookup and only refilled while still null, so later
        /// changes to the instance's table are not picked up.
        /// </summary>
        private static Graphics.Colour[] mPdmsColours;

        protected abstract Colour[] InternalColourTable();

        /// <summary>
        /// Provides a list of available colours for the currently selected colour scheme.
        /// </summary>
        /// <returns>A currently selected colour associated with member index.</returns>
        public static Graphics.Colour[] ColourTable()
        {
            // Calls InternalColourTable again on every call; the lookups below avoid that through
            // the cache.
            return coloursInstance == null ? null : coloursInstance.InternalColourTable();
        }

        /// <summary>
        /// Find out Colour based on colourName
        /// </summary>
        /// <param name="colourName">PDMS Colour Name</param>
        /// <returns>Color Equalant of Pdms colour</returns>
        public static Color FindColor(string colourName)
        {
            // The lowercase copy is used only for matching; the substrings passed on are cut from
            // the original, so their case is kept.
            string lColourName = colourName.ToLowerInvariant();
            if (colourName == "" || lColourName == "empty" || lColourName == "drawingcolor_empty")
                return Color.Empty;
            else if (lColourName.StartsWith("drawingcolor_"))
                return Color.FromName(colourName.Substring(13));
            else if (lColourName.StartsWith("systemcolor_"))
                return FindSystemColor(colourName.Substring(12));
            else
            {
                // Any exception from the lookup falls back to Color.FromName on the whole name.
                // For example, "colour_x" makes int.Parse throw, so the result is
                // Color.FromName("colour_x").
                try
                {
                    Colour lPdmsColour = FindPdmsColour(colourName);
                    if (lPdmsColour != null)
                    {
                        // FromArgb with three components gives full opacity. A component outside 0
                        // to 255 throws ArgumentException, which the catch below handles.
                        return Color.FromArgb(lPdmsColour.Red, lPdmsColour.Green, lPdmsColour.Blue);
                    }
                    else
                    {
                        // A name that isn't found gives Empty directly, without the FromName
                        // fallback.
                        return Color.Empty;
                    }
                }
                catch (Exception)
                {
                    return Color.FromName(colourName);
                }
            }
        }

        /// <summary>
        /// To find System Colors
        /// </summary>
        /// <param name="colourName">SystemColor name</param>
        /// <returns>System.Drawing.Color equalant</returns>
        public static Color FindSystemColor(string colourName)
        {
            // Parsing ignores case. An unknown name throws ArgumentException; from FindColor this
            // reaches the caller, because the "systemcolor_" branch lies outside its try.
            switch ((SystemColor)Enum.Parse(typeof(SystemColor), colourName, true))
            {
                case SystemColor.ActiveBorder:
                    return SystemColors.ActiveBorder;
                case SystemColor.ActiveCaption:
                    return SystemColors.ActiveCaption;
                case SystemColor.ActiveCaptionText:
                    return SystemColors.ActiveCaptionText;
                case SystemColor.AppWorkspace:
                    return SystemColors.AppWorkspace;
                case SystemColor.Control:
                    return SystemColors.Control;
                case SystemColor.ControlDark:
                    return SystemColors.ControlDark;
                case SystemColor.ControlDarkDark:
                    return SystemColors.ControlDarkDark;
                case SystemColor.ControlLight:
                    return SystemColors.ControlLight;
                case SystemColor.ControlLightLight:
                    return SystemColors.ControlLightLight;
                case SystemColor.ControlText:
                    return SystemColors.ControlText;
                case SystemColor.Desktop:
                    return SystemColors.Desktop;
                case SystemColor.GrayText:
                    return SystemColors.GrayText;
                case SystemColor.Highlight:
                    return SystemColors.Highlight;
                case SystemColor.HighlightText:
                    return SystemColors.HighlightText;
                case SystemColor.HotTrack:
                    return SystemColors.HotTrack;
                case SystemColor.InactiveBorder:
                    return SystemColors.InactiveBorder;
                case SystemColor.InactiveCaption:
                    return SystemColors.InactiveCaption;
                case SystemColor.InactiveCaptionText:
                    return SystemColors.InactiveCaptionText;
                case SystemColor.Info:
                    return SystemColors.Info;
                case SystemColor.InfoText:
                    return SystemColors.InfoText;
                case SystemColor.Menu:
                    return SystemColors.Menu;
                case SystemColor.MenuText:
                    return SystemColors.MenuText;
                case SystemColor.ScrollBar:
                    return SystemColors.ScrollBar;
                case SystemColor.Window:
                    return SystemColors.Window;
                case SystemColor.WindowFrame:
                    return SystemColors.WindowFrame;
                case SystemColor.WindowText:
                    return SystemColors.WindowText;
                // Any enum member without its own case maps to Empty.
                default:
                    return Color.Empty;
            }
        }

        /// <summary>
        /// Find out Colour based on colourName
        /// </summary>
        /// <param name="colourName">PDMS Colour Name</param>
        /// <returns>Color Equivalent of Pdms colour</returns>
        public static Colour FindPdmsColour(string colourName)
        {
            // While no instance is set, this stays null and the loop below throws
            // NullReferenceException.
            if (mPdmsColours == null)
                mPdmsColours = ColourTable();

            string lColourName = colourName.ToLowerInvariant();
            // "Colour_12" becomes "colour_12", so Substring(7) gives "12" and the lookup uses
            // index 12. Non-digits make int.Parse throw FormatException.
            if (lColourName.StartsWith("colour_"))
                return FindPdmsColourByIndex(int.Parse(lColourName.Substring(7)));
            // Linear scan; if two entries share a name, the first one wins.
            foreach (Colour lColour in mPdmsColours)
            {
                if (lColour.Name.ToLowerInvariant() == lColourName)
                    return lColour;
            }
            return null;
        }

        /// <summary>
        /// Find out Colour based on colour Index
        /// </summary>
        /// <param name="colourIndex">PDMS Colour Index</param>
        /// <returns>Color equivalent</returns>
        public static Colour FindPdmsColourByIndex(int colourIndex)
        {
            if (mPdmsColours == null)
                mPdmsColours = ColourTable();

            // Returns the first entry with that index, or null if none has it.
            foreach (Colour lColour in mPdmsColours)
            {
                if (lColour.Index == colourIndex)
                    return lColour;
            }
            return null;
        }
    }
}
