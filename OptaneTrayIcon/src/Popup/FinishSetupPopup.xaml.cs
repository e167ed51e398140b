/*
 * A modal window offering to continue setup that reports the user's choice. NextClick stores true
 * and closes the window, and the cancel command stores false. ShowDialogAsync blocks in ShowDialog
 * and then returns the stored value, which stays false if the window is closed any other way.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using WpfResources.Controls;
using WpfResources.Utils;
using Button = System.Windows.Controls.Button;

namespace OptaneTrayIcon.Popup
{
    /// <summary>
    /// Interaction logic for FinishSetupPopup.xaml
    /// </summary>
    public partial class FinishSetupPopup : DraggableWindow, IAsyncPopup
    {
        private bool _result;
        public RelayCommand CancelPopupCommand { get; }

        public FinishSetupPopup():base(new DispatcherSynchronizationContext(Application.Current.Dispatcher))
        {
            InitializeComponent();
            CancelPopupCommand = new RelayCommand(CancelClick);
        }

        public void NextClick(object sender, RoutedEventArgs e)
        {
            _result = true;
            Close();
        }

        /// <summary>
        /// The task is already complete when returned, because ShowDialog blocks until the window
        /// closes.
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
