/*
 * Query box with a Search button and a Popular button; each button toggles between starting and
 * cancelling its own operation through events. The two flags are independent, and SearchComplete
 * resets both buttons once the host finishes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Groovefish.UI.Controls
{
    public class SearchBox : UserControl
    {
        private TextBox txtQuery = new TextBox();
        private Button btnSearch = new Button();
        private Button btnPopular = new Button();
        private bool searching;
        private bool popularSearching;

        public SearchBox()
        {
            Size = new Size(480, 70);
            Padding = new Padding(4);
            txtQuery.Dock = DockStyle.Fill;
            // Multiline, yet Enter is swallowed by the key handler and starts the search instead.
            txtQuery.Multiline = true;
            txtQuery.KeyDown += txtQuery_KeyDown;
            // The last control added docks first, so Popular sits at the far right with Search to
            // its left.
            btnSearch.Dock = btnPopular.Dock = DockStyle.Right;
            btnSearch.Width = btnPopular.Width = 100;
            btnSearch.Click += btnSearch_Click;
            btnPopular.Click += btnPopular_Click;
            Controls.AddRange(new Control[] { txtQuery, btnSearch, btnPopular });
            // Sets the idle button labels.
            SearchComplete();
        }

        public event EventHandler<SearchEventArgs> Search;
        public event EventHandler<EventArgs> PopularSearch;
        public event EventHandler SearchCancelled;
        public event EventHandler PopularSearchCancelled;

        public void SearchComplete()
        {
            searching = popularSearching = false;
            btnSearch.Text = "Search";
            btnPopular.Text = "Popular";
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Stops the newline from being inserted.
                e.SuppressKeyPress = true;
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            string query = txtQuery.Text.Trim();
            // A running search is cancelled regardless of the current text.
            if (searching)
            {
                searching = false;
                btnSearch.Text = "Search";
                if (SearchCancelled != null)
                    SearchCancelled(this, EventArgs.Empty);
            }
            else if (query.Length > 0)
            {
                // An empty or whitespace-only query starts nothing.
                searching = true;
                btnSearch.Text = "Cancel";
                // The search type is always Songs.
                if (Search != null)
                    Search(this, new SearchEventArgs(query, "Songs"));
            }
        }

        private void btnPopular_Click(object sender, EventArgs e)
        {
            // Each click flips the state: the first raises PopularSearch and the next raises
            // PopularSearchCancelled.
            popularSearching = !popularSearching;
            btnPopular.Text = popularSearching ? "Cancel" : "Popular";
            if (popularSearching && PopularSearch != null)
                PopularSearch(this, EventArgs.Empty);
            else if (!popularSearching && PopularSearchCancelled != null)
                PopularSearchCancelled(this, EventArgs.Empty);
        }
    }
}
