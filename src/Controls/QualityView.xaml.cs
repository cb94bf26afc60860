/*
 * Hosts the quality choices and routes their clicks. The expert-convert click either opens a modal
 * ProWindow or hands off to MainHandler, and the hover handlers swap the whole control's cursor
 * between hand and arrow.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Converter4Video.Forms;
using Converter4Video.Handlers;
using Converter4Video.Utils;


namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for QualityView.xaml
    /// </summary>
    public partial class QualityView : UserControl
    {

		#region Public Variable Declaration

		public static List<CustomizedQualityControl> AllQualityControls;

		#endregion //Public Variable Declaration

		#region Private Variable Declaration

		private string _formatType;

		#endregion //Private Variable Declaration

		#region Constructor

		public QualityView()
        {
            InitializeComponent();
			// Each new QualityView replaces this static list, so it holds the six controls of the
			// most recently constructed instance.
			AllQualityControls = new List<CustomizedQualityControl>() { Original, Hd, HdMini, Dvd, Tv, Mobile };
        }

		#endregion //Constructor

		#region Getters and Setters
		/// <summary>
		/// The selected format type.
		/// </summary>
		public string FormatType
		{
			get { return _formatType; }
			set
			{
				if (_formatType != value)
					_formatType = value;
			}
		}
		#endregion //Getters and Setters

		#region Events
		private void OnExpertConvert(object sender, MouseButtonEventArgs e)
		{
			if (sender != null)
			{
				// When ShowUpgrade is set, the modal ProWindow blocks until it is closed, and the
				// expert options are not shown afterwards.
				if (C.Instance.ShowUpgrade)
				{
					var ui = new ProWindow();
					ui.ShowDialog();
					return;
				}
				MainHandler.OnShowExpertConvertOptions(sender, e);
			}

		}
		private void OnChangeCursor(object sender, MouseEventArgs e)
		{
			// This sets the cursor of the whole control, not only the sender, so it stays a hand
			// until the leave handler resets it to an arrow.
			if (sender != null)
				Cursor = Cursors.Hand;
		}
		private void OnChangeBackCursor(object sender, MouseEventArgs e)
		{
			if (sender != null)
				Cursor = Cursors.Arrow;
		}
		private void OnUpgrade(object sender, MouseButtonEventArgs e)
		{
			var ui = new ProWindow();
			ui.ShowDialog();
		}

		#endregion //Events
	}
}
