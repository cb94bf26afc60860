using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Converter4Video.Utils
{
    /// <summary>
    /// The screens of this machine, for WPF windows that keep their place between starts.
    /// </summary>
    public class ScreenHelper
    {
        private readonly Screen _screen;

        private ScreenHelper(Screen screen)
        {
            _screen = screen;
        }

        public static ScreenHelper Primary
        {
            get { return new ScreenHelper(Screen.PrimaryScreen); }
        }

        public static IEnumerable<ScreenHelper> AllScreens()
        {
            return Screen.AllScreens.Select(screen => new ScreenHelper(screen));
        }

        /// <summary>
        /// The screen without its task bar, in pixels.
        /// </summary>
        public Rectangle WorkingArea
        {
            get { return _screen.WorkingArea; }
        }
    }
}
