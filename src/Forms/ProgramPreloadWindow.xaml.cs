/*
 * Keeps at most one static loading window. ShowPreloader creates and shows it through ShowForm on
 * the calling thread unless WindowLoading is already set. CloseForm closes it and clears
 * WindowLoading so that a later ShowPreloader call can show a new one.
 */
namespace Converter4Video.Forms
{
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for ProgramPreloadWindow.xaml
    /// </summary>
    public partial class ProgramPreloadWindow : Window
    {
        public ProgramPreloadWindow()
        {
            this.InitializeComponent();    
        }

        public static Thread mThread;

        public static ProgramPreloadWindow WindowLoading { get; private set; }

        private static void ShowForm( )
        {
            ProgramPreloadWindow.WindowLoading = new ProgramPreloadWindow();
            WindowLoading.Show();
        }

        public static void CloseForm()
        {
            // Returns without doing anything when no window is shown, so repeated calls have no
            // effect.
            if (WindowLoading == null)
                return;
            WindowLoading.Close(); 
            WindowLoading = null;
        }

        public static void ShowPreloader()
        {
            if (WindowLoading != null)
                return;        
            mThread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));
                WindowLoading = new ProgramPreloadWindow();
                // Stops this thread's dispatcher once the window closes, which lets Dispatcher.Run
                // below return.
                WindowLoading.Closed += (s, e) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);

                WindowLoading.Show();
                Dispatcher.Run();
            });                    
            ShowForm();
        }
    }
}
