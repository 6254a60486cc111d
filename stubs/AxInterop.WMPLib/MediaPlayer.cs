// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer) and its
// WMPLib playlist and media types. The control keeps a playlist; play() plays the playlist's
// WAV files in order through System.Media.SoundPlayer, and stop() stops. Other formats need the
// Windows Media Player engine, which this host lacks, and are skipped.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace WMPLib
{
    public interface IWMPMedia
    {
        string sourceURL { get; }
        string name { get; set; }
    }

    public interface IWMPPlaylist
    {
        string name { get; set; }
        int count { get; }
        IWMPMedia get_Item(int lIndex);
        void appendItem(IWMPMedia pIWMPMedia);
        void insertItem(int lIndex, IWMPMedia pIWMPMedia);
        void clear();
    }

    public interface IWMPControls
    {
        void play();
        void stop();
    }

    internal class Media : IWMPMedia
    {
        public Media(string url) { sourceURL = url; name = Path.GetFileNameWithoutExtension(url); }
        public string sourceURL { get; private set; }
        public string name { get; set; }
    }

    internal class Playlist : IWMPPlaylist
    {
        readonly List<IWMPMedia> items = new List<IWMPMedia>();
        public Playlist(string name) { this.name = name; }
        public string name { get; set; }
        public int count { get { return items.Count; } }
        public IWMPMedia get_Item(int lIndex) { return items[lIndex]; }
        public void appendItem(IWMPMedia pIWMPMedia) { items.Add(pIWMPMedia); }
        public void insertItem(int lIndex, IWMPMedia pIWMPMedia) { items.Insert(Math.Min(lIndex, items.Count), pIWMPMedia); }
        public void clear() { items.Clear(); }
    }
}

namespace AxWMPLib
{
    using WMPLib;

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        readonly Controls controls;

        public AxWindowsMediaPlayer()
        {
            controls = new Controls(this);
            currentPlaylist = new Playlist("Playlist");
        }

        /// <summary>The designer's saved control state; kept as given.</summary>
        public AxHost.State OcxState { get; set; }

        public IWMPPlaylist currentPlaylist { get; set; }

        public IWMPControls Ctlcontrols { get { return controls; } }

        public IWMPPlaylist newPlaylist(string bstrName, string bstrURL) { return new Playlist(bstrName); }

        public IWMPMedia newMedia(string bstrURL) { return new Media(bstrURL); }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) controls.stop();
            base.Dispose(disposing);
        }

        class Controls : IWMPControls
        {
            readonly AxWindowsMediaPlayer owner;
            SoundPlayer player;
            Thread thread;
            volatile bool stopped;

            public Controls(AxWindowsMediaPlayer owner) { this.owner = owner; }

            public void play()
            {
                stop();
                IWMPPlaylist list = owner.currentPlaylist;
                var files = new List<string>();
                for (int i = 0; list != null && i < list.count; i++) files.Add(list.get_Item(i).sourceURL);
                stopped = false;
                thread = new Thread(() =>
                {
                    foreach (string file in files)
                    {
                        if (stopped) break;
                        if (!File.Exists(file) || !file.EndsWith(".wav", StringComparison.OrdinalIgnoreCase)) continue;
                        try
                        {
                            player = new SoundPlayer(file);
                            player.PlaySync();
                        }
                        catch (InvalidOperationException) { }
                        catch (IOException) { }
                    }
                }) { IsBackground = true, Name = "AxWindowsMediaPlayer" };
                thread.Start();
            }

            public void stop()
            {
                stopped = true;
                SoundPlayer p = player;
                if (p != null) p.Stop();
            }
        }
    }
}
