/*
 * Code-behind for the custom balloon view, whose close command runs its view model's close
 * command.
 */
using System.Windows;
using System.Windows.Input;

namespace WpfResources.Controls.Balloons
{
    public partial class Balloon
    {
        public Balloon()
        {
            InitializeComponent();
        }

        private void CloseExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            (DataContext as BalloonViewModel)?.CloseBalloonCommand?.Execute(null);
        }
    }
}
