namespace Groovefish
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Common.Utilities.SafeDispose(ref player);
            Common.Utilities.SafeDispose(ref headsetState);
            Common.Utilities.SafeDispose(ref playerPollTimer);

            searchRequest.Abort();
            PopularSearchRequest.Abort();
            streamKeyRequest.Abort();
            loginRequest.Abort();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mniMore = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mniDisplayOff = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mniShowPlaylists = new System.Windows.Forms.MenuItem();
            this.mniShowSearch = new System.Windows.Forms.MenuItem();
            this.mnuOptions = new System.Windows.Forms.MenuItem();
            this.mniAbout = new System.Windows.Forms.MenuItem();
            this.mniUpdates = new System.Windows.Forms.MenuItem();
            this.mniVisitSciLorsWebsite = new System.Windows.Forms.MenuItem();
            this.mnuViewLog = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mniOptions = new System.Windows.Forms.MenuItem();
            this.mniAutoPause = new System.Windows.Forms.MenuItem();
            this.mnuPauseOnIncomingCall = new System.Windows.Forms.MenuItem();
            this.mnuPauseOnHeadsetDisconnect = new System.Windows.Forms.MenuItem();
            this.mniSongPlayling = new System.Windows.Forms.MenuItem();
            this.mniPlayNextSong = new System.Windows.Forms.MenuItem();
            this.mniRepeatPlaylist = new System.Windows.Forms.MenuItem();
            this.mniRandomPlay = new System.Windows.Forms.MenuItem();
            this.mniOtherOptions = new System.Windows.Forms.MenuItem();
            this.mniUseGzip = new System.Windows.Forms.MenuItem();
            this.mniPlaylists = new System.Windows.Forms.MenuItem();
            this.mniLoadPlaylist = new System.Windows.Forms.MenuItem();
            this.mniSavePlaylist = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mniPlaylistClear = new System.Windows.Forms.MenuItem();
            this.mniImportOnline = new System.Windows.Forms.MenuItem();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.pnlSave = new System.Windows.Forms.Panel();
            this.cmbPlaylistName = new System.Windows.Forms.ComboBox();
            this.btnSavePlaylist = new System.Windows.Forms.Button();
            this.lblPlaylists = new System.Windows.Forms.Label();
            this.pnlLoad = new System.Windows.Forms.Panel();
            this.lsbLoadPlaylist = new System.Windows.Forms.ListBox();
            this.pnlLoadDelete = new System.Windows.Forms.Panel();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblPlaylistLoad = new System.Windows.Forms.Label();
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.txtLoginPass = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.lblLogin = new System.Windows.Forms.Label();
            this.ucSearchResults = new Groovefish.UI.Controls.ItemList();
            this.ucPlayer = new Groovefish.UI.Controls.PlayerControl();
            this.ucSearchBox = new Groovefish.UI.Controls.SearchBox();
            this.pnlSave.SuspendLayout();
            this.pnlLoad.SuspendLayout();
            this.pnlLoadDelete.SuspendLayout();
            this.pnlLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mniMore);
            this.mnuMain.MenuItems.Add(this.mnuOptions);
            // 
            // mniMore
            // 
            this.mniMore.MenuItems.Add(this.mnuExit);
            this.mniMore.MenuItems.Add(this.menuItem3);
            this.mniMore.MenuItems.Add(this.mniDisplayOff);
            this.mniMore.MenuItems.Add(this.menuItem4);
            this.mniMore.MenuItems.Add(this.mniShowPlaylists);
            this.mniMore.MenuItems.Add(this.mniShowSearch);
            this.mniMore.Text = "More";
            // 
            // mnuExit
            // 
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // mniDisplayOff
            // 
            this.mniDisplayOff.Text = "Display off (Saves Energy)";
            this.mniDisplayOff.Click += new System.EventHandler(this.mniDisplayOff_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // mniShowPlaylists
            // 
            this.mniShowPlaylists.Text = "Show Playlist";
            this.mniShowPlaylists.Click += new System.EventHandler(this.mniShowPlaylists_Click);
            // 
            // mniShowSearch
            // 
            this.mniShowSearch.Text = "Show Search Results";
            this.mniShowSearch.Click += new System.EventHandler(this.mniShowSearch_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.MenuItems.Add(this.mniAbout);
            this.mnuOptions.MenuItems.Add(this.mniUpdates);
            this.mnuOptions.MenuItems.Add(this.mniVisitSciLorsWebsite);
            this.mnuOptions.MenuItems.Add(this.mnuViewLog);
            this.mnuOptions.MenuItems.Add(this.menuItem2);
            this.mnuOptions.MenuItems.Add(this.mniOptions);
            this.mnuOptions.MenuItems.Add(this.mniPlaylists);
            this.mnuOptions.Text = "Options";
            // 
            // mniAbout
            // 
            this.mniAbout.Text = "About";
            this.mniAbout.Click += new System.EventHandler(this.mniAbout_Click);
            // 
            // mniUpdates
            // 
            this.mniUpdates.Text = "Check for Updates";
            this.mniUpdates.Click += new System.EventHandler(this.mniUpdates_Click);
            // 
            // mniVisitSciLorsWebsite
            // 
            this.mniVisitSciLorsWebsite.Text = "Visit BelbeNo\'s Website";
            this.mniVisitSciLorsWebsite.Click += new System.EventHandler(this.mniVisitSciLorsWebsite_Click);
            // 
            // mnuViewLog
            // 
            this.mnuViewLog.Text = "View Debug Log";
            this.mnuViewLog.Click += new System.EventHandler(this.mnuViewLog_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // mniOptions
            // 
            this.mniOptions.MenuItems.Add(this.mniAutoPause);
            this.mniOptions.MenuItems.Add(this.mniSongPlayling);
            this.mniOptions.MenuItems.Add(this.mniOtherOptions);
            this.mniOptions.Text = "Options";
            // 
            // mniAutoPause
            // 
            this.mniAutoPause.MenuItems.Add(this.mnuPauseOnIncomingCall);
            this.mniAutoPause.MenuItems.Add(this.mnuPauseOnHeadsetDisconnect);
            this.mniAutoPause.Text = "Auto Pause";
            // 
            // mnuPauseOnIncomingCall
            // 
            this.mnuPauseOnIncomingCall.Text = "Pause on incoming calls";
            this.mnuPauseOnIncomingCall.Click += new System.EventHandler(this.mnuPauseOnIncomingCall_Click);
            // 
            // mnuPauseOnHeadsetDisconnect
            // 
            this.mnuPauseOnHeadsetDisconnect.Text = "Pause on headset disconnect";
            this.mnuPauseOnHeadsetDisconnect.Click += new System.EventHandler(this.mnuPauseOnHeadsetDisconnect_Click);
            // 
            // mniSongPlayling
            // 
            this.mniSongPlayling.MenuItems.Add(this.mniPlayNextSong);
            this.mniSongPlayling.MenuItems.Add(this.mniRepeatPlaylist);
            this.mniSongPlayling.MenuItems.Add(this.mniRandomPlay);
            this.mniSongPlayling.Text = "Song Playing";
            // 
            // mniPlayNextSong
            // 
            this.mniPlayNextSong.Text = "Continous Play";
            this.mniPlayNextSong.Click += new System.EventHandler(this.mniPlayNextSong_Click);
            // 
            // mniRepeatPlaylist
            // 
            this.mniRepeatPlaylist.Text = "Repeat Playlist";
            this.mniRepeatPlaylist.Click += new System.EventHandler(this.mniRepeatPlaylist_Click);
            // 
            // mniRandomPlay
            // 
            this.mniRandomPlay.Text = "Random Play";
            this.mniRandomPlay.Click += new System.EventHandler(this.mniRandomPlay_Click);
            // 
            // mniOtherOptions
            // 
            this.mniOtherOptions.MenuItems.Add(this.mniUseGzip);
            this.mniOtherOptions.Text = "Other";
            // 
            // mniUseGzip
            // 
            this.mniUseGzip.Text = "Use Gzip-Compression";
            this.mniUseGzip.Click += new System.EventHandler(this.mniUseGzip_Click);
            // 
            // mniPlaylists
            // 
            this.mniPlaylists.MenuItems.Add(this.mniLoadPlaylist);
            this.mniPlaylists.MenuItems.Add(this.mniSavePlaylist);
            this.mniPlaylists.MenuItems.Add(this.menuItem1);
            this.mniPlaylists.MenuItems.Add(this.mniPlaylistClear);
            this.mniPlaylists.MenuItems.Add(this.mniImportOnline);
            this.mniPlaylists.Text = "Playlists";
            // 
            // mniLoadPlaylist
            // 
            this.mniLoadPlaylist.Text = "Load";
            this.mniLoadPlaylist.Click += new System.EventHandler(this.mniLoadPlaylist_Click);
            // 
            // mniSavePlaylist
            // 
            this.mniSavePlaylist.Text = "Save";
            this.mniSavePlaylist.Click += new System.EventHandler(this.mniSavePlaylist_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // mniPlaylistClear
            // 
            this.mniPlaylistClear.Text = "Clear";
            this.mniPlaylistClear.Click += new System.EventHandler(this.mniPlaylistClear_Click);
            // 
            // mniImportOnline
            // 
            this.mniImportOnline.Text = "Import Online Playlists";
            this.mniImportOnline.Click += new System.EventHandler(this.mniImportOnline_Click);
            // 
            // tbLog
            // 
            this.tbLog.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
            this.tbLog.Location = new System.Drawing.Point(313, 178);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbLog.Size = new System.Drawing.Size(200, 32);
            this.tbLog.TabIndex = 4;
            this.tbLog.Visible = false;
            // 
            // pnlSave
            // 
            this.pnlSave.Controls.Add(this.cmbPlaylistName);
            this.pnlSave.Controls.Add(this.btnSavePlaylist);
            this.pnlSave.Controls.Add(this.lblPlaylists);
            this.pnlSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSave.Location = new System.Drawing.Point(0, 70);
            this.pnlSave.Name = "pnlSave";
            this.pnlSave.Size = new System.Drawing.Size(513, 290);
            this.pnlSave.Visible = false;
            // 
            // cmbPlaylistName
            // 
            this.cmbPlaylistName.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbPlaylistName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbPlaylistName.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.cmbPlaylistName.Location = new System.Drawing.Point(0, 48);
            this.cmbPlaylistName.Name = "cmbPlaylistName";
            this.cmbPlaylistName.Size = new System.Drawing.Size(513, 58);
            this.cmbPlaylistName.TabIndex = 5;
            // 
            // btnSavePlaylist
            // 
            this.btnSavePlaylist.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSavePlaylist.Location = new System.Drawing.Point(0, 207);
            this.btnSavePlaylist.Name = "btnSavePlaylist";
            this.btnSavePlaylist.Size = new System.Drawing.Size(513, 83);
            this.btnSavePlaylist.TabIndex = 3;
            this.btnSavePlaylist.Text = "Save";
            this.btnSavePlaylist.Click += new System.EventHandler(this.btnSavePlaylist_Click);
            // 
            // lblPlaylists
            // 
            this.lblPlaylists.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPlaylists.Location = new System.Drawing.Point(0, 0);
            this.lblPlaylists.Name = "lblPlaylists";
            this.lblPlaylists.Size = new System.Drawing.Size(513, 48);
            this.lblPlaylists.Text = "Playlist\'s name:";
            this.lblPlaylists.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlLoad
            // 
            this.pnlLoad.Controls.Add(this.lsbLoadPlaylist);
            this.pnlLoad.Controls.Add(this.pnlLoadDelete);
            this.pnlLoad.Controls.Add(this.lblPlaylistLoad);
            this.pnlLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoad.Location = new System.Drawing.Point(0, 70);
            this.pnlLoad.Name = "pnlLoad";
            this.pnlLoad.Size = new System.Drawing.Size(513, 290);
            this.pnlLoad.Visible = false;
            // 
            // lsbLoadPlaylist
            // 
            this.lsbLoadPlaylist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsbLoadPlaylist.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lsbLoadPlaylist.Location = new System.Drawing.Point(0, 48);
            this.lsbLoadPlaylist.Name = "lsbLoadPlaylist";
            this.lsbLoadPlaylist.Size = new System.Drawing.Size(513, 137);
            this.lsbLoadPlaylist.TabIndex = 11;
            // 
            // pnlLoadDelete
            // 
            this.pnlLoadDelete.Controls.Add(this.btnLoad);
            this.pnlLoadDelete.Controls.Add(this.btnDelete);
            this.pnlLoadDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLoadDelete.Location = new System.Drawing.Point(0, 207);
            this.pnlLoadDelete.Name = "pnlLoadDelete";
            this.pnlLoadDelete.Size = new System.Drawing.Size(513, 83);
            // 
            // btnLoad
            // 
            this.btnLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLoad.Location = new System.Drawing.Point(167, 0);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(346, 83);
            this.btnLoad.TabIndex = 14;
            this.btnLoad.Text = "Load";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.Location = new System.Drawing.Point(0, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(167, 83);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblPlaylistLoad
            // 
            this.lblPlaylistLoad.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPlaylistLoad.Location = new System.Drawing.Point(0, 0);
            this.lblPlaylistLoad.Name = "lblPlaylistLoad";
            this.lblPlaylistLoad.Size = new System.Drawing.Size(513, 48);
            this.lblPlaylistLoad.Text = "Playlist\'s name:";
            this.lblPlaylistLoad.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlLogin
            // 
            this.pnlLogin.Controls.Add(this.txtLoginPass);
            this.pnlLogin.Controls.Add(this.lblPassword);
            this.pnlLogin.Controls.Add(this.txtLoginName);
            this.pnlLogin.Controls.Add(this.btnLogin);
            this.pnlLogin.Controls.Add(this.lblLogin);
            this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogin.Location = new System.Drawing.Point(0, 70);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(513, 290);
            this.pnlLogin.Visible = false;
            // 
            // txtLoginPass
            // 
            this.txtLoginPass.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLoginPass.Location = new System.Drawing.Point(0, 137);
            this.txtLoginPass.Name = "txtLoginPass";
            this.txtLoginPass.PasswordChar = '*';
            this.txtLoginPass.Size = new System.Drawing.Size(513, 41);
            this.txtLoginPass.TabIndex = 10;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPassword.Location = new System.Drawing.Point(0, 89);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(513, 48);
            this.lblPassword.Text = "Password:";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtLoginName
            // 
            this.txtLoginName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLoginName.Location = new System.Drawing.Point(0, 48);
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.Size = new System.Drawing.Size(513, 41);
            this.txtLoginName.TabIndex = 7;
            // 
            // btnLogin
            // 
            this.btnLogin.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnLogin.Location = new System.Drawing.Point(0, 207);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(513, 83);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "Dump Playlists";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblLogin
            // 
            this.lblLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLogin.Location = new System.Drawing.Point(0, 0);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(513, 48);
            this.lblLogin.Text = "Login:";
            this.lblLogin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ucSearchResults
            // 
            this.ucSearchResults.BackColor = System.Drawing.Color.White;
            this.ucSearchResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSearchResults.Location = new System.Drawing.Point(0, 70);
            this.ucSearchResults.Name = "ucSearchResults";
            this.ucSearchResults.Size = new System.Drawing.Size(513, 290);
            this.ucSearchResults.TabIndex = 6;
            this.ucSearchResults.Text = "itemList1";
            this.ucSearchResults.RemovedPlaylistItem += new System.EventHandler<Groovefish.UI.Controls.RemovedPlaylistItemEventArgs>(this.ucSearchResults_RemovedPlaylistItem);
            this.ucSearchResults.ChangedView += new System.EventHandler<Groovefish.UI.Controls.ChangedViewEventArgs>(this.ucSearchResults_ChangedView);
            this.ucSearchResults.ItemClicked += new System.EventHandler<Groovefish.UI.Controls.ItemClickedEventArgs>(this.ucSearchResults_ItemClicked);
            // 
            // ucPlayer
            // 
            this.ucPlayer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucPlayer.Location = new System.Drawing.Point(0, 360);
            this.ucPlayer.Name = "ucPlayer";
            this.ucPlayer.Size = new System.Drawing.Size(513, 150);
            this.ucPlayer.TabIndex = 2;
            // 
            // ucSearchBox
            // 
            this.ucSearchBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucSearchBox.Location = new System.Drawing.Point(0, 0);
            this.ucSearchBox.Name = "ucSearchBox";
            this.ucSearchBox.Size = new System.Drawing.Size(513, 70);
            this.ucSearchBox.TabIndex = 0;
            this.ucSearchBox.Search += new System.EventHandler<Groovefish.UI.Controls.SearchEventArgs>(this.ucSearchBox_Search);
            this.ucSearchBox.PopularSearch += new System.EventHandler<System.EventArgs>(this.ucSearchBox_PopularSearch);
            this.ucSearchBox.SearchCancelled += new System.EventHandler(this.ucSearchBox_SearchCancelled);
            this.ucSearchBox.PopularSearchCancelled += new System.EventHandler(this.ucSearchBox_PopularSearchCancelled);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.pnlLogin);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.pnlSave);
            this.Controls.Add(this.pnlLoad);
            this.Controls.Add(this.ucSearchResults);
            this.Controls.Add(this.ucPlayer);
            this.Controls.Add(this.ucSearchBox);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mnuMain;
            this.Name = "MainForm";
            this.Text = "BelbeNo\'s GrooveMobile";
            this.pnlSave.ResumeLayout(false);
            this.pnlLoad.ResumeLayout(false);
            this.pnlLoadDelete.ResumeLayout(false);
            this.pnlLogin.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mnuMain;
        private System.Windows.Forms.MenuItem mnuExit;
        private Groovefish.UI.Controls.SearchBox ucSearchBox;
        private Groovefish.UI.Controls.PlayerControl ucPlayer;
        private System.Windows.Forms.MenuItem mnuViewLog;
        private System.Windows.Forms.MenuItem mniAbout;
        private System.Windows.Forms.TextBox tbLog;
        private System.Windows.Forms.MenuItem mnuPauseOnHeadsetDisconnect;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem mnuPauseOnIncomingCall;
        private System.Windows.Forms.MenuItem mniPlayNextSong;
        private System.Windows.Forms.MenuItem mniOptions;
        private System.Windows.Forms.MenuItem mniMore;
        private System.Windows.Forms.MenuItem mniAutoPause;
        private System.Windows.Forms.MenuItem mniOtherOptions;
        private System.Windows.Forms.MenuItem mniSongPlayling;
        private System.Windows.Forms.MenuItem mniUseGzip;
        private System.Windows.Forms.MenuItem mniPlaylists;
        private System.Windows.Forms.MenuItem mniLoadPlaylist;
        private System.Windows.Forms.MenuItem mniSavePlaylist;
        private System.Windows.Forms.Panel pnlSave;
        private System.Windows.Forms.Button btnSavePlaylist;
        private System.Windows.Forms.Label lblPlaylists;
        private System.Windows.Forms.Panel pnlLoad;
        private System.Windows.Forms.Label lblPlaylistLoad;
        private Groovefish.UI.Controls.ItemList ucSearchResults;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mniPlaylistClear;
        private System.Windows.Forms.MenuItem mniUpdates;
        private System.Windows.Forms.ListBox lsbLoadPlaylist;
        private System.Windows.Forms.Panel pnlLoadDelete;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.MenuItem mniRepeatPlaylist;
        private System.Windows.Forms.MenuItem mniRandomPlay;
        private System.Windows.Forms.ComboBox cmbPlaylistName;
        private System.Windows.Forms.Panel pnlLogin;
        private System.Windows.Forms.TextBox txtLoginPass;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtLoginName;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.MenuItem mniDisplayOff;
        private System.Windows.Forms.MenuItem mniImportOnline;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mniShowPlaylists;
        private System.Windows.Forms.MenuItem mniShowSearch;
        private System.Windows.Forms.MenuItem mnuOptions;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem mniVisitSciLorsWebsite;
    }
}
