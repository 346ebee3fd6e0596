using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Groovefish.Common.Entities;
using Groovefish.UI.Controls;
using Xunit;

namespace GrooveMobile.Tests
{
    public class ControlsTests
    {
        private class TestList : ItemList
        {
            public void Press(MouseButtons button, int row)
            {
                MouseEventArgs e = new MouseEventArgs(button, 1, 5, row * new SongInfoItemTemplate().MeasureHeight(Font) + 2, 0);
                OnMouseDown(e);
                OnMouseUp(e);
            }
        }

        private static TestList NewList()
        {
            TestList list = new TestList { Width = 480, Height = 300 };
            list.SetItemTemplate<SongInfoItemTemplate>();
            return list;
        }

        [Fact]
        public void TapCopiesResultToPlaylistAndRemoveRenumbers()
        {
            TestList list = NewList();
            for (int i = 0; i < 3; i++)
                list.Items.Add(new SongInfo(10 + i, "S" + i, "A", 1, "B", 2, i, "c.jpg", i));
            list.Press(MouseButtons.Left, 2);
            list.Press(MouseButtons.Left, 0);
            list.Press(MouseButtons.Left, 1);
            SongInfo copy = (SongInfo)list.PlaylistItems[0];
            Assert.NotSame(list.Items[2], copy);
            Assert.Equal("S2|c.jpg|0", copy.Name + "|" + copy.CoverArtFilename + "|" + copy.itemID);

            list.ShowPlaylist();
            int removed = -1;
            object clicked = null;
            list.RemovedPlaylistItem += (s, e) => removed = e.ID;
            list.ItemClicked += (s, e) => clicked = e.Item;
            list.Press(MouseButtons.Right, 1);
            list.ContextMenu.MenuItems[0].PerformClick();
            Assert.Equal(1, removed);
            Assert.Equal(new[] { "S2:0", "S1:1" }, list.PlaylistItems.Cast<SongInfo>().Select(s => s.Name + ":" + s.itemID));

            list.Press(MouseButtons.Left, 1);
            Assert.Same(list.PlaylistItems[1], clicked);
            Assert.Equal(2, list.PlaylistItems.Count);
        }

        [Fact]
        public void ViewSwitchesRaiseChangedView()
        {
            TestList list = NewList();
            List<int> views = new List<int>();
            list.ChangedView += (s, e) => views.Add(e.ID);
            list.ShowPlaylist();
            list.SetSearchBox();
            list.ShowSearch();
            list.SetSearchBox();
            Assert.Equal(new[] { 1, 1, 0, 0 }, views);
        }
    }
}
