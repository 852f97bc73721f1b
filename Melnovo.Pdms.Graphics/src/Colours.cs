using System;
namespace Melnovo.Pdms.Graphics
{
	/// <summary>
	/// PDMS colours
	/// </summary>
	public abstract class Colours
	{
        /// <summary>
        /// COLOURS Structure.
        /// </summary>
        protected static Colours coloursInstance;

		/// <summary>
		/// PDMS colour table.
		/// </summary>
		private static Colour[] mPdmsColours;

		/// <summary>
		/// Create COLOURS colour table
		/// </summary>
		/// <returns>PDMS colour table</returns>
		protected abstract Colour[] InternalColourTable();

        /// <summary>
        /// PDMS colour table.
        /// </summary>
        /// <returns>PDMS colour table, or null if no instance is set</returns>
        public static Colour[] ColourTable()
        {
            // Returns null until a derived class sets coloursInstance. The table is rebuilt on
            // every call here; the Find methods below keep their own copy.
            if (coloursInstance == null) return null;
            return coloursInstance.InternalColourTable();
        }

		/// <summary>
		/// Find a color by name
		/// </summary>
		/// <param name="colourName">Colour name</param>
		/// <returns>The Drawing.Color corresponding to the passed string</returns>
		public static System.Drawing.Color FindColor(string colourName)
		{
			// A null name throws here, before the empty check. Prefixes are tested on the
			// lower-cased copy but cut from the original, so the rest keeps its case. The prefix
			// lengths are "drawingcolor_" 13, "systemcolor_" 12 and "colour_" 7.
			string lower = colourName.ToLowerInvariant();

			// "", "Empty" and "DrawingColor_Empty" in any case all give Color.Empty. They are
			// never looked up as PDMS names.
			if (colourName == "" || lower == "empty" || lower == "drawingcolor_empty")
			{
				return System.Drawing.Color.Empty;
			}
			else if (lower.StartsWith("drawingcolor_"))
			{
				// get remainder after prefix
				return System.Drawing.Color.FromName(colourName.Substring(13));
			}
			else if (lower.StartsWith("systemcolor_"))
			{
				// get remainder after prefix
				return FindSystemColor(colourName.Substring(12));
			}

            System.Drawing.Color drawingColour;

			// Any exception in the lookup falls back to FromName. Examples are a non-numeric or
			// overflowing index after "colour_", no colour table set yet (foreach over null), or
			// RGB values outside 0..255.
			try
			{
				Colour colour = FindPdmsColour(colourName);
				
				if (colour != null)
				{
					// Three-argument FromArgb gives full alpha (255).
					drawingColour = System.Drawing.Color.FromArgb(colour.Red, colour.Green, colour.Blue);
				}
				else
				{
					// An unknown PDMS name gives Empty, not FromName. FromName is reached only
					// through an exception.
					drawingColour = System.Drawing.Color.Empty;
				}
			}
			catch (System.Exception)
			{
				drawingColour = System.Drawing.Color.FromName(colourName);
			}

            return drawingColour;
		}

