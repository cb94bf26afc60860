/*
 * Exposes the panel's named elements through static fields, so other code can reach them without a
 * reference to the panel. Each new panel overwrites these fields, so they point at the latest
 * instance's elements.
 */
using System.Windows;
using System.Windows.Controls;
using Converter4Video.Handlers;
using Converter4Video.Utils;
namespace Converter4Video.Controls
{
	/// <summary>
	/// Interaction logic for VideoPanel
	/// </summary>
	public partial class VideoPanel : UserControl
	{
		#region Public Variable Declaration
		public static Image LoaderImage;
		public static Image VideoPanelCheckImage;
		public static TextBlock LoadHintText;
		public static Grid VideoPanelGrid;
		public static Button CancelButton;
		public static Button PlayBtn;
		public static Button CloseBtn;
		public static Button CheckBtn;
		#endregion //Public Variable Declaration

		public VideoPanel()
		{
			InitializeComponent();
			// These assignments must come after InitializeComponent, because the named elements
			// are null until the markup is loaded.
			LoaderImage = Loader;
			LoadHintText = LoadHint;
			VideoPanelGrid = MainGrid;
			VideoPanelCheckImage = CheckImage;
			CancelButton = CancelConvert;
			PlayBtn = PlayButton;
			CloseBtn = CloseButton;
			CheckBtn = CheckButton;
		}
	}
}
