// Stand-in for the Infragistics formatted link label and formatted text editor (namespace
// Infragistics.Win.FormattedLinkLabel), which no package registry serves. The label is a WinForms
// Label that shows the text of its markup: tags are dropped, <br/> breaks the line, entities are
// decoded and the first font-size style (with font-weight:bold) sets the font. Images are carried
// in the markup as base64 PNG and not shown.
using System;
using System.Drawing;
using System.Globalization;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// How a label reads its value. Auto takes it as markup when it holds tags.
    /// </summary>
    public enum TreatValueAs
    {
        Auto
    }

    /// <summary>
    /// A label showing formatted text with links.
    /// </summary>
    public class UltraFormattedLinkLabel : Label
    {
        private object value;
        private Infragistics.Win.Appearance appearance;
        private UIElementBorderStyle borderStyle;

        /// <summary>
        /// An ampersand in the value is shown as it is.
        /// </summary>
        public UltraFormattedLinkLabel()
        {
            UseMnemonic = false;
        }

        /// <summary>
        /// The markup shown. Setting it shows its text.
        /// </summary>
        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                string markup = Regex.Replace(Convert.ToString(value) ?? "", @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
                Match size = Regex.Match(markup, @"font-size:\s*([0-9.]+)pt");
                if (size.Success)
                {
                    FontStyle style = markup.Contains("font-weight:bold") ? FontStyle.Bold : Font.Style;
                    Font = new Font(Font.FontFamily, float.Parse(size.Groups[1].Value, CultureInfo.InvariantCulture), style);
                }
                Text = WebUtility.HtmlDecode(Regex.Replace(markup, "<[^>]*>", "").Replace("&edsp;", " "));
            }
        }

        public TreatValueAs TreatValueAs { get; set; }

        /// <summary>
        /// Whether long text wraps at the label's width.
        /// </summary>
        public bool WrapText { get; set; } = true;

        /// <summary>
        /// Applies its back colour and font to the label.
        /// </summary>
        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance; }
            set
            {
                appearance = value;
                if (value != null)
                {
                    BackColor = value.BackColor;
                    Font = value.FontData.ToFont(Font);
                }
            }
        }

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.Solid ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
            }
        }

        /// <summary>
        /// With no text there is nothing to show, so an auto-sized label takes no room.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return Text.Length == 0 ? Size.Empty : base.GetPreferredSize(proposedSize);
        }

        /// <summary>
        /// The size that shows the whole text: on one line unless it wraps at the current width.
        /// </summary>
        public Size CalcIdealSize()
        {
            return GetPreferredSize(WrapText ? new Size(Width, 0) : Size.Empty);
        }
    }

    /// <summary>
    /// An editor of formatted text.
    /// </summary>
    public class UltraFormattedTextEditor : RichTextBox
    {
        public FormattedTextEditInfo EditInfo { get; } = new FormattedTextEditInfo();
    }

    /// <summary>
    /// Helps to write formatted-text markup.
    /// </summary>
    public class FormattedTextEditInfo
    {
        /// <summary>
        /// The image as the value of an img tag's data attribute: its PNG bytes in base64.
        /// </summary>
        public string EncodeImage(Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
