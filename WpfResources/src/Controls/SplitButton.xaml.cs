/*
 * Code-behind for a split button with a main part and a drop-down part. Items holds a ContextMenu.
 * ShowMenu opens the drop-down button's context menu, and DefaultCommand runs the first menu
 * item's command. Both commands copy this control's DataContext onto the menu before it is used,
 * so menu bindings resolve against the same data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using WpfResources.Utils;

namespace WpfResources.Controls
{
    [ContentProperty("Items")]
    public partial class SplitButton
    {
        /// <summary>
        /// Default icon text is a single space rather than null.
        /// </summary>
        public static readonly DependencyProperty ButtonIconProperty =
            DependencyProperty.Register("ButtonIcon", typeof(string), typeof(SplitButton),
                new PropertyMetadata(" "));

        /// <summary>
        /// The ContentProperty attribute makes a ContextMenu written as XAML content of the control
        /// land in Items.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(ContextMenu), typeof(SplitButton), new PropertyMetadata());

        private ICommand _showMenu;
        private ICommand _defaultCommand;

        public SplitButton()
        {
            InitializeComponent();
        }

        public string ButtonIcon
        {
            get { return (string) GetValue(ButtonIconProperty); }
            set { SetValue(ButtonIconProperty, value); }
        }

        public ContextMenu Items
        {
            get { return (ContextMenu) GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        /// <summary>
        /// Created on first access and cached, so bindings always get the same command instance.
        /// </summary>
        public ICommand ShowMenu =>
            _showMenu ?? (_showMenu = new RelayCommand(() =>
            {
                if (DropDownButton.ContextMenu != null)
                {
                    DropDownButton.ContextMenu.IsOpen = true;
                    // A ContextMenu opens in a popup outside the control's visual tree, so it does
                    // not inherit the DataContext on its own; the menu is opened first and then
                    // given it.
                    DropDownButton.ContextMenu.DataContext = DataContext;
                }
            }));

        public ICommand DefaultCommand =>
            _defaultCommand ?? (_defaultCommand = new RelayCommand(() =>
            {
                if (DropDownButton.ContextMenu != null)
                {
                    DropDownButton.ContextMenu.DataContext = DataContext;
                    // Requires the menu's first item to be a MenuItem with a command set, since it
                    // is cast and executed directly.
                    var firstMenuItem = ((MenuItem)DropDownButton.ContextMenu.Items[0]);
                    firstMenuItem.Command.Execute(firstMenuItem.CommandParameter);
                }
            }));
    }
}
