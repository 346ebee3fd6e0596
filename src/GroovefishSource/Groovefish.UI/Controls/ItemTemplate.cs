/*
 * Row renderer for ItemList: a fixed row height per font, and drawing into the given bounds.
 */
using System.Drawing;

namespace Groovefish.UI.Controls
{
    public abstract class ItemTemplate
    {
        public abstract int MeasureHeight(Font font);

        public abstract void Draw(Graphics g, Rectangle bounds, object item, Font font);
    }
}
