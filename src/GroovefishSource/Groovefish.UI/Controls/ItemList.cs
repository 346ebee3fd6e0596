/*
 * Owner-drawn, scrollable list that shows one of two collections: search results in view 0 and the
 * playlist in view 1. Rows are painted by the current ItemTemplate, and the scroll bar works in
 * pixels. Left-clicking a search result appends a copy to the playlist. Left-clicking a playlist
 * row raises ItemClicked, and the playlist view's context menu removes the row under the last
 * mouse press.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Groovefish.Common.Collections;
using Groovefish.Common.Entities;

namespace Groovefish.UI.Controls
{
    public class ItemList : Control
    {
        private VScrollBar scroll = new VScrollBar();
        private ContextMenu menu = new ContextMenu();
        private Bitmap background;
        private ItemTemplate template;
        private int view;
        /// <summary>
        /// Row under the most recent mouse press, kept for the context menu's Remove; -1 when
        /// outside any row.
        /// </summary>
        private int menuRow = -1;

        public ItemList()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            Items = new ObservableCollection<object>();
            PlaylistItems = new ObservableCollection<object>();
            Items.CollectionChanged += Items_CollectionChanged;
            // Both collections redraw the list and rescale the scroll bar on any change, whether
            // shown or not.
            PlaylistItems.CollectionChanged += Items_CollectionChanged;
            scroll.Dock = DockStyle.Right;
            scroll.Visible = false;
            scroll.ValueChanged += delegate { Invalidate(); };
            Controls.Add(scroll);
            menu.MenuItems.Add(new MenuItem("Remove", mniRemove_Click));
        }

        public event EventHandler<ItemClickedEventArgs> ItemClicked;
        public event EventHandler<RemovedPlaylistItemEventArgs> RemovedPlaylistItem;
        public event EventHandler<ChangedViewEventArgs> ChangedView;

        public ObservableCollection<object> Items { get; private set; }
        public ObservableCollection<object> PlaylistItems { get; private set; }

        private ObservableCollection<object> Shown
        {
            get { return view == 0 ? Items : PlaylistItems; }
        }

        public void SetBackground(Bitmap bitmap)
        {
            background = bitmap;
            Invalidate();
        }

        public void SetItemTemplate<T>() where T : ItemTemplate, new()
        {
            template = new T();
            UpdateScroll();
            Invalidate();
        }

        public void ShowSearch()
        {
            SetView(0);
        }

        public void ShowPlaylist()
        {
            SetView(1);
        }

        /// <summary>
        /// Raises ChangedView with the current view id, 0 for search and 1 for playlist.
        /// </summary>
        public void SetSearchBox()
        {
            if (ChangedView != null)
                ChangedView(this, new ChangedViewEventArgs(view));
        }

        private void SetView(int id)
        {
            view = id;
            // Only the playlist view offers Remove.
            ContextMenu = id == 1 ? menu : null;
            // Back to the top, since the other collection may be shorter.
            scroll.Value = 0;
            UpdateScroll();
            Invalidate();
            SetSearchBox();
        }

        private void UpdateScroll()
        {
            // No row height is known before a template is set.
            if (template == null)
                return;
            int rowHeight = template.MeasureHeight(Font);
            int total = Shown.Count * rowHeight;
            int height = Math.Max(1, ClientSize.Height);
            scroll.SmallChange = rowHeight;
            scroll.LargeChange = height;
            scroll.Maximum = Math.Max(0, total - 1);
            // Example: 10 rows of 40 px in a 150 px view give Maximum 399 and LargeChange 150, so
            // the highest reachable value is 399 - 150 + 1 = 250, which the clamp also enforces.
            scroll.Value = Math.Max(0, Math.Min(scroll.Value, total - height));
            scroll.Visible = total > height;
        }

        private int RowAt(int y)
        {
            // Example: y 30 with scroll 250 and 40 px rows is row 7; a y below 0 or past the last
            // row gives -1.
            int row = (y + scroll.Value) / template.MeasureHeight(Font);
            return y >= 0 && row < Shown.Count ? row : -1;
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateScroll();
            Invalidate();
        }

        private void mniRemove_Click(object sender, EventArgs e)
        {
            int row = menuRow;
            if (row < 0 || row >= PlaylistItems.Count)
                return;
            PlaylistItems.RemoveAt(row);
            // Keeps each itemID equal to the song's new index; every playlist item must be a
            // SongInfo.
            for (int i = 0; i < PlaylistItems.Count; i++)
                ((SongInfo)PlaylistItems[i]).itemID = i;
            if (RemovedPlaylistItem != null)
                RemovedPlaylistItem(this, new RemovedPlaylistItemEventArgs(row));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScroll();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Recorded for any button, so a right-click picks the row before the menu opens.
            menuRow = RowAt(e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int row = RowAt(e.Y);
            if (e.Button != MouseButtons.Left || row < 0)
                return;
            SongInfo song = Shown[row] as SongInfo;
            if (view == 1)
            {
                if (ItemClicked != null)
                    ItemClicked(this, new ItemClickedEventArgs(Shown[row]));
            }
            else if (song != null)
            {
                // itemID is the index at which the copy lands.
                PlaylistItems.Add(new SongInfo(song.ID, song.Name, song.ArtistName, song.ArtistID, song.AlbumName,
                    song.AlbumID, song.TrackNum, song.CoverArtFilename, PlaylistItems.Count));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (background != null)
            {
                // Scales the image to cover the control and centres it, cropping the overflow:
                // 480x480 in 480x300 gives scale 1, drawn from y -90.
                float k = Math.Max((float)Width / background.Width, (float)Height / background.Height);
                e.Graphics.DrawImage(background, (Width - background.Width * k) / 2, (Height - background.Height * k) / 2,
                    background.Width * k, background.Height * k);
            }
            int rowHeight = template.MeasureHeight(Font);
            int width = ClientSize.Width - (scroll.Visible ? scroll.Width : 0);
            // Starts at the first row touching the scroll offset and stops at the first row below
            // the visible height.
            for (int i = scroll.Value / rowHeight; i < Shown.Count && i * rowHeight < scroll.Value + ClientSize.Height; i++)
                template.Draw(e.Graphics, new Rectangle(0, i * rowHeight - scroll.Value, width, rowHeight), Shown[i], Font);
            base.OnPaint(e);
        }
    }
}
