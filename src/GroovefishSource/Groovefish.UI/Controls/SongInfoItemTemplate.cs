/*
 * Draws a song as two ellipsized lines, a bold title over artist and album, with a highlight when
 * IsActive and a separator line at the bottom.
 */
using System.Drawing;
using Groovefish.Common.Entities;

namespace Groovefish.UI.Controls
{
    public class SongInfoItemTemplate : ItemTemplate
    {
        private static StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };

        public override int MeasureHeight(Font font)
        {
            // Two lines of font height plus 2, a 4 px top margin and the rest below: a 13 px font
            // gives 38.
            return font.Height * 2 + 12;
        }

        public override void Draw(Graphics g, Rectangle bounds, object item, Font font)
        {
            // Items must be SongInfo; the cast throws otherwise.
            SongInfo song = (SongInfo)item;
            if (song.IsActive)
                using (Brush highlight = new SolidBrush(Color.FromArgb(140, Color.SteelBlue)))
                    g.FillRectangle(highlight, bounds);
            RectangleF line = new RectangleF(bounds.X + 6, bounds.Y + 4, bounds.Width - 12, font.Height + 2);
            // The bold font is created for each row and disposed right away.
            using (Font bold = new Font(font, FontStyle.Bold))
                g.DrawString(song.Name, bold, Brushes.Black, line, format);
            line.Offset(0, font.Height + 2);
            g.DrawString(song.ArtistName + " - " + song.AlbumName, font, Brushes.DimGray, line, format);
            g.DrawLine(Pens.Silver, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
        }
    }
}
