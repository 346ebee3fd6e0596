/*
 * Now-playing panel with square cover art on the left, song text, a clickable progress bar and a
 * play/pause button. It only displays what callers push through SongInfo, SetPrePlaybackStatus,
 * SetPlaybackStatus and SetArt. It reports user actions back through SeekChanged and
 * PlayPauseToggled. Cover art is downloaded on a pool thread and applied on the UI thread only if
 * no newer request has begun.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Groovefish.Common.Entities;
using Groovefish.Player;

namespace Groovefish.UI.Controls
{
    public class PlayerControl : UserControl
    {
        private PictureBox picArt = new PictureBox();
        private PictureBox picProgress = new PictureBox();
        private Label lblName = new Label();
        private Label lblArtistAlbum = new Label();
        private Label lblStatus = new Label();
        private Label lblTime = new Label();
        private Button btnPlayPause = new Button();
        /// <summary>
        /// Placeholder image owned by this control; ShowArt never disposes it.
        /// </summary>
        private Image blank = Groovefish.Properties.Resources.shark_bg_480x480;
        private SongInfo songInfo;
        /// <summary>
        /// Buffered and played fractions, from 0 to 1, drawn by picProgress_Paint.
        /// </summary>
        private float buffered;
        private float played;
        /// <summary>
        /// Bumped by each SetArt call; a download applies its image only while its ticket is still
        /// current.
        /// </summary>
        private int artTicket;

        public PlayerControl()
        {
            Size = new Size(480, 150);
            picArt.Dock = DockStyle.Left;
            picArt.SizeMode = PictureBoxSizeMode.StretchImage;
            picArt.Image = blank;
            foreach (Label label in new[] { lblName, lblArtistAlbum, lblStatus })
            {
                label.Dock = DockStyle.Top;
                label.AutoEllipsis = true;
            }
            lblName.Font = new Font(Font, FontStyle.Bold);
            picProgress.Dock = DockStyle.Top;
            picProgress.Paint += picProgress_Paint;
            picProgress.MouseUp += picProgress_MouseUp;
            btnPlayPause.Dock = DockStyle.Right;
            btnPlayPause.Width = 100;
            btnPlayPause.Text = "Play";
            btnPlayPause.Click += btnPlayPause_Click;
            lblTime.Dock = DockStyle.Fill;
            lblTime.TextAlign = ContentAlignment.MiddleLeft;
            Panel info = new Panel();
            info.Dock = DockStyle.Fill;
            info.Padding = new Padding(4, 0, 0, 0);
            // Docking runs from the last control in the collection to the first, so the reversed
            // order stacks name, artist, status and progress from the top, and the Fill label is
            // laid out last into the leftover space.
            info.Controls.AddRange(new Control[] { lblTime, btnPlayPause, picProgress, lblStatus, lblArtistAlbum, lblName });
            Controls.AddRange(new Control[] { info, picArt });
            // Starts by showing 0:00 / 0:00 and a Play button.
            SetPlaybackStatus(0, 0, TimeSpan.Zero, TimeSpan.Zero, PlayState.Stopped);
        }

        public event EventHandler<SeekEventArgs> SeekChanged;
        public event EventHandler PlayPauseToggled;

        public SongInfo SongInfo
        {
            get { return songInfo; }
            set
            {
                songInfo = value;
                // Null clears both labels.
                lblName.Text = value == null ? "" : value.Name;
                lblArtistAlbum.Text = value == null ? "" : value.ArtistName + " - " + value.AlbumName;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the art square; a control 150 px tall gets a 15 px progress bar.
            picArt.Width = Height;
            lblName.Height = lblArtistAlbum.Height = lblStatus.Height = Font.Height + 2;
            picProgress.Height = Math.Max(8, Height / 10);
        }

        public void SetPrePlaybackStatus(string status)
        {
            lblStatus.Text = status;
        }

        public void SetPlaybackStatus(float bufferProgress, float playProgress, TimeSpan position, TimeSpan duration, PlayState state)
        {
            buffered = bufferProgress;
            played = playProgress;
            picProgress.Invalidate();
            lblTime.Text = FormatTime(position) + " / " + FormatTime(duration);
            btnPlayPause.Text = state == PlayState.Playing ? "Pause" : "Play";
        }

        public void SetArt(string coverArtFilename)
        {
            int ticket = ++artTicket;
            // The placeholder shows at once, so an old cover never lingers while the new one loads
            // or when none exists.
            ShowArt(blank);
            if (string.IsNullOrEmpty(coverArtFilename))
                return;
            string url = AppSettings.GrooveFix.CoverArtUrl + coverArtFilename;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    WebRequest request = WebRequest.Create(url);
                    request.Timeout = 5000;
                    MemoryStream data = new MemoryStream();
                    using (WebResponse response = request.GetResponse())
                        response.GetResponseStream().CopyTo(data);
                    data.Position = 0;
                    // Decoded on the pool thread; BeginInvoke runs the rest on the UI thread.
                    Image art = new Bitmap(data);
                    BeginInvoke(new Action(delegate
                    {
                        // A newer SetArt call has begun, so this image is discarded.
                        if (ticket == artTicket)
                            ShowArt(art);
                        else
                            art.Dispose();
                    }));
                }
                catch (Exception)
                {
                    // no cover to be had (or the control is gone): the placeholder stays
                }
            });
        }

        private void ShowArt(Image art)
        {
            Image old = picArt.Image;
            picArt.Image = art;
            // The previous downloaded cover is disposed; the shared placeholder is kept.
            if (old != blank)
                old.Dispose();
        }

        private static string FormatTime(TimeSpan time)
        {
            // Minutes are not wrapped into hours: 75 s gives 1:15 and 3725 s gives 62:05.
            return string.Format("{0}:{1:00}", (int)time.TotalMinutes, time.Seconds);
        }

        private void picProgress_Paint(object sender, PaintEventArgs e)
        {
            // One pixel less so the outline stays inside the box.
            int width = picProgress.Width - 1;
            int height = picProgress.Height - 1;
            // The buffered bar is drawn in silver under the played bar.
            e.Graphics.FillRectangle(Brushes.Silver, 0, 0, width * buffered, height);
            e.Graphics.FillRectangle(Brushes.SteelBlue, 0, 0, width * played, height);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, width, height);
        }

        private void picProgress_MouseUp(object sender, MouseEventArgs e)
        {
            if (SeekChanged != null)
                SeekChanged(this, new SeekEventArgs(Math.Max(0f, Math.Min(1f, (float)e.X / picProgress.Width))));
        }

        private void btnPlayPause_Click(object sender, EventArgs e)
        {
            if (PlayPauseToggled != null)
                PlayPauseToggled(this, EventArgs.Empty);
        }
    }
}
