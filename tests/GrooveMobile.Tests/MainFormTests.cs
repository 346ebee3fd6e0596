using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Groovefish;
using Groovefish.Common;
using Groovefish.Common.Entities;
using Groovefish.Player;
using Groovefish.UI.Controls;
using Microsoft.WindowsMobile.Status;
using GroovesharkServer;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GrooveMobile.Tests
{
    // MainForm's features, driven on its own UI thread against the stand-in server.
    public class MainFormTests : IDisposable
    {
        private StubServer server = TestHost.StartServer();
        private string app = Utilities.GetAppPath();
        private MainForm form;
        private Thread ui;
        private List<string> answered = new List<string>();

        public MainFormTests()
        {
            foreach (string file in new[] { "playlist.gmp", "lastSearch.gmp", "settings.json", "PhoneState/PhoneIncomingCallerNumber" })
                File.Delete(Path.Combine(app, file));
            if (Directory.Exists(Path.Combine(app, "Playlists")))
                Directory.Delete(Path.Combine(app, "Playlists"), true);
        }

        public void Dispose()
        {
            if (ui != null && ui.IsAlive)
            {
                form.Invoke(new Action(form.Close));
                ui.Join();
            }
            // A process runs one MainForm: drop what the closed one left hooked up.
            typeof(Log).GetField("Added", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Log.Default, null);
            Field<SystemState>("incomingCallState").Dispose();
            server.Dispose();
        }

        private void Start()
        {
            ManualResetEvent loaded = new ManualResetEvent(false);
            ui = new Thread(delegate ()
            {
                form = new MainForm();
                form.Load += delegate { loaded.Set(); };
                // Mono may still paint an earlier test's closed windows here and fail in GDI+: no error dialog for that.
                Application.ThreadException += delegate { };
                Application.Run(form);
            });
            ui.Start();
            loaded.WaitOne();
        }

        private void Call(string method, params object[] args)
        {
            MethodInfo handler = typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
            form.Invoke(new Action(delegate { handler.Invoke(form, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args); }));
        }

        private T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private ItemList List { get { return Field<ItemList>("ucSearchResults"); } }

        private static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < 150, "timed out");
                Thread.Sleep(100);
            }
        }

        // Answers the next message boxes in turn, keeping their texts.
        private void Answer(params DialogResult[] results)
        {
            new Thread(delegate ()
            {
                foreach (DialogResult result in results)
                    for (int i = 0; i < 150 && !(bool)form.Invoke(new Func<bool>(delegate { return AnswerOpenBox(result); })); i++)
                        Thread.Sleep(100);
            }) { IsBackground = true }.Start();
        }

        private bool AnswerOpenBox(DialogResult result)
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.DialogResult == DialogResult.None);
            if (box == null)
                return false;
            answered.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            box.DialogResult = result;
            return true;
        }

        private static SongInfo Song(int id)
        {
            return new SongInfo(id, "Song " + id, "Artist", 101, "Album", 201, 1, "201.png", 0);
        }

        private void SetPlaylist(params int[] ids)
        {
            form.Invoke(new Action(delegate
            {
                for (int i = 0; i < ids.Length; i++)
                    List.PlaylistItems.Add(new SongInfo(ids[i], "Song", "Artist", 101, "Album", 201, 1, "201.png", i));
            }));
        }

        [Fact]
        public void StartRestoresListsThenSearchesListsPopularCancelsAndLogs()
        {
            localPlaylists loader = new localPlaylists();
            loader.Save(new[] { Song(1001), Song(1002) }, "playlist.gmp");
            loader.Save(new[] { Song(1003) }, "lastSearch.gmp");
            Start();
            Assert.Equal(new[] { 0, 1 }, List.PlaylistItems.Cast<SongInfo>().Select(s => s.itemID));
            Assert.Equal(1003, ((SongInfo)List.Items.Single()).ID);

            foreach (string query in new[] { "sharks", "reef" })
            {
                Call("ucSearchBox_Search", null, new SearchEventArgs(query, "Songs"));
                WaitFor(() => List.Items.Cast<SongInfo>().All(s => (s.Name + s.ArtistName + s.AlbumName).ToLower().Contains(query)));
            }
            Assert.Equal(2, List.Items.Count);
            Call("ucSearchBox_PopularSearch");
            WaitFor(() => List.Items.Count == 7);
            Assert.Equal("Coral Song", ((SongInfo)List.Items[0]).Name);

            int port = new Uri(AppSettings.GrooveFix.ServiceUrl).Port;
            server.Dispose();
            Call("ucSearchBox_Search", null, new SearchEventArgs("neon", "Songs"));
            Call("ucSearchBox_SearchCancelled");
            server = new StubServer(Path.Combine(app, "data.json"), port);
            server.Start();
            Thread.Sleep(3000);
            Assert.Equal(7, List.Items.Count);

            Call("mnuViewLog_Click");
            TextBox log = Field<TextBox>("tbLog");
            Assert.True(log.Visible);
            Assert.Contains("Search Complete. 7 results", log.Text);
        }

        [Fact]
        public void PlaylistSongPlaysPausesOnCallAndMovesOnContinuousRepeatRandom()
        {
            AppSettings.Default.PlayNextSong = true;
            AppSettings.Default.RepeatPlaylist = true;
            AppSettings.Default.RandomPlay = false;
            AppSettings.Default.PauseOnIncomingCall = true;
            Start();
            SetPlaylist(1002, 1005, 1004);
            StreamPlayer player = Field<StreamPlayer>("player");
            Call("ucSearchResults_ItemClicked", null, new ItemClickedEventArgs(List.PlaylistItems[0]));
            WaitFor(() => player.GetChannelState() == PlayState.Playing);
            Assert.Same(List.PlaylistItems[0], Field<PlayerControl>("ucPlayer").SongInfo);

            string call = Path.Combine(app, "PhoneState/PhoneIncomingCallerNumber");
            File.WriteAllText(call, "5551234");
            WaitFor(() => player.GetChannelState() == PlayState.Paused);
            File.Delete(call);
            WaitFor(() => player.GetChannelState() == PlayState.Playing);

            foreach (int next in new[] { 1, 2, 0 })
            {
                Call("PlayerControl_SeekChanged", null, new SeekEventArgs(0.95f));
                WaitFor(() => Field<int>("lastItemID") == next && player.GetChannelState() == PlayState.Playing);
                Assert.Equal(new[] { next }, List.PlaylistItems.Cast<SongInfo>().Where(s => s.IsActive).Select(s => s.itemID));
            }

            Call("ucSearchResults_ItemClicked", null, new ItemClickedEventArgs(List.PlaylistItems[2]));
            WaitFor(() => player.GetChannelState() == PlayState.Playing);
            AppSettings.Default.RepeatPlaylist = false;
            AppSettings.Default.RandomPlay = true;
            Call("PlayerControl_SeekChanged", null, new SeekEventArgs(0.95f));
            Thread.Sleep(1500);
            WaitFor(() => player.GetChannelState() == PlayState.Playing);

            Answer(DialogResult.Yes);
            Call("mniPlaylistClear_Click");
            Call("PlayerControl_SeekChanged", null, new SeekEventArgs(0.95f));
            Thread.Sleep(2500);
            Assert.True(ui.IsAlive);
        }

        [Fact]
        public void OptionsAboutUpdatesDisplayOffAndExitSaving()
        {
            JObject before = JObject.FromObject(AppSettings.Default);
            Start();
            foreach (string option in new[] { "mnuPauseOnIncomingCall_Click", "mnuPauseOnHeadsetDisconnect_Click", "mniPlayNextSong_Click",
                "mniRepeatPlaylist_Click", "mniRandomPlay_Click", "mniUseGzip_Click" })
                Call(option);
            Call("mniDisplayOff_Click");
            Answer(DialogResult.OK, DialogResult.OK, DialogResult.No);
            Call("mniAbout_Click");
            Call("mniUpdates_Click");
            Call("mnuExit_Click");
            Assert.True(ui.IsAlive);
            Assert.Contains("Alpha v18", answered[0]);
            Assert.Contains("newest", answered[1]);

            SetPlaylist(1001);
            Answer(DialogResult.Yes);
            form.BeginInvoke(new Action(delegate { Call("mnuExit_Click"); }));
            ui.Join(10000);
            Assert.False(ui.IsAlive);
            JObject settings = JObject.Parse(File.ReadAllText(Path.Combine(app, "settings.json")));
            Assert.All(before.Properties(), p => Assert.NotEqual((bool)p.Value, (bool)settings[p.Name]));
            Assert.Equal(1001, (int)JArray.Parse(File.ReadAllText(Path.Combine(app, "playlist.gmp")))[0]["ID"]);
        }

        [Fact]
        public void SavesLoadsDeletesAndClearsPlaylists()
        {
            Start();
            SetPlaylist(1001, 1002);
            ComboBox name = Field<ComboBox>("cmbPlaylistName");
            Call("mniSavePlaylist_Click");
            Answer(DialogResult.OK);
            Call("btnSavePlaylist_Click");
            Assert.Equal("Invalid filename", answered[0]);
            form.Invoke(new Action(delegate { name.Text = "Mix"; }));
            Answer(DialogResult.OK, DialogResult.No);
            Call("btnSavePlaylist_Click");
            Call("btnSavePlaylist_Click");
            Assert.Equal("Playlist already exits. Overwrite?", answered[2]);
            File.WriteAllText(Path.Combine(app, "Playlists/Bad.gmp"), "{ not a playlist");

            ListBox list = Field<ListBox>("lsbLoadPlaylist");
            Call("mniLoadPlaylist_Click");
            Assert.Equal(new[] { "Bad.gmp", "Mix.gmp" }, list.Items.Cast<string>().OrderBy(s => s));
            form.Invoke(new Action(delegate { list.SelectedItem = "Bad.gmp"; }));
            Answer(DialogResult.Yes, DialogResult.OK);
            Call("btnLoad_Click");
            Assert.Contains("is corrupted", answered[4]);
            Assert.Empty(List.PlaylistItems);

            SetPlaylist(1003);
            form.Invoke(new Action(delegate { list.SelectedItem = "Mix.gmp"; }));
            Answer(DialogResult.Yes, DialogResult.OK);
            Call("btnLoad_Click");
            Assert.Equal(new[] { 1001, 1002 }, List.PlaylistItems.Cast<SongInfo>().Select(s => s.ID));

            Call("mniLoadPlaylist_Click");
            form.Invoke(new Action(delegate { list.SelectedItem = "Mix.gmp"; }));
            Answer(DialogResult.Yes);
            Call("btnDelete_Click");
            Assert.False(File.Exists(Path.Combine(app, "Playlists/Mix.gmp")));
            Assert.Equal(new[] { "Bad.gmp" }, list.Items.Cast<string>());
        }

        [Fact]
        public void ImportsOnlinePlaylistsAfterLogin()
        {
            Start();
            Call("mniImportOnline_Click");
            Field<TextBox>("txtLoginName").Invoke(new Action(delegate
            {
                Field<TextBox>("txtLoginName").Text = "tester";
                Field<TextBox>("txtLoginPass").Text = "wrong";
            }));
            Answer(DialogResult.OK);
            Call("btnLogin_Click");
            WaitFor(() => answered.Count == 1);
            Assert.Equal("Login not successful", answered[0]);

            form.Invoke(new Action(delegate { Field<TextBox>("txtLoginPass").Text = "groove"; }));
            Answer(DialogResult.OK);
            Call("btnLogin_Click");
            WaitFor(() => answered.Count == 2 && Field<Panel>("pnlLoad").Visible);
            Assert.Equal("Imported the Online Playlists", answered[1]);
            Assert.Equal(new[] { 1001, 1006, 1003 }, new localPlaylists().Load("Playlists/Online-Road_Trip.gmp").Select(s => s.ID));
            Assert.Equal(3, new localPlaylists().Load("Playlists/Online-Chill_Out.gmp").Count);
        }
    }
}