		/// <summary>
		/// Converts a color name (Infragistics.Win.SystemColor) to a System.Drawing.Color
		/// The system colours are the current Windows system colours.
		/// </summary>
		/// <param name="colourName">Colour name</param>
		/// <returns>The Drawing.Color corresponding to the passed string</returns>
		public static System.Drawing.Color FindSystemColor(string colourName)
		{
			// Parsing ignores case and throws ArgumentException for a name that is not a member.
			// When called from FindColor, this is outside its try, so the exception reaches the
			// caller. Members not listed below return Empty.
			switch ((Infragistics.Win.SystemColor) Enum.Parse(typeof (Infragistics.Win.SystemColor), colourName, true))
			{
				case Infragistics.Win.SystemColor.ActiveBorder:
					return System.Drawing.SystemColors.ActiveBorder;
				case Infragistics.Win.SystemColor.ActiveCaption:
					return System.Drawing.SystemColors.ActiveCaption;
				case Infragistics.Win.SystemColor.ActiveCaptionText:
					return System.Drawing.SystemColors.ActiveCaptionText;
				case Infragistics.Win.SystemColor.AppWorkspace:
					return System.Drawing.SystemColors.AppWorkspace;
				case Infragistics.Win.SystemColor.Control:
					return System.Drawing.SystemColors.Control;
				case Infragistics.Win.SystemColor.ControlDark:
					return System.Drawing.SystemColors.ControlDark;
				case Infragistics.Win.SystemColor.ControlDarkDark:
					return System.Drawing.SystemColors.ControlDarkDark;
				case Infragistics.Win.SystemColor.ControlLight:
					return System.Drawing.SystemColors.ControlLight;
				case Infragistics.Win.SystemColor.ControlLightLight:
					return System.Drawing.SystemColors.ControlLightLight;
				case Infragistics.Win.SystemColor.ControlText:
					return System.Drawing.SystemColors.ControlText;
				case Infragistics.Win.SystemColor.Desktop:
					return System.Drawing.SystemColors.Desktop;
				case Infragistics.Win.SystemColor.GrayText:
					return System.Drawing.SystemColors.GrayText;
				case Infragistics.Win.SystemColor.Highlight:
					return System.Drawing.SystemColors.Highlight;
				case Infragistics.Win.SystemColor.HighlightText:
					return System.Drawing.SystemColors.HighlightText;
				case Infragistics.Win.SystemColor.HotTrack:
					return System.Drawing.SystemColors.HotTrack;
				case Infragistics.Win.SystemColor.InactiveBorder:
					return System.Drawing.SystemColors.InactiveBorder;
				case Infragistics.Win.SystemColor.InactiveCaption:
					return System.Drawing.SystemColors.InactiveCaption;
				case Infragistics.Win.SystemColor.InactiveCaptionText:
					return System.Drawing.SystemColors.InactiveCaptionText;
				case Infragistics.Win.SystemColor.Info:
					return System.Drawing.SystemColors.Info;
				case Infragistics.Win.SystemColor.InfoText:
					return System.Drawing.SystemColors.InfoText;
				case Infragistics.Win.SystemColor.Menu:
					return System.Drawing.SystemColors.Menu;
				case Infragistics.Win.SystemColor.MenuText:
					return System.Drawing.SystemColors.MenuText;
				case Infragistics.Win.SystemColor.ScrollBar:
					return System.Drawing.SystemColors.ScrollBar;
				case Infragistics.Win.SystemColor.Window:
					return System.Drawing.SystemColors.Window;
				case Infragistics.Win.SystemColor.WindowFrame:
					return System.Drawing.SystemColors.WindowFrame;
				case Infragistics.Win.SystemColor.WindowText:
					return System.Drawing.SystemColors.WindowText;
			}

			// Return an empty colour
			return System.Drawing.Color.Empty;
		}

		/// <summary>
		/// Converts a PDMS colour name (COLOUR_2, RED, etc) to a PDMS colour
		/// </summary>
		/// <param name="colourName">Colour name</param>
		/// <returns>The PDMS colour corresponding to the passed string, or null</returns>
		public static Colour FindPdmsColour(string colourName)
		{
			// The table is fetched once and kept for later calls. It is fetched again only while
			// it is still null.
			if (mPdmsColours == null)
				mPdmsColours = ColourTable();

            string lower = colourName.ToLowerInvariant();

			// For example, "COLOUR_2" is looked up as index 2.
			if (lower.StartsWith("colour_"))
			{
				// Convert colour index into a colour
				return FindPdmsColourByIndex(int.Parse(lower.Substring(7)));
			}
			else
			{
				// Search 'COLOURS' by colour name for a colour.
				foreach (Colour colour in mPdmsColours)
				{
					// The match ignores case. With duplicate names, the first entry in table order
					// wins.
					if (colour.Name.ToLowerInvariant() == lower)
						return colour;
				}
			}

			return null;
		}

		/// <summary>
		/// Converts a PDMS colour index to a PDMS colour
		/// </summary>
		/// <param name="colourIndex">Colour index</param>
		/// <returns>The PDMS colour with the passed index, or null</returns>
		public static Colour FindPdmsColourByIndex(int colourIndex)
		{
			if (mPdmsColours == null)
				mPdmsColours = ColourTable();

			foreach (Colour colour in mPdmsColours)
			{
				// With duplicate indexes, the first entry in table order wins.
				if (colour.Index == colourIndex)
					return colour;
			}

			return null;
		}
	}
}
