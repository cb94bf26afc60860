/*
 * Code-behind for the main view that publishes its named XAML elements through static fields and
 * then asks MainHandler to append formats. Dropped files go to MainHandler one at a time. A left
 * mouse press on the upgrade element runs the view model's upgrade command.
 */
namespace Converter4Video.Controls
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Converter4Video.Handlers;
    using Converter4Video.ViewModel;

    public partial class MainView
    {
        /// <summary>
        /// These hold the elements of the last MainView constructed and stay null until one is
        /// built.
        /// </summary>
        public static StackPanel VideoPanelCont, FormatsAndHardwaresCont, RightPanel, ButtonsCont;
        public static Button FormatsBtn, HardwaresBtn, ContinueBtn;
        public static TextBlock PanelTitle;
        public static Grid Overlay;
        public static TextBlock FormatContentText, HardwareContentText;
        public static MenuItem Remove, RemoveAll;
        private readonly MainHandler mainHandler = new MainHandler();
        public MainView()
        {
            InitializeComponent();
            VideoPanelCont = VideoPanelContainer;
            FormatsAndHardwaresCont = FormatsAndHardwaresView;
            FormatsBtn = InFormat;
            HardwaresBtn = ForHardware;
            RightPanel = RightSide;
            ButtonsCont = ButtonsPanel;
            PanelTitle = RightSideTitle;
            ContinueBtn = ContinueButton;
            Overlay = PopupGrid;
            FormatContentText = FormatText;
            HardwareContentText = HardwareText;
            Remove = RemoveItem;
            RemoveAll = RemoveAllItem;
            // Called only after every static field above is assigned.
            mainHandler.AppendFormats();
        }
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; any other data shows the no-drop effect.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effects = DragDropEffects.Copy;
            else
                e.Effects = DragDropEffects.None;
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            string[] filesPath = ((string[])e.Data.GetData(DataFormats.FileDrop, false));
            foreach (var path in filesPath)
            {
                var fileName = Path.GetFileName(path);
                // Each file passes its bare name, e.g. clip.mp4 from C:\v\clip.mp4, along with its
                // full path.
                mainHandler.AddVideo(fileName, path);
            }
        }

        private void Upgrade_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var vm = (MainViewModel) DataContext;
            if (vm.UpgradeCommand.CanExecute(null))
                vm.UpgradeCommand.Execute(null);
            // Marked handled even when the command cannot run, so the press goes no further.
            e.Handled = true;
        }
    }
}
