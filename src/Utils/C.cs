using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using AbGui.NotifyIcon;
using AbSettings;
using Converter4Video.Controls;

namespace Converter4Video.Utils
{
    /// <summary>
    /// The program's shared state: what is added, checked, chosen and running.
    /// </summary>
    public class C
    {
        private static C _instance;

        public C()
        {
            ShowUpgrade = true;
        }

        #region Instance

        public static C Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new C();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The manual: the setting ManualPath, relative to the program's folder.
        /// </summary>
        public string ManualPath
        {
            get { return Path.Combine(G.GetAppDirectory(), G.S_OtherSettings["ManualPath"]); }
        }

        /// <summary>
        /// True while the program is not paid for: the expert settings then offer the upgrade.
        /// </summary>
        public bool ShowUpgrade { get; internal set; }

        #endregion

        #region Static state

        public static Window ProgramWindow;
        public static string ProgramDefaultDirectory;

        /// <summary>
        /// Full path of the checked video.
        /// </summary>
        public static string CheckedVideo;
        public static VideoPanel ActivVideoView;
        public static string SelectedFormat;
        public static string SelectedQuality;
        public static string FormatType;
        public static bool IsConverting;
        public static bool IsShowingFormats = true;
        public static bool IsExpertsSettingsOn;

        public static List<VideoPanel> AddedVideoViews = new List<VideoPanel>();

        /// <summary>
        /// Titles of the added videos.
        /// </summary>
        public static List<string> AddedVideos = new List<string>();

        /// <summary>
        /// Durations of the added videos, in the order they were added.
        /// </summary>
        public static List<string> VideoDuration = new List<string>();

        public static Notifier N = new Notifier();

        public static Language L
        {
            get { return Language.Instance; }
        }

        #endregion

        #region Kept settings

        public static bool CreateThumbnails
        {
            get { return G.Sk.GetValue("CreateThumbnails", true); }
            set { G.Sk.SetEntry("CreateThumbnails", value); }
        }

        public static bool ShowWarning
        {
            get { return G.Sk.GetValue("ShowWarning", true); }
            set { G.Sk.SetEntry("ShowWarning", value); }
        }

        public static bool MustSave
        {
            get { return G.Sk.GetValue("MustSave", false); }
            set { G.Sk.SetEntry("MustSave", value); }
        }

        #endregion

        public static void ReportBug(Exception ex)
        {
            G.log("bug: " + ex);
        }
    }
}
