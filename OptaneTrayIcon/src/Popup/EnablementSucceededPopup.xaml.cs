/*
 * A modal window shown after enablement that reports whether the user chose to launch. LaunchClick
 * sets the result to true and closes the window, and the cancel command sets it to false.
 * ShowDialogAsync blocks until either happens, then returns the stored result.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Localization.Languages;
using WpfResources.Controls;
using WpfResources.Utils;
using Button = System.Windows.Controls.Button;

namespace OptaneTrayIcon.Popup
{
	/// <summary>
	/// Interaction logic for EnablementSucceededPopup.xaml
	/// </summary>
	public partial class EnablementSucceededPopup : DraggableWindow, IAsyncPopup
	{
		private bool _result;
		public RelayCommand CancelPopupCommand { get;  }

		public EnablementSucceededPopup():base(new DispatcherSynchronizationContext(Application.Current.Dispatcher))
		{
			InitializeComponent();
			CancelPopupCommand = new RelayCommand(CancelClick);
		}

		public void LaunchClick(object sender, RoutedEventArgs e)
		{
			_result = true;
			Close();
		}

		/// <summary>
		/// This completes synchronously because ShowDialog blocks until the window closes, so the
		/// returned task is already finished.
		/// </summary>
		public async Task<bool> ShowDialogAsync()
		{
			ShowDialog();
			return _result;
		}

		private void CancelClick()
        {
            _result = false;
            Close();
        }
	}
}
