// Stand-in for HtmlToolTip of the HtmlRenderer library (a tooltip that renders HTML), which no
// package registry serves: a ToolTip that shows its text with the markup removed, wrapped and
// cut to MaximumSize.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HtmlRenderer
{
    public class HtmlToolTip : ToolTip
    {
        private const TextFormatFlags Flags = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
        private const int Margin = 4;
        private readonly Font font = SystemFonts.DefaultFont;

        public HtmlToolTip()
        {
            OwnerDraw = true;
            Popup += OnPopup;
            Draw += OnDraw;
        }

        public Size MaximumSize { get; set; }

        /// <summary>
        /// Line breaks, paragraphs and list items become new lines; other tags are dropped and
        /// entities decoded.
        /// </summary>
        public new void SetToolTip(Control control, string caption)
        {
            if (caption != null)
            {
                caption = Regex.Replace(caption, @"<br\s*/?>|</p>|</div>|</li>", "\n", RegexOptions.IgnoreCase);
                caption = WebUtility.HtmlDecode(Regex.Replace(caption, "<[^>]*>", "")).Trim();
            }
            base.SetToolTip(control, caption);
        }

        private void OnPopup(object sender, PopupEventArgs e)
        {
            Size text = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl), font,
                new Size(MaximumSize.Width - 2 * Margin, int.MaxValue), Flags);
            e.ToolTipSize = new Size(Math.Min(text.Width + 2 * Margin, MaximumSize.Width),
                Math.Min(text.Height + 2 * Margin, MaximumSize.Height));
        }

        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            TextRenderer.DrawText(e.Graphics, e.ToolTipText, font, Rectangle.Inflate(e.Bounds, -Margin, -Margin),
                SystemColors.InfoText, Flags);
        }
    }
}
