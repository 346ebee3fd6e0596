/*
 * Drives the main window of a streaming music player: it turns search-box events into search
 * requests, fills the result and playlist lists, and plays a clicked song through a three-step
 * chain (stream-key request, stream request, then StreamPlayer.Start). The request callbacks are
 * not assumed to run on the UI thread, so every control update is marshalled with Invoke or
 * BeginInvoke. lastItemID is shared between the click handler, the playlist-removal handler and
 * the 200 ms poll timer, which uses it to pick the next song when one ends. Local playlists are
 * .gmp files read and written through localPlaylists, and online playlists are fetched one request
 * at a time after a login and saved as local files. Settings are read into the menu and client at
 * construction, changed by the option toggles, and saved on close.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

using Groovefish.UI.Controls;
using Groovefish.Common;
using Groovefish.Common.Collections;
using Groovefish.Common.Entities;
using Groovefish.Player;
using Groovefish.Web;
using Groovefish;
using System.IO;
using System.Drawing;
using Microsoft.WindowsMobile.Status;

namespace Groovefish
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Used only by random play in the poll timer to choose the next playlist index.
        /// </summary>
        Random myRandom = new Random();
        /// <summary>
        /// Supplies name, longname and version for the About box and the update check.
        /// </summary>
        public programInfo myProgram = new programInfo();

        /// <summary>
        /// Shared by every request object created in the constructor; its Gzip, client name and
        /// revision settings are applied in LoadSettings.
        /// </summary>
        private GroovesharkClient client;
        private StreamPlayer player;
        /// <summary>
        /// Enabled in Player_Started and disabled in Player_Stopping, so it ticks only while a
        /// stream is running.
        /// </summary>
        private System.Windows.Forms.Timer playerPollTimer;
        private SystemState incomingCallState;
        private SystemState headsetState;
        /// <summary>
        /// Each request object is created once and reused; handlers Abort the previous run before
        /// setting parameters and calling Begin again.
        /// </summary>
        private getSearchResultsRequest searchRequest;
        private popularGetSongsRequest PopularSearchRequest;
        private GetStreamKeyFromSongIDExRequest streamKeyRequest;
        private GetStreamFromKeyRequest streamRequest;
        private authenticateUserExRequest loginRequest;
        private userGetPlaylistsRequest playlistsRequest;
        /// <summary>
        /// Shared by all playlists of one online import, so OnPlaylistsCompleted waits for it
        /// between playlists.
        /// </summary>
        private playlistGetSongsRequest playlistSongsRequest;

        public MainForm()
        {
            // Must run first: every later step reads or wires controls that InitializeComponent
            // creates.
            InitializeComponent();
            

            // Log messages are prepended to the hidden debug text box by Log_Added.
            Log.Default.Added += new EventHandler<LogEventArgs>(Log_Added);
            // A background.png in the image folder overrides the built-in background resource.
            if (File.Exists(Path.Combine(Utilities.GetImagePath(), "background.png")))
            {
                ucSearchResults.SetBackground(new Bitmap(Path.Combine(Utilities.GetImagePath(), "background.png")));
            }
            else
            {
                ucSearchResults.SetBackground(Properties.Resources.shark_bg_480x480);
            }

            // The client has to exist before the request objects below, which are each constructed
            // with it.
            client = new GroovesharkClient();
            player = new StreamPlayer();

            player.Started += Player_Started;
            player.Stopping += Player_Stopping;

            // Search results and playlist entries are drawn with the song template.
            ucSearchResults.SetItemTemplate<SongInfoItemTemplate>();

            ucPlayer.SeekChanged += PlayerControl_SeekChanged;
            ucPlayer.PlayPauseToggled += PlayerControl_PlayPauseToggled;

            // The two system-state watchers raise Changed, which the pause handlers below turn
            // into player.Pause calls.
            incomingCallState = new SystemState(SystemProperty.PhoneIncomingCallerNumber, true);
            headsetState = new SystemState(SystemProperty.HeadphonesPresent, true);

            incomingCallState.Changed += new ChangeEventHandler(IncomingCall_Changed);
            headsetState.Changed += new ChangeEventHandler(HeadsetState_Changed);

            playerPollTimer = new System.Windows.Forms.Timer();
            // Position and buffer display refresh, and the end-of-song check, run every 200 ms.
            playerPollTimer.Interval = 200;
            playerPollTimer.Tick += new EventHandler(playerPollTimer_Tick);

            searchRequest = new getSearchResultsRequest(client);
            PopularSearchRequest = new popularGetSongsRequest(client);

            streamKeyRequest = new GetStreamKeyFromSongIDExRequest(client);
            streamRequest = new GetStreamFromKeyRequest(client);
            loginRequest = new authenticateUserExRequest(client);
            playlistsRequest = new userGetPlaylistsRequest(client);
            playlistSongsRequest = new playlistGetSongsRequest(client);
            // Runs last because it writes to both the menu items and the client created above.
            LoadSettings();
        }

        /// <summary>
        /// Native power call used only by the display-off menu item.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint = "SetSystemPowerState", SetLastError = true)]
        private static extern int SetSystemPowerState(string psState, int StateFlags, int Options);

        /// <summary>
        /// Restores the working playlist and last search results saved by OnClosing, showing a wait
        /// cursor while the files are read.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            SystemIdlePrevention.Start();
            localPlaylists myLoader = new localPlaylists();
            // Load returns null when nothing could be read, and that list is then left empty.
            var newItems = myLoader.Load("playlist.gmp");

            if (newItems != null) {
                int i = 0;
                foreach (SongInfo item in newItems)
                {
                    // itemID is renumbered 0, 1, 2, ... so that it matches the item's position,
                    // which lastItemID and the poll timer use as an index.
                    item.itemID = i;
                    // No song is playing at startup, so any saved highlight is cleared.
                    item.IsActive = false;
                    ucSearchResults.PlaylistItems.Add(item);
                    i++;
                }
            }
            // Search results keep their saved IsActive flags; only their itemIDs are renumbered.
            newItems = myLoader.Load("lastSearch.gmp");

            if (newItems != null) {
                int i = 0;
                foreach (SongInfo item in newItems)
                {
                    item.itemID = i;
                    ucSearchResults.Items.Add(item);
                    i++;
                }
            }
            Cursor.Current = Cursors.Default;
            base.OnLoad(e);
        }
        /// <summary>
        /// Persists the playlist, last search and settings before the form closes; the file names
        /// match those OnLoad reads.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            localPlaylists myLoader = new localPlaylists();
            myLoader.Save(ucSearchResults.PlaylistItems, "playlist.gmp");
            myLoader.Save(ucSearchResults.Items, "lastSearch.gmp");
            AppSettings.Default.Save();
            SystemIdlePrevention.Stop();
            Dispose();
            base.OnClosing(e);
        }

        #region Methods

        /// <summary>
        /// Copies the saved settings into the menu check marks and into the client so both agree
        /// before any request starts.
        /// </summary>
        private void LoadSettings()
        {
            mnuPauseOnIncomingCall.Checked = AppSettings.Default.PauseOnIncomingCall;
            mnuPauseOnHeadsetDisconnect.Checked = AppSettings.Default.PauseOnHeadsetDisconnect;
            mniPlayNextSong.Checked = AppSettings.Default.PlayNextSong;
            mniUseGzip.Checked = AppSettings.Default.UseGzip;
            mniRepeatPlaylist.Checked = AppSettings.Default.RepeatPlaylist;
            mniRandomPlay.Checked = AppSettings.Default.RandomPlay;

            client.UseGzip = AppSettings.Default.UseGzip;
            client.ClientName = AppSettings.GrooveFix.GrooveClient;
            client.ClientRevision = AppSettings.GrooveFix.GrooveClientRevision;
            client.StaticRandomizer = AppSettings.GrooveFix.GrooveStaticRandomizer;
        }

        #endregion

        #region Search methods

        /// <summary>
        /// Completion callback for a text search: replaces the result list with the returned songs,
        /// numbered from 0 in response order.
        /// </summary>
        private void OnSearchCompleted(Request request, object response)
        {
            getSearchResultsResponse searchResponse = (getSearchResultsResponse)response;

            // Invoke blocks until the UI thread has rebuilt the list, so the count logged
            // afterwards is the new one.
            ucSearchResults.Invoke(new System.Action(delegate {
                // Layout is suspended while up to the requested limit of items is added, then
                // resumed once.
                ucSearchResults.SuspendLayout();
                ucSearchResults.Items.Clear();

                int i = 0;
                foreach (SearchResult item in searchResponse.result.result) {
                    SongInfo si = new SongInfo(item.songID, item.name, item.artistName, item.artistID, item.albumName,
                        item.albumID, item.trackNum, item.coverArtFilename, i);
                    ucSearchResults.Items.Add(si);
                    i++;
                }

                ucSearchResults.ResumeLayout();
	           	// Tells the search box the request finished and switches the list to the search
	           	// view.
	           	ucSearchBox.SearchComplete();
	            ucSearchResults.ShowSearch();
            }));
            Common.Log.Default.Write("Search Complete. {0} results", ucSearchResults.Items.Count);
        }

        /// <summary>
        /// Same as OnSearchCompleted, but reads the songs from a popular-songs response instead of
        /// a search response.
        /// </summary>
        private void OnPopularSearchCompleted(Request request, object response)
        {
            popularGetSongsResponse searchResponse = (popularGetSongsResponse)response;

            ucSearchResults.Invoke(new System.Action(delegate {
                ucSearchResults.SuspendLayout();
                ucSearchResults.Items.Clear();

                int i = 0;
                foreach (SearchResult item in searchResponse.result.Songs) {
                    SongInfo si = new SongInfo(item.songID, item.name, item.artistName, item.artistID, item.albumName,
                        item.albumID, item.trackNum, item.coverArtFilename, i);
                    ucSearchResults.Items.Add(si);
                    i++;
                }

                ucSearchResults.ResumeLayout();
	           	ucSearchBox.SearchComplete();
	            ucSearchResults.ShowSearch();
            }));
            Common.Log.Default.Write("Search Complete. {0} results", ucSearchResults.Items.Count);
        }

        /// <summary>
        /// Shared error callback for both search kinds: logs the message, sleeps two seconds on the
        /// callback's thread, and hands true back to the request.
        /// </summary>
        private bool OnSearchError(Request request, Exception ex)
        {
            Common.Log.Default.Write("Search Error: {0}", ex.Message);
            Thread.Sleep(2000);
            return true;
        }

        #endregion

        #region Stream key methods

        /// <summary>
        /// Second step of playback: uses the stream key and IP from the key response to start the
        /// stream request.
        /// </summary>
        private void OnGetStreamKeyCompleted(Request request, object response)
        {
            GetStreamKeyFromSongIDExResponse skResponse = (GetStreamKeyFromSongIDExResponse)response;
            // A stream request still running for an earlier song is aborted before its parameters
            // are overwritten.
            streamRequest.Abort();
            // BeginInvoke only queues the status text, so this callback does not wait for the UI
            // thread.
            ucPlayer.BeginInvoke(new System.Action(delegate {
                ucPlayer.SetPrePlaybackStatus("Requesting stream...");
            }));
            streamRequest.streamKey = skResponse.result.streamKey;
            streamRequest.ip = skResponse.result.ip;
            streamRequest.Begin(OnGetStreamCompleted, OnGetStreamError);
        }

        private bool OnGetStreamKeyError(Request request, Exception ex)
        {
            Common.Log.Default.Write("Get Stream Key Error: {0}", ex.Message);
            Thread.Sleep(2000);
            return true;
        }

        #endregion

        /// <summary>
        /// Final step of playback: wraps the HTTP response as an audio stream and hands it to the
        /// player.
        /// </summary>
        private void OnGetStreamCompleted(Request request, object response)
        {
            System.Net.WebResponse wresponse = (System.Net.WebResponse)response;
            WebAudioStream stream = new WebAudioStream(wresponse);

            ucPlayer.BeginInvoke(new System.Action(delegate {
                ucPlayer.SetPrePlaybackStatus("Playing");
            }));

            // On failure the stream is disposed here; on success the player keeps it. Both status
            // updates are queued in order, so "Failed to start song" replaces "Playing".
            if (!player.Start(stream, true)) {
                ucPlayer.BeginInvoke(new System.Action(delegate {
                    ucPlayer.SetPrePlaybackStatus("Failed to start song");
                }));
                stream.Dispose();
            }
        }

        /// <summary>
        /// Logs, waits two seconds and returns true, like the other search and stream error
        /// callbacks.
        /// </summary>
        private bool OnGetStreamError(Request request, Exception ex)
        {
            Common.Log.Default.Write("Get Stream Error: {0}", ex.Message);
            Thread.Sleep(2000);
            return true;
        }

        #region Form event handlers

        /// <summary>
        /// Closes only after the user confirms with Yes.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you really want to exit?", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                Close();
        }

        private void mniAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show(myProgram.longname+ " " + myProgram.version +"\nThis version do not represent the future product. \nIt just should give a working player until I have my own player ready.\n\nwww.belbeno.example\n\nThanks to Quillon for his initial grooveshark(tm).com api and Tavrin for his Groovefish!", myProgram.longname + " " + myProgram.version );
        }

        /// <summary>
        /// Starts a new search for the query and type in the event, always asking for the first 50
        /// results; any search still running is aborted first.
        /// </summary>
        private void ucSearchBox_Search(object sender, SearchEventArgs e)
        {
            searchRequest.Abort();
            searchRequest.Parameters.query = e.Query;
            searchRequest.Parameters.type = e.Type;
            searchRequest.Parameters.limit = 50;
            searchRequest.Parameters.offset = 0;
            searchRequest.Begin(new CompleteCallback(OnSearchCompleted), new ErrorCallback(OnSearchError));
            Common.Log.Default.Write("Searching for '{0}' ({1})", e.Query, e.Type);
        }

        /// <summary>
        /// Popular songs need no parameters; completion goes to OnPopularSearchCompleted and errors
        /// share OnSearchError.
        /// </summary>
        private void ucSearchBox_PopularSearch(object sender, EventArgs e)
        {
            PopularSearchRequest.Abort();
            PopularSearchRequest.Begin(new CompleteCallback(OnPopularSearchCompleted), new ErrorCallback(OnSearchError));
            Common.Log.Default.Write("Popular Searching...");
        }

        private void ucSearchBox_SearchCancelled(object sender, EventArgs e)
        {
            searchRequest.Abort();
        }

        private void ucSearchBox_PopularSearchCancelled(object sender, EventArgs e)
        {
            PopularSearchRequest.Abort();
        }

        /// <summary>
        /// Position in PlaylistItems of the active song; -1 means the active song was removed.
        /// Starts at 0.
        /// </summary>
        private int lastItemID;
        /// <summary>
        /// Starts playback of a clicked song, and is also called by the poll timer with a string
        /// sender to advance automatically.
        /// </summary>
        private void ucSearchResults_ItemClicked(object sender, ItemClickedEventArgs e)
        {
            SongInfo item = e.Item as SongInfo;

            // Brings a stale index back into range before it is used to clear the old highlight;
            // e.g. with 3 playlist items an index of 5 becomes 0.
            if (lastItemID == -1 || lastItemID >= ucSearchResults.PlaylistItems.Count)
                lastItemID = 0;

            if (item != null)
            {
                // The previously active entry loses its highlight and the clicked item gains it;
                // Invalidate redraws the list.
                SongInfo itemToUnActiveize = ucSearchResults.PlaylistItems[lastItemID] as SongInfo;
                itemToUnActiveize.IsActive = false;
                ucSearchResults.PlaylistItems[lastItemID] = itemToUnActiveize;
                item.IsActive = true;
                ucSearchResults.Invalidate();
                // From here on the clicked item's itemID is the current position used by the poll
                // timer.
                lastItemID = item.itemID;
		        // Stops current playback and aborts both pending playback requests before the new
		        // chain begins, so a late response from the old song cannot start it.
		        player.Stop();
		        streamRequest.Abort();
		        streamKeyRequest.Abort();
		        ucPlayer.SongInfo = item;
		        ucPlayer.SetPrePlaybackStatus("Requesting stream key...");
                ucPlayer.SetArt(item.CoverArtFilename);
                // The client is initialised again before each stream-key request, and the country
                // is read from the client afterwards.
                client.init();
                streamKeyRequest.Parameters.songID = item.ID;
                streamKeyRequest.Parameters.mobile = false;
                streamKeyRequest.Parameters.prefetch = false;
                streamKeyRequest.Parameters.country = client.Country;
                // Completion continues in OnGetStreamKeyCompleted, then OnGetStreamCompleted.
                streamKeyRequest.Begin(new CompleteCallback(OnGetStreamKeyCompleted), new ErrorCallback(OnGetStreamKeyError));
            }
        }

        /// <summary>
        /// Keeps lastItemID pointing at the same song after a removal: removing the active song
        /// gives -1, and removing an earlier one shifts it down, e.g. 5 becomes 4 when ID 2 is
        /// removed.
        /// </summary>
        private void ucSearchResults_RemovedPlaylistItem(object sender, RemovedPlaylistItemEventArgs e)
        {
            if (lastItemID == e.ID)
                lastItemID = -1;
            else if (lastItemID > e.ID)
                lastItemID--;
        }

        /// <summary>
        /// Only view ID 0 shows the search box; every other view hides it.
        /// </summary>
        private void ucSearchResults_ChangedView(object sender, ChangedViewEventArgs e)
        {
            if (e.ID == 0)
                ucSearchBox.Visible = true;
            else
                ucSearchBox.Visible = false;
        
        }

        /// <summary>
        /// Raised by the player, so enabling the timer is marshalled to the form's thread.
        /// </summary>
        private void Player_Started(object sender, EventArgs e)
        {
            Invoke(new System.Action(delegate {
                playerPollTimer.Enabled = true;
            }));
            // Idle prevention stays on while a song plays and is stopped again in Player_Stopping.
            SystemIdlePrevention.Start();
        }

        private void Player_Stopping(object sender, EventArgs e)
        {
            SystemIdlePrevention.Stop();
            // Invoke waits while the timer is stopped and the player display is reset to zero
            // progress with a Stopped state.
            Invoke(new System.Action(delegate {
                playerPollTimer.Enabled = false;
                ucPlayer.SongInfo = null;
                ucPlayer.SetPlaybackStatus(0, 0, TimeSpan.Zero, TimeSpan.Zero, PlayState.Stopped);
                ucPlayer.SetPrePlaybackStatus("Stopped");
            }));
        }

        /// <summary>
        /// Forwards the seek position from the player control to the player; the poll timer also
        /// calls it with 0 to rewind.
        /// </summary>
        private void PlayerControl_SeekChanged(object sender, SeekEventArgs e)
        {
            player.Seek(e.SeekPosition);
        }

        private void PlayerControl_PlayPauseToggled(object sender, EventArgs e)
        {
            // Both Playing and Paused go to Pause; any other state, such as Stopped, calls Play.
            PlayState state = player.GetChannelState();
            if (state == PlayState.Playing || state == PlayState.Paused)
                player.Pause();
            else
                player.Play();

        }

        #endregion

        #region Incoming call pause

        /// <summary>
        /// Pauses on every change of the incoming-caller property while the option is on.
        /// </summary>
        private void IncomingCall_Changed(object sender, ChangeEventArgs e)
        {
            if (AppSettings.Default.PauseOnIncomingCall)
                player.Pause();
        }

        #endregion

        #region Headphone disconnect

        private void HeadsetState_Changed(object sender, ChangeEventArgs e)
        {
            // A headphones-present value of 0 means they were removed; only that change pauses,
            // and only when the option is on.
            int value = (int)e.NewValue;

            if (value == 0 && AppSettings.Default.PauseOnHeadsetDisconnect)
                player.Pause();
        }

        #endregion

        #region Debug log

        /// <summary>
        /// New log lines go on top of the text box; BeginInvoke keeps the writing thread from
        /// waiting on the UI.
        /// </summary>
        private void Log_Added(object sender, LogEventArgs e)
        {
            tbLog.BeginInvoke(new System.Action(delegate { 
                    tbLog.Text = e.GetMessage() + "\r\n" + tbLog.Text;
            }));
            
        }

        /// <summary>
        /// Toggles the debug log, which fills the form while shown; showing it hides the search box
        /// and all panels, and hiding it restores the search box through SetSearchBox.
        /// </summary>
        private void mnuViewLog_Click(object sender, EventArgs e)
        {
            tbLog.Dock = DockStyle.Fill;
            if (!tbLog.Visible)
            {
                ucSearchBox.Visible = false;
                tbLog.Visible = true;
                hideAllPanels();
            }
            else
            {
                ucSearchResults.SetSearchBox();
                tbLog.Visible = false;
            }
        }

        #endregion

        #region Options

        /// <summary>
        /// Each option handler follows one pattern: invert the current check mark, store the new
        /// value in AppSettings, then update the check mark.
        /// </summary>
        private void mnuPauseOnIncomingCall_Click(object sender, EventArgs e)
        {
            bool newValue = !mnuPauseOnIncomingCall.Checked;
            AppSettings.Default.PauseOnIncomingCall = newValue;
            mnuPauseOnIncomingCall.Checked = newValue;
        }

        private void mnuPauseOnHeadsetDisconnect_Click(object sender, EventArgs e)
        {
            bool newValue = !mnuPauseOnHeadsetDisconnect.Checked;
            AppSettings.Default.PauseOnHeadsetDisconnect = newValue;
            mnuPauseOnHeadsetDisconnect.Checked = newValue;
        }

        private void mniPlayNextSong_Click(object sender, EventArgs e)
        {
            bool newValue = !mniPlayNextSong.Checked;
            AppSettings.Default.PlayNextSong = newValue;
            mniPlayNextSong.Checked = newValue;
        }

        private void mniRepeatPlaylist_Click(object sender, EventArgs e)
        {
            bool newValue = !mniRepeatPlaylist.Checked;
            AppSettings.Default.RepeatPlaylist = newValue;
            mniRepeatPlaylist.Checked = newValue;
        }

        private void mniRandomPlay_Click(object sender, EventArgs e)
        {
            bool newValue = !mniRandomPlay.Checked;
            AppSettings.Default.RandomPlay = newValue;
            mniRandomPlay.Checked = newValue;
        }

        private void mniUseGzip_Click(object sender, EventArgs e)
        {
            bool newValue = !mniUseGzip.Checked;
            AppSettings.Default.UseGzip = newValue;
            // Gzip is the only option that also has to reach the client at once, since requests
            // read it from there.
            client.UseGzip = AppSettings.Default.UseGzip;
            mniUseGzip.Checked = newValue;
        }


        #endregion


        /// <summary>
        /// Runs every 200 ms during playback: updates the player display and, when continuous play
        /// is on, picks the next song once the current one ends.
        /// </summary>
        private void playerPollTimer_Tick(object sender, EventArgs e)
        {
            float bp = player.GetBufferProgress();
            float pp = player.GetPlayProgress();
            TimeSpan position = TimeSpan.FromSeconds(player.GetEstimatedPositionSeconds());
            TimeSpan duration = TimeSpan.FromSeconds(player.GetEstimatedDurationSeconds());
            PlayState state = player.GetChannelState();

            // Progress values, position, duration and state are read from the player and shown on
            // every tick.
            ucPlayer.SetPlaybackStatus(bp, pp, position, duration, state);

            // A song counts as finished only when the player is stopped and the estimated position
            // equals the estimated duration exactly.
            if (AppSettings.Default.PlayNextSong)
                if (state == PlayState.Stopped)
                    if (duration == position)
                    {
                        bool newList = false;
                        // After the active song was removed, playback resumes from index 0 without
                        // stepping forward.
                        if (lastItemID == -1) {
                            newList = true;
                            lastItemID = 0;
                        }

                        // Sequential mode: with 4 items and lastItemID 2 the song at index 3
                        // plays; at index 3, the last one, this branch is skipped and random,
                        // repeat or rewind decides.
                        if (lastItemID < ucSearchResults.PlaylistItems.Count - 1 && !AppSettings.Default.RandomPlay)
                        {
                            
                            SongInfo itemToUnActiveize = ucSearchResults.PlaylistItems[lastItemID] as SongInfo;
                            itemToUnActiveize.IsActive = false;
                            ucSearchResults.PlaylistItems[lastItemID] = itemToUnActiveize;
                            // A new list has already been set to 0 above, so its first song plays
                            // instead of the second.
                            if (!newList) lastItemID++;

                            ucSearchResults_ItemClicked("auto", new ItemClickedEventArgs(ucSearchResults.PlaylistItems[lastItemID]));
                        }
                        else if (AppSettings.Default.RandomPlay && ucSearchResults.PlaylistItems.Count > 0)
                        {
                            foreach (SongInfo song in ucSearchResults.PlaylistItems) song.IsActive = false;
                            lastItemID = myRandom.Next(ucSearchResults.PlaylistItems.Count);
                            ucSearchResults_ItemClicked("random", new ItemClickedEventArgs(ucSearchResults.PlaylistItems[lastItemID]));
                        }
                        else if (AppSettings.Default.RepeatPlaylist && ucSearchResults.PlaylistItems.Count > 0)
                        {
                            foreach (SongInfo song in ucSearchResults.PlaylistItems) song.IsActive = false;
                            lastItemID = 0;
                            ucSearchResults_ItemClicked("repeat", new ItemClickedEventArgs(ucSearchResults.PlaylistItems[lastItemID]));
                        }
                        else
                            PlayerControl_SeekChanged(null, new SeekEventArgs(0));
                    }
        }

        #region Playlist handling


        /// <summary>
        /// Toggles the save panel; opening it fills the name box with the existing playlist names
        /// from the Playlists folder without their ".gmp" ending.
        /// </summary>
        private void mniSavePlaylist_Click(object sender, EventArgs e)
        {
            if (!pnlSave.Visible)
            {
                string path = Path.Combine(Utilities.GetAppPath(), "Playlists");
                cmbPlaylistName.Items.Clear();
                cmbPlaylistName.Text = "";

                DirectoryInfo directory = new DirectoryInfo(path);
                FileInfo[] files = directory.GetFiles("*.gmp");

                foreach (FileInfo file in files)
                {
                    // Cuts the 4-character extension, e.g. "Rock.gmp" becomes "Rock".
                    cmbPlaylistName.Items.Add(file.Name.Substring(0, file.Name.Length-4));
                }

                // The other panels and the search box are hidden so that only this panel fills the
                // list area.
                hideAllPanels();
                pnlSave.Visible = true;
                cmbPlaylistName.Focus();
            }
            else
            {
                ucSearchResults.SetSearchBox();
                pnlSave.Visible = false;
            }
        }

        /// <summary>
        /// Toggles the load panel; unlike the save panel, the list keeps full file names because
        /// btnLoad_Click checks for the .gmp ending.
        /// </summary>
        private void mniLoadPlaylist_Click(object sender, EventArgs e)
        {
            if (!pnlLoad.Visible)
            {
                string path = Path.Combine(Utilities.GetAppPath(), "Playlists");
                lsbLoadPlaylist.Items.Clear();

                DirectoryInfo directory = new DirectoryInfo(path);
                FileInfo[] files = directory.GetFiles("*.gmp");

                foreach (FileInfo file in files)
                {
                    lsbLoadPlaylist.Items.Add(file.Name);
                }

                hideAllPanels();
                pnlLoad.Visible = true;
                lsbLoadPlaylist.Focus();
            }
            else
            {
                ucSearchResults.SetSearchBox();
                pnlLoad.Visible = false;
            }
        }

        /// <summary>
        /// Returns false if the name contains any character from Path.GetInvalidPathChars; the char
        /// Contains call resolves to the LINQ extension over the string's characters.
        /// </summary>
        private bool IsValidFilename(string testName)
        {
            foreach (char c in Path.GetInvalidPathChars()){
                if (testName.Contains(c)) return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the working playlist under the typed name plus ".gmp" in the Playlists folder.
        /// </summary>
        private void btnSavePlaylist_Click(object sender, EventArgs e)
        {
            string path = Path.Combine(Utilities.GetAppPath(), "Playlists");
            path = Path.Combine(path, cmbPlaylistName.Text + ".gmp");

            // An empty name gives the file name ".gmp", which is rejected along with names holding
            // invalid characters.
            if (IsValidFilename(Path.GetFileName(path)) && Path.GetFileName(path) != ".gmp")
            {
                // An existing file is overwritten only after the user confirms; answering No
                // leaves the panel open.
                if (File.Exists(path) && MessageBox.Show("Playlist already exits. Overwrite?", "Overwrite?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;

                localPlaylists myLoader = new localPlaylists();
                myLoader.Save(ucSearchResults.PlaylistItems, path);
                MessageBox.Show("Playlist \"" + Path.GetFileName(path) + "\" successfully saved!");
                ucSearchResults.SetSearchBox();
                pnlSave.Visible = false;
            }
            else
                MessageBox.Show("Invalid filename", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Loads the selected .gmp file into the working playlist and switches the list to the
        /// playlist view.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (lsbLoadPlaylist.SelectedItem != null)
            {
                string path = Path.Combine(Utilities.GetAppPath(), "Playlists");
                path = Path.Combine(path, lsbLoadPlaylist.SelectedItem.ToString());

                if (Path.GetFileName(path).EndsWith(".gmp"))
                {
                    localPlaylists myLoader = new localPlaylists();
                    // The file is read before the clear prompt, so a corrupted file still triggers
                    // the prompt.
                    var newItems = myLoader.Load(path);
                    
                    // If the user declines to clear, the loaded songs are appended, e.g. with 3
                    // kept items they get itemIDs 3, 4, 5 and so on.
                    if (ucSearchResults.PlaylistItems.Count > 0)
                        mniPlaylistClear_Click(sender, e);

                    int itemID = ucSearchResults.PlaylistItems.Count;

                    if (newItems != null) {

                        foreach (SongInfo item in newItems)
                        {
                            item.itemID = itemID;
                            item.IsActive = false;
                            ucSearchResults.PlaylistItems.Add(item);
                            itemID++;
                        }
                        MessageBox.Show("Playlist \"" + Path.GetFileName(path) + "\" successfully loaded!");
                        ucSearchResults.ShowPlaylist();
                        pnlLoad.Visible = false;
                    } else
                        MessageBox.Show("Playlist \"" + Path.GetFileName(path) + "\" is corrupted! ");
                }
            }
        }

        /// <summary>
        /// Deletes the selected playlist file after confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lsbLoadPlaylist.SelectedItem != null)
            {
                string path = Path.Combine(Utilities.GetAppPath(), "Playlists");
                path = Path.Combine(path, lsbLoadPlaylist.SelectedItem.ToString());

                if (MessageBox.Show("Are you sure you want to remove the playlist \"" + lsbLoadPlaylist.SelectedItem.ToString() + "\"", "Delete?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (File.Exists(path)) {
                        File.Delete(path);
                        // The first call closes the visible load panel and the second reopens it,
                        // re-reading the folder so the deleted file disappears from the list.
                        mniLoadPlaylist_Click(sender, e);
                        mniLoadPlaylist_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the working playlist only when the user answers Yes; lastItemID is left as it is.
        /// </summary>
        private void mniPlaylistClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you want to clear your current playlist?", "Clear?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                ucSearchResults.PlaylistItems.Clear();
                ucSearchResults.Invalidate();
            }
        }

        #endregion

        #region Online Playlist 

        /// <summary>
        /// Toggles the login panel used to import the user's online playlists.
        /// </summary>
        private void mniImportOnline_Click(object sender, EventArgs e)
        {
            if (!pnlLogin.Visible)
            {
                hideAllPanels();
                pnlLogin.Visible = true;
            }
            else
            {
                ucSearchResults.SetSearchBox();
                pnlLogin.Visible = false;
            }
        }

        /// <summary>
        /// The update check runs on the UI thread under a wait cursor, and the string it returns is
        /// shown in a message box.
        /// </summary>
        private void mniUpdates_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            SciLors_UpdateCheck.SciLorsUpdateCheck myChecker = new SciLors_UpdateCheck.SciLorsUpdateCheck();
            MessageBox.Show(myChecker.checkVersion(myProgram.name, myProgram.longname, myProgram.version), "Update Checker");
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// First step of an online import: sends the typed user name and password with an empty
        /// auth token. The wait cursor stays until a later callback restores it.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            loginRequest.Abort();
            loginRequest.Parameters.username = txtLoginName.Text;
            loginRequest.Parameters.password = txtLoginPass.Text;
            loginRequest.Parameters.authToken = "";
            loginRequest.Begin(new CompleteCallback(OnLoginCompleted), new ErrorCallback(OnLoginError));
        }

        private void OnLoginCompleted(Request request, object response)
        {
            authenticateUserExResponse loginResponse = (authenticateUserExResponse)response;

            // Only an authRealm of 1 continues to the playlist fetch for the returned user ID; any
            // other value shows a failure message.
            if (loginResponse.result.authRealm == 1)
            {
                playlistsRequest.Abort();
                playlistsRequest.Parameters.userID = loginResponse.result.userID;
                playlistsRequest.Begin(new CompleteCallback(OnPlaylistsCompleted), new ErrorCallback(OnPlaylistsError));
            }
            else
            {
                MessageBox.Show("Login not successful");
                Invoke(new System.Action(delegate
                {
                    Cursor.Current = Cursors.Default;
                }));
            }
        }

        /// <summary>
        /// Login and playlist error callbacks restore the cursor, log, sleep two seconds and return
        /// false to the request.
        /// </summary>
        private bool OnLoginError(Request request, Exception ex)
        {
            Common.Log.Default.Write("Login Error: {0}", ex.Message);
            Invoke(new System.Action(delegate
            {
                Cursor.Current = Cursors.Default;
            }));
            Thread.Sleep(2000);
            return false;
        }

        /// <summary>
        /// Starts one songs request per online playlist, one at a time, because the single
        /// playlistSongsRequest and currentOnlinePlaylist are shared.
        /// </summary>
        private void OnPlaylistsCompleted(Request request, object response)
        {
            userGetPlaylistsResponse playlistsResponse = (userGetPlaylistsResponse)response;
            int i = 1;
            foreach (PlaylistResult item in playlistsResponse.result.Playlists)
            {
                // Blocks this callback until the previous playlist's songs request has finished or
                // been aborted, so currentOnlinePlaylist still names the playlist being saved.
                playlistSongsRequest.WaitForAbortOrCompletion();
                // i counts from 1, so the flag is set just before the last request, e.g. with 3
                // playlists on the third pass. With no playlists the loop begins no request.
                if (i >= playlistsResponse.result.Playlists.Count)
                {
                    onlinePlaylistsFinished = true;
                }
                currentOnlinePlaylist = item;
                playlistSongsRequest.Parameters.playlistID = item.playlistID;
                playlistSongsRequest.Begin(new CompleteCallback(OnPlaylistSongsCompleted), new ErrorCallback(OnPlaylistSongsError));
                i++;
            }
 
        }

        private bool OnPlaylistsError(Request request, Exception ex)
        {
            Common.Log.Default.Write("Getting Online Playlists Error: {0}", ex.Message);
            Invoke(new System.Action(delegate
            {
                Cursor.Current = Cursors.Default;
            }));
            Thread.Sleep(2000);
            return false;
        }

        PlaylistResult currentOnlinePlaylist;
        bool onlinePlaylistsFinished;
        /// <summary>
        /// Saves the songs of the playlist named by currentOnlinePlaylist as a local .gmp file,
        /// numbering the songs from 0.
        /// </summary>
        private void OnPlaylistSongsCompleted(Request request, object response)
        {
            playlistGetSongsResponse playlistResponse = (playlistGetSongsResponse)response;

            
            ObservableCollection<SongInfo> newItems = new ObservableCollection<SongInfo>();

            int i = 0;

            foreach (SearchResult item in playlistResponse.result.Songs)
            {
                    SongInfo si = new SongInfo(item.songID, item.name, item.artistName, item.artistID, item.albumName,
                    item.albumID, item.trackNum, item.coverArtFilename, i);
                    newItems.Add(si);
                    i++;
            }

            // Any character that is not a word character, dot or hyphen becomes an underscore,
            // e.g. "My Mix!" becomes "My_Mix_".
            currentOnlinePlaylist.name = System.Text.RegularExpressions.Regex.Replace(currentOnlinePlaylist.name, @"[^\w\.-]", "_");
            localPlaylists myLoader = new localPlaylists();
            // The file gets an "Online-" prefix and is passed to localPlaylists.Save as a path
            // relative to "Playlists".
            myLoader.Save(newItems, Path.Combine("Playlists", "Online-" + currentOnlinePlaylist.name + ".gmp"));


            // After the last playlist is saved, the finish message runs on the UI thread and the
            // flag is reset for the next import.
            if (onlinePlaylistsFinished)
            {
                Invoke(new System.Action(delegate
                {
                    playlistDumpReady();
                }));
                onlinePlaylistsFinished = false;
            }
        }
        /// <summary>
        /// Announces the import, shows the load panel with the new files if it was hidden, and
        /// restores the cursor.
        /// </summary>
        void playlistDumpReady()
        {
            MessageBox.Show("Imported the Online Playlists");
            mniLoadPlaylist_Click(new object(), new EventArgs());
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Logs the failure for one playlist's songs, restores the cursor and returns false after
        /// the two-second pause.
        /// </summary>
        private bool OnPlaylistSongsError(Request request, Exception ex)
        {
            Common.Log.Default.Write("Dumping Playlists Error: {0}", ex.Message);
            Cursor.Current = Cursors.Default;

            Thread.Sleep(2000);
            return false;
        }

        #endregion



        private void mniShowPlaylists_Click(object sender, EventArgs e)
        {
            ucSearchResults.ShowPlaylist();
        }

        private void mniShowSearch_Click(object sender, EventArgs e)
        {
            ucSearchResults.ShowSearch();
        }

        /// <summary>
        /// Calls the native power-state function with fixed flag values.
        /// </summary>
        private void mniDisplayOff_Click(object sender, EventArgs e)
        {
            SetSystemPowerState(null, 0x00100000, 0x00001000);
        }

        /// <summary>
        /// Hides the three panels and the search box; the debug log box is not changed here.
        /// </summary>
        private void hideAllPanels()
        {
            pnlLoad.Visible = false;
            pnlSave.Visible = false;
            pnlLogin.Visible = false;
            ucSearchBox.Visible = false;
        }

        /// <summary>
        /// Opens the site address in the default handler via Process.Start.
        /// </summary>
        private void mniVisitSciLorsWebsite_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.belbeno.example", "");
        }
    }
}
