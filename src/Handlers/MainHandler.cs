/*
 * Drives the main screen: adding video files, swapping the format and device tile sets, recording
 * which tile the user picked, moving on to quality or device choices and starting conversions. The
 * choices live in the static fields of C rather than in this object. Tile click handlers write
 * C.SelectedFormat, C.FormatType and C.SelectedQuality, and the next-step and conversion methods
 * read them back. The colour of each tile's bar is the only record of selection in the view.
 * Tiles, IsSelected and Unselect expose it so VideoPanelViewModel can reset or test it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Rectangle = System.Windows.Shapes.Rectangle;
using AbGui;
using AbSettings;
using Converter4Video.Controls;
using Converter4Video.Forms;
using Converter4Video.Utils;
using Converter4Video.ViewModel;
using Microsoft.Win32;

namespace Converter4Video.Handlers
{
    /// <summary>
    /// What the main screen does: it adds videos, shows the format and device tiles, keeps
    /// the user's choices and starts the conversions they lead to.
    /// </summary>
    class MainHandler
    {
        /// <summary>
        /// IsSelected treats any bar colour other than UnselectedBrush's as selected, so a third
        /// brush put on a bar would read as a selection.
        /// </summary>
        private static readonly Brush SelectedBrush = new BrushConverter().ConvertFromString("#FF00A9DA") as Brush;
        private static readonly Brush UnselectedBrush = new BrushConverter().ConvertFromString("#606060") as Brush;

        #region Adding videos

        public void AddNewVideo()
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Multiselect = true,
                Filter = "Videos|*.avi;*.mp4;*.m4v;*.mkv;*.mov;*.wmv;*.flv;*.f4v;*.swf;*.mpg;*.mpeg;*.vob;*.3gp;*.rm;*.webm;*.ogg|*.*|*.*"
            };
            if (dialog.ShowDialog() == true)
            {
                // Each picked file goes through AddVideo on its own, so an unreadable file shows
                // its own message and the other files are still added.
                foreach (string path in dialog.FileNames)
                {
                    AddVideo(Path.GetFileName(path), path);
                }
            }
        }

        /// <summary>
        /// Adds a panel for the video, unless one of that title is there already
        /// or ffmpeg can't read the file.
        /// </summary>
        public void AddVideo(string fileName, string path)
        {
            // Thumbnails go into one shared folder under the user's temp path; CreateDirectory
            // does nothing when the folder already exists.
            string tempDir = Path.Combine(Path.GetTempPath(), "Converter4Video");
            Directory.CreateDirectory(tempDir);
            // The thumbnail name adds the hex hash of the full path to the file name, so two files
            // with the same name in different folders get different thumbnail files.
            VideoModel video = new VideoModel(fileName, path, tempDir,
                Path.Combine(tempDir, fileName + "_" + path.GetHashCode().ToString("x") + ".jpg"));
            // Duplicates are judged by title, not by path; a second file with a matching title is
            // ignored without a message.
            if (C.AddedVideos.Contains(video.Title))
            {
                return;
            }

            VideoPanelViewModel viewModel;
            try
            {
                // Building the view model reads the duration and throws on an unreadable file;
                // nothing is added to the screen or to C's lists until this succeeds.
                viewModel = new VideoPanelViewModel(video);
            }
            catch (Exception ex)
            {
                G.log("video could not be read: " + path + " " + ex);
                MessageBox.Show(Language.Instance.VideoNotReadable + fileName, Language.Instance.VideoNotReadableHint);
                return;
            }

            // The panel container and the three lists below each gain one entry for the video, in
            // the order the videos are added.
            VideoPanel panel = new VideoPanel { DataContext = viewModel };
            MainView.VideoPanelCont.Children.Add(panel);
            C.AddedVideoViews.Add(panel);
            C.AddedVideos.Add(video.Title);
            C.VideoDuration.Add(viewModel.Duration);
            // Darkening the Remove all label marks it usable now that a video is listed;
            // VideoPanelViewModel.Remove greys it again when the last panel goes.
            MainView.RemoveAll.Foreground = Brushes.Black;
        }

        #endregion

        #region Formats and devices

        public void AppendFormats()
        {
            C.IsShowingFormats = true;
            ShowChoices(new FormatView(), "Convert to a format");
        }

        public void AppendHardwares()
        {
            C.IsShowingFormats = false;
            ShowChoices(new HardwareView(), "Convert for a device");
        }

        /// <summary>
        /// Shows the tiles under the panel title, in place of the other tab's; what was chosen there is dropped.
        /// </summary>
        private static void ShowChoices(UserControl view, string title)
        {
            // Clearing first means a format picked on one tab can't stay in C.SelectedFormat after
            // the user switches to the other tab.
            VideoPanelViewModel.ResetSettings(FormatView.FormatsCont, HardwareView.DevicesCont);
            UIElementCollection children = MainView.FormatsAndHardwaresCont.Children;
            // Everything after the first child is removed, so the first child stays in place and
            // the new tile view becomes the second child.
            while (children.Count > 1)
            {
                children.RemoveAt(1);
            }
            children.Add(view);
            MainView.PanelTitle.Text = title;
        }

        public static void OnFormatChoosed(object sender, MouseButtonEventArgs e)
        {
            // Format tiles also set FormatType; device tiles set only SelectedFormat, so
            // FormatType keeps the last format picked.
            C.SelectedFormat = C.FormatType = Choose(sender);
        }

        public static void OnHardwareChoosed(object sender, MouseButtonEventArgs e)
        {
            C.SelectedFormat = Choose(sender);
        }

        public static void OnQualityChoosed(object sender, MouseButtonEventArgs e)
        {
            C.SelectedQuality = Choose(sender);
        }

        /// <summary>
        /// Format qualities and device qualities write the same field, so a new pick replaces the
        /// old one.
        /// </summary>
        public static void OnDeviceQualityChoosed(object sender, MouseButtonEventArgs e)
        {
            C.SelectedQuality = Choose(sender);
        }

        /// <summary>
        /// Highlights the tile alone among its siblings and answers its name.
        /// </summary>
        private static string Choose(object sender)
        {
            FrameworkElement tile = (FrameworkElement)sender;
            // Siblings are the tiles in the clicked tile's parent panel; if that parent is not a
            // Panel, nothing is unselected, but the clicked tile is still highlighted.
            foreach (Rectangle sibling in Tiles(tile.Parent as Panel))
            {
                sibling.Fill = UnselectedBrush;
            }
            Rectangle rectangle = tile.FindName("ControlRectangle") as Rectangle;
            if (rectangle != null)
            {
                rectangle.Fill = SelectedBrush;
            }
            // The element's Name is the key of the choice; ShowChoicesForHardware switches on it,
            // so a tile named Apple leads to AppleHardwares.
            return tile.Name;
        }

        /// <summary>
        /// The coloured bars of the tiles in the panels, of those panels that exist yet.
        /// </summary>
        internal static IEnumerable<Rectangle> Tiles(params Panel[] panels)
        {
            // Null panels are skipped, and children that are not UserControls, or that have no
            // ControlRectangle, are left out.
            return panels.Where(panel => panel != null)
                .SelectMany(panel => panel.Children.OfType<UserControl>())
                .Select(tile => tile.FindName("ControlRectangle") as Rectangle)
                .Where(rectangle => rectangle != null);
        }

        internal static bool IsSelected(Rectangle tile)
        {
            // Both fills are cast to SolidColorBrush, so this throws if a bar has any other kind
            // of brush.
            return ((SolidColorBrush)tile.Fill).Color != ((SolidColorBrush)UnselectedBrush).Color;
        }

        internal static void Unselect(Rectangle tile)
        {
            tile.Fill = UnselectedBrush;
        }

        #endregion

        #region Next steps

        public static void ShowQualitiesForFormat(object o)
        {
            QualityView view = new QualityView
            {
                FormatType = C.SelectedFormat,
                DataContext = new QualityViewModel(C.SelectedFormat)
            };
            // The view and its view model both take the format chosen at the time of the call.
            MainWindow.Switcher.ShowForm(view, FormSwitcher.MoveingTypes.SlideLeft);
        }

        public static void ShowChoicesForHardware(object o)
        {
            UserControl view;
            // Only these names lead to another view; any other value, null included when nothing
            // is chosen, returns without changing the screen.
            switch (C.SelectedFormat)
            {
                case "Apple":
                    view = new AppleHardwares();
                    break;
                case "Samsung":
                    view = new SamsungHardwares();
                    break;
                case "Sony":
                    view = new SonyHardwares();
                    break;
                case "Xbox":
                    view = new XboxHardwares();
                    break;
                case "Nokia":
                    view = new NokiaHardwares();
                    break;
                case "Blackberry":
                    view = new BlackberryHardwares();
                    break;
                case "Android":
                    view = new AndroidHardwares();
                    break;
                case "Htc":
                    view = new HtcHardwares();
                    break;
                case "Lg":
                    view = new LgHardwares();
                    break;
                case "Dvd":
                    view = new DvdQualities();
                    break;
                case "Bluray":
                    view = new BlurayQualities();
                    break;
                case "Mp3":
                    view = new Mp3Qualities();
                    break;
                default:
                    return;
            }
            view.DataContext = new HardwaresViewModel();
            MainWindow.Switcher.ShowForm(view, FormSwitcher.MoveingTypes.SlideLeft);
        }

        public static void OnShowExpertConvertOptions(object sender, MouseButtonEventArgs e)
        {
            // The flag is set before the modal dialog opens and is not cleared here when the
            // dialog closes.
            C.IsExpertsSettingsOn = true;
            ExpertsConversion window = new ExpertsConversion { DataContext = new ExpertsConversionViewModel() };
            window.ShowDialog();
        }

        #endregion

        #region Conversions

        public void OnConvertForFormat(string format, string quality)
        {
            // The main view is shown again right after the conversion is started.
            new Converter(format, quality).OnDefaultFormatConvert();
            MainWindow.Switcher.ShowForm(MainWindow.mainView, FormSwitcher.MoveingTypes.Right);
        }

        public static void OnExpertsConvert(string format, string videoSize, string videoCodec, string frameRate,
            string videoBitRate, string audioCodec, string channels, string sampleRate, string audioBitRate, string sourcePath)
        {
            new Converter(format, videoSize, videoCodec, frameRate, videoBitRate, audioCodec, channels, sampleRate,
                audioBitRate, sourcePath).ConvertToFormatExperts();
            MainWindow.Switcher.ShowForm(MainWindow.mainView, FormSwitcher.MoveingTypes.Right);
        }

        #endregion
    }
}
