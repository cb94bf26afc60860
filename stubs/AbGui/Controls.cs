// Stand-in for the maker's AbGui library of WPF controls, which no registry serves. It holds only
// the controls and helpers Converter4Video uses, each plain: no styles, pictures or animations.
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AbGui
{
    /// <summary>
    /// Clickable text; the window reacts to its MouseDown.
    /// </summary>
    public class Link : TextBlock
    {
        public Link()
        {
            Cursor = Cursors.Hand;
            Foreground = Brushes.RoyalBlue;
            TextDecorations = System.Windows.TextDecorations.Underline;
        }
    }

    public class CloseButton : TextBlock
    {
        public CloseButton()
        {
            Text = "\u2715";
            ToolTip = "Close";
            Padding = new Thickness(6, 2, 6, 2);
            Cursor = Cursors.Hand;
        }
    }

    public class MinimizeButton : TextBlock
    {
        public MinimizeButton()
        {
            Text = "\u2013";
            ToolTip = "Minimize";
            Padding = new Thickness(6, 2, 6, 2);
            Cursor = Cursors.Hand;
        }
    }

    /// <summary>
    /// A big clickable choice: a title and an explanation below it.
    /// </summary>
    public class CommandLink : StackPanel
    {
        private readonly TextBlock _title = new TextBlock { FontWeight = FontWeights.Bold };
        private readonly TextBlock _info = new TextBlock { TextWrapping = TextWrapping.Wrap };

        public CommandLink()
        {
            Cursor = Cursors.Hand;
            Children.Add(_title);
            Children.Add(_info);
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public string Info
        {
            get { return _info.Text; }
            set { _info.Text = value; }
        }
    }

    public class ShadowedWindow : Window
    {
    }

    public static class FormSwitcher
    {
        public enum MoveingTypes
        {
            SlideLeft,
            Right
        }
    }

    /// <summary>
    /// Shows one form at a time in its place; the stand-in switches at once, without sliding.
    /// </summary>
    public class CustomizedFormSwitcher : ContentControl
    {
        public void ShowForm(UIElement form)
        {
            Content = form;
        }

        public void ShowForm(UIElement form, FormSwitcher.MoveingTypes moveingType)
        {
            Content = form;
        }

        public void ShowFormWithoutAnim(UIElement form)
        {
            Content = form;
        }
    }

    public static class Helper
    {
        /// <summary>
        /// Opens an address or a file with the program Windows has for it.
        /// </summary>
        public static void CreateProcess(string url)
        {
            Process.Start(url);
        }
    }
}

namespace AbGui.Commands
{
    using System;

    public class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;

        public DelegateCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}

namespace AbGui.InternalMessageBox
{
    public static class IMessageBox
    {
        /// <summary>
        /// The panel in which the window would show its own messages; the stand-in shows none
        /// there (the program uses MessageBox), so it stays empty and lets clicks through.
        /// </summary>
        public static UIElement GetMessageboxPanel()
        {
            return new Grid { IsHitTestVisible = false };
        }
    }
}
