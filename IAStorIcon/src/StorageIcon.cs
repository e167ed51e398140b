using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Versioning;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using IxraDor;
using IAStorDataMgrSvcInterfaces;
using IAStorIcon.L10N;
using IAStorUtil;
using IAStorUtil.DebugLogs;
using IAStorUtil.Preferences;

namespace IAStorIcon
{
    /// <summary>
    /// Owns the tray icon, its context menu and the WCF duplex connection to the data manager
    /// service. The proxy and publisher client are static, so this type is meant to have a single
    /// instance per process.
    /// </summary>
    public class StorageIcon : IDisposable
    {
        #region Fields

        static DataMgrSvcConnectionProxy _serverProxy;
        static PublisherClient _publisherClient;

        bool _storageIconStopping;
        delegate void MenuSettingCallback();
        TrayIconSettings _settings;
        BalloonQueue _balloonQueue;
        bool _serverPlatform;

        readonly NotifyIcon _icon = new NotifyIcon();
        readonly ContextMenuStrip _menu = new ContextMenuStrip();
        readonly ToolStripLabel _menuTitle = new ToolStripLabel();
        readonly ToolStripSeparator _menuSeparator = new ToolStripSeparator();
        readonly ToolStripMenuItem _menuShowError = new ToolStripMenuItem();
        readonly ToolStripMenuItem _menuShowWarning = new ToolStripMenuItem();
        readonly ToolStripMenuItem _menuShowInfo = new ToolStripMenuItem();
        readonly ToolStripMenuItem _openUiConsole = new ToolStripMenuItem();
        readonly ToolStripMenuItem _menuCloseIcon = new ToolStripMenuItem();
        readonly Object _subscriptionLock = new Object();
        readonly Object _stoppingLock = new Object();

        static readonly Icon _normalIcon = IAStorIcon.L10N.IAStorIcon.TrayDiskNormal;
        static readonly Icon _busyIcon = IAStorIcon.L10N.IAStorIcon.TrayDiskBusy;
        static readonly Icon _errorIcon = IAStorIcon.L10N.IAStorIcon.TrayDiskError;
        static readonly Icon _warningIcon = IAStorIcon.L10N.IAStorIcon.TrayDiskWarning;
        static readonly Icon _noServiceWarningIcon = IAStorIcon.L10N.IAStorIcon.TrayNoServiceWarning;

        bool _disposed;
        static bool _tryingSubscription;

        FileSystemWatcher _watcher;

        #endregion

        #region Constructor

        /// <summary>
        /// The service channel is created before the UI, but nothing subscribes until Start queues
        /// the first attempt.
        /// </summary>
        public StorageIcon()
        {
            SetUpService();
            ConstructIconUi();
            _icon.Visible = true;
        }

        #endregion

        #region Private Worker Methods

        /// <summary>
        /// Constructs the UI
        /// </summary>
        private void ConstructIconUi()
        {
            _settings = TrayIconSettings.Create();
            CreateContextMenu();
            _balloonQueue = new BalloonQueue(_icon);
            FileWatcher();

            //Here we use our renderer
            // The custom renderer makes the check marks visible when high-contrast mode is on.
            this._menu.Renderer = new MyRenderer();
        }

        /// <summary>
        /// Sets up channel to the data manager service
        /// </summary>
        private void SetUpService()
        {
            _publisherClient = new PublisherClient();
            _publisherClient.MessageEventHandler += PublisherClientMessageEventHandler;

            _serverProxy = new DataMgrSvcConnectionProxy(_publisherClient);

            // Both Faulted and Closed lead to the same handler: any loss of the channel sets the
            // no-service icon and starts reconnecting.
            _serverProxy.InnerDuplexChannel.Faulted += Channel_ClosedOrFaulted;
            _serverProxy.InnerDuplexChannel.Closed += Channel_ClosedOrFaulted;
        }

        /// <summary>
        /// Detach the delegates subscribed to service events.
        /// </summary>
        private void TearDownService()
        {
            if( _publisherClient != null )
            {
                _publisherClient.MessageEventHandler -= PublisherClientMessageEventHandler;
            }

            if( _serverProxy != null )
            {
                _serverProxy.InnerDuplexChannel.Faulted -= Channel_ClosedOrFaulted;
                _serverProxy.InnerDuplexChannel.Closed -= Channel_ClosedOrFaulted;
            }
        }

        /// <summary>
        /// Try to get a subscription as a separate work item
        /// </summary>
        private void TrySubscription()
        {
            if( _storageIconStopping )
            {
                return;
            }

            // Set before the worker is queued, so that a Closed or Faulted event that comes before
            // the worker starts does not queue another.
            _tryingSubscription = true;
            ThreadPool.QueueUserWorkItem( StartSubscriptionCallback );
        }

        /// <summary>
        /// Callback for launching the subscription logic
        /// </summary>
        /// <param name="stateInfo"></param>
        private void StartSubscriptionCallback( Object stateInfo )
        {
            // Set before any connect attempt so that Channel_ClosedOrFaulted ignores the
            // Closed/Faulted events raised while this loop tears down and rebuilds the channel;
            // without it each retry could queue another subscription worker.
            _tryingSubscription = true;
            var retry = true;
            while( retry )
            {
                try
                {
                    // Handlers are detached from the old proxy before a new one is built, so
                    // events from a dead channel no longer reach this instance and the same
                    // handler is not attached twice.
                    TearDownService();
                    SetUpService();
                    _icon.Text = ServiceNotRunningString;
                    // A false result is treated like a failure: the loop sleeps 5 seconds and
                    // tries again, with no limit on attempts, until Subscribe succeeds.
                    if( !_serverProxy.Subscribe() )
                    {
                        Thread.Sleep( 5000 );
                    }
                    else
                    {
                        // The server bit picks which localized strings are used for the title, the
                        // tooltip and the service-not-running text.
                        _serverPlatform = _serverProxy.GetServerBit();
                        _menuTitle.Text = PlatformString;
                        _icon.Text = PlatformString;
                        _icon.Icon = _normalIcon;
                        retry = false;

                        // check the current service state
                        PublishOnlineState();
                    }

                    // A non-empty "platform" app setting overrides the server bit reported by the
                    // service, and it is checked on every pass, including failed ones. Only the
                    // exact, case-sensitive value "server" selects the server strings; any other
                    // non-empty value selects the client strings. The icon keeps the state set
                    // above, and a failed pass keeps the service-not-running text.
                    string platform = ConfigurationManager.AppSettings["platform"];
                    if( !string.IsNullOrEmpty( platform ) )
                    {
                        _serverPlatform = platform.Equals( "server" );
                        _menuTitle.Text = PlatformString;
                        _icon.Text = retry ? ServiceNotRunningString : PlatformString;
                    }
                }
                catch( Exception e ) when ( e is CommunicationException || e is TimeoutException || e is ObjectDisposedException )
                {
                    retry = true;
                    Thread.Sleep( 5000 );
                }
            }

            _tryingSubscription = false;
        }

        /// <summary>
        /// Display a popup indicating the system online state
        /// </summary>
        private void PublishOnlineState()
        {
            // get the current systems state so we can show if we are in a normal state on daemon start
            SystemStateType systemState = _serverProxy.GetSystemState();
            
            // The balloon is obtained before the icon is updated, but it is posted only at the
            // end, and only if the factory returned one for this state.
            BalloonInfo balloon = BalloonInfoFactory.GetLogOnBalloonInfo( systemState );

            switch (systemState)
            {
                case SystemStateType.SystemError:
                    _icon.Icon = _errorIcon;
                    break;

                case SystemStateType.SystemWarning:
                case SystemStateType.AtLeastOneRebuildPending:
                    _icon.Icon = _warningIcon;
                    break;

                case SystemStateType.SystemBusy:
                    _icon.Icon = _busyIcon;
                    break;

                case SystemStateType.SystemNormal:
                case SystemStateType.NormalRebuildRunning:
                case SystemStateType.ConfigurationSyncInProgress:
                    _icon.Icon = _normalIcon;
                    break;

                default:
                    _icon.Icon = _noServiceWarningIcon;
                    break;
            }

            if (balloon != null)
            {
                PostBalloon(balloon);    
            }
        }

        /// <summary>
        /// OnClosed or OnFault
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Channel_ClosedOrFaulted( Object sender, EventArgs e )
        {
            // The lock together with the _tryingSubscription check lets only one reconnect worker
            // start when Closed and Faulted fire close together.
            lock( _subscriptionLock )
            {
                if( _tryingSubscription )
                {
                    return;
                }

                _icon.Text = PlatformString;
                _icon.Icon = _noServiceWarningIcon;

                // TrySubscription does nothing once Stop has set _storageIconStopping, so a
                // channel closed during shutdown does not start a reconnect.
                TrySubscription();
            }
        }

        /// <summary>
        /// Connect to the message event handler and update the Icon UI accordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PublisherClientMessageEventHandler( Object sender, ServiceMessageEventArgs e )
        {
            BalloonInfo balloon;

            IAStorUtil.L10NUtil.SetCulture();
            // SystemState None marks a plain notice: only a balloon is posted, and the icon image
            // and tooltip keep their current values.
            if (e.SystemEvent.SystemState == SystemStateType.None)
            {
                balloon = BalloonInfoFactory.GetBalloonInfo( e,PlatformString);
                PostBalloon(balloon);
                return;
            }

            // This mapping must match the one in PublishOnlineState, so that an event and the
            // startup state show the same icon for the same state. Unlisted states fall back to
            // the no-service icon.
            switch (e.SystemEvent.SystemState)
            {
                case SystemStateType.SystemError:
                    _icon.Icon = _errorIcon;
                    break;

                case SystemStateType.SystemWarning:
                case SystemStateType.AtLeastOneRebuildPending:
                    _icon.Icon = _warningIcon;
                    break;

                case SystemStateType.SystemBusy:
                    _icon.Icon = _busyIcon;
                    break;

                case SystemStateType.SystemNormal:
                case SystemStateType.NormalRebuildRunning:
                case SystemStateType.ConfigurationSyncInProgress:
                    _icon.Icon = _normalIcon;
                    break;

                default:
                    _icon.Icon = _noServiceWarningIcon;
                    break;
            }
            // The event string is used as a composite format string. A placeholder that does not
            // match the arguments makes string.Format throw FormatException, which derives from
            // ArgumentException, so the tooltip falls back to the platform name.
            try
            {
                if (e.SystemEvent.EventArguments != null)
                {
                    // The arguments are passed as a single object and are not spread out as
                    // separate format arguments.
                    _icon.Text = string.Format( CultureInfo.CurrentCulture, BalloonInfoFactory.GetStorageEventStringFromType( e.SystemEvent.EventDescription , PlatformString), e.SystemEvent.EventArguments );    
                }
                else
                {
                    _icon.Text = string.Format(CultureInfo.CurrentCulture, BalloonInfoFactory.GetStorageEventStringFromType( e.SystemEvent.EventDescription, PlatformString));
                }
            }
            catch(ArgumentException)
            {
                _icon.Text = PlatformString;
            }
           
        }

        /// <summary>
        /// Gets the platform string for the notify icon text
        /// </summary>
        private string PlatformString
        {
            get
            {
                return string.Format( CultureInfo.CurrentCulture, _serverPlatform ?
                    IAStorIcon.L10N.IAStorIcon.I_3_0_16 : IAStorIcon.L10N.IAStorIcon.I_1_0_1 );
            }
        }
        #endregion

        #region Custom Context Menu and Related Handlers

        /// <summary>
        /// Creates the Context Menu and sets the appropriate text
        /// </summary>
        private void CreateContextMenu()
        {
            _icon.ContextMenuStrip = _menu;
            _menu.Items.Add( _menuTitle );
            _menu.Items.Add( _menuSeparator );
            _menu.Items.Add( _menuShowInfo );
            _menu.Items.Add( _menuShowWarning );
            _menu.Items.Add( _menuShowError );
            _menu.Items.Add( _openUiConsole );
            AddCloseTrayIcon();

            // A non-empty localized FlowDirection setting takes precedence over the current UI
            // culture when deciding right-to-left layout.
            string direction = IntelVisualDesign.L10N.IntelVisualDesign.FlowDirection;
            if( string.IsNullOrEmpty( direction ) )
            {
                if( CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft )
                {
                    _menu.RightToLeft = RightToLeft.Yes;
                }
            }
            else if( direction.Equals( "RIGHTTOLEFT", StringComparison.CurrentCultureIgnoreCase ) )
            {
                _menu.RightToLeft = RightToLeft.Yes;
            }

            // Set text
            _menuTitle.Text = PlatformString;
            _menuShowInfo.Text = IAStorIcon.L10N.IAStorIcon.I_1_0_3;
            _menuShowError.Text = IAStorIcon.L10N.IAStorIcon.I_1_0_5;
            _menuShowWarning.Text = IAStorIcon.L10N.IAStorIcon.I_1_0_4;
            _openUiConsole.Text = IAStorIcon.L10N.IAStorIcon.I_1_0_2;

            // The title is shown in bold so it stands apart from the option items.
            _menuTitle.Font = new Font( _menuTitle.Font, FontStyle.Bold );

            _menuShowError.CheckOnClick = true;
            _menuShowWarning.CheckOnClick = true;
            _menuShowInfo.CheckOnClick = true;

            _menuShowError.Checked = _settings.ShowError;
            _menuShowWarning.Checked = _settings.ShowWarning;
            _menuShowInfo.Checked = _settings.ShowInfo;

            EnableMenuPreferenceHandlers();
        }

        /// <summary>
        /// Has no custom menu text so just hard code
        /// </summary>
        [Conditional( "DEBUG" )]
        private void AddCloseTrayIcon()
        {
            _menuCloseIcon.Text = "Debug Close the Tray Icon";
            _menu.Items.Add( _menuCloseIcon );
        }

        /// <summary>
        /// Register event handlers for the storage icon preferences
        /// </summary>
        private void EnableMenuPreferenceHandlers()
        {
            this._menuShowError.Click += this.MenuShowError_Click;
            this._menuShowWarning.Click += this.MenuShowWarning_Click;
            this._menuShowInfo.Click += this.MenuShowInfo_Click;
            this._openUiConsole.Click += this.OpenUiConsole_Click;
            this._menuCloseIcon.Click += this.CloseIcon_Click;
        }

        /// <summary>
        /// Unregister event handlers for the storage icon preferences
        /// </summary>
        private void DisableMenuPreferenceHandlers()
        {
            this._menuShowError.Click -= this.MenuShowError_Click;
            this._menuShowWarning.Click -= this.MenuShowWarning_Click;
            this._menuShowInfo.Click -= this.MenuShowInfo_Click;
            this._openUiConsole.Click -= this.OpenUiConsole_Click;
            this._menuCloseIcon.Click -= this.CloseIcon_Click;
        }

        /// <summary>
        /// Handler for the close button used for debugging
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseIcon_Click( Object sender, EventArgs e )
        {
            this.Stop();
        }

        /// <summary>
        /// Handler for the Show Error menu click, saves the user preference
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuShowError_Click( Object sender, EventArgs e )
        {
            _settings.ShowError = _menuShowError.Checked;
            _settings.Write();
        }

        /// <summary>
        /// Handler for the Show Warning menu click, saves the user preference
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuShowWarning_Click( Object sender, EventArgs e )
        {
            _settings.ShowWarning = _menuShowWarning.Checked;
            _settings.Write();
        }

        /// <summary>
        /// Handler for the Show Info menu click, saves the user preference
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuShowInfo_Click( Object sender, EventArgs e )
        {
            _settings.ShowInfo = _menuShowInfo.Checked;
            _settings.Write();
        }

        /// <summary>
        /// Handler for the Launch Console menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenUiConsole_Click( Object sender, EventArgs e )
        {
            using( Process process = new Process() )
            {
                try
                {
                    process.StartInfo.FileName = Path.Combine( Application.StartupPath, "IAStorUI" );
                    int clientProcessId = 0;
                    int serverProcessId = 0;

                    // Verify if the UI is already running as client or server.
                    if (!IAStorUtil.WindowsHelpers.WindowExists( IAStorIcon.L10N.IAStorIcon.I_1_0_1, ref clientProcessId ) &&
                        !IAStorUtil.WindowsHelpers.WindowExists( IAStorIcon.L10N.IAStorIcon.I_3_0_16, ref serverProcessId ))
                    {
                       
                        process.Start();
                    }                
                }

                catch (InvalidOperationException ex)
                {
                    DebugLog.LogEvent("StorageIcon.cs. OpenUiConsole_Click:" + ex.Message);
                }

                catch (Win32Exception ex)
                {
                    DebugLog.LogEvent("StorageIcon.cs. OpenUiConsole_Click:" + ex.Message);
                }

            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Determine whether or not to show the balloon by checking the associated menu items
        /// and whether the severity is correct
        /// </summary>
        /// <param name="info">Balloon Info</param>
        private void PostBalloon( BalloonInfo info )
        {
            // Respect the context menu severity settings by checking back with them while the process is running
            // since the last time the user might have toggled the flags on and off
            if( _settings.ShowError && info.Severity == EventSeverity.Error )
            {
                _balloonQueue.Post( info );
            }
            else if( _settings.ShowWarning && info.Severity == EventSeverity.Warning )
            {
                _balloonQueue.Post( info );
            }
            else if( _settings.ShowInfo )
            {
                if( info.Severity == EventSeverity.Information || info.Severity == EventSeverity.Success )
                {
                    _balloonQueue.Post( info );
                }
            }
        }

        /// <summary>
        /// Gets the service not running string for the notify icon text
        /// </summary>
        private string ServiceNotRunningString
        {
            get
            {
                return string.Format( CultureInfo.CurrentCulture, _serverPlatform ? IAStorIcon.L10N.IAStorIcon.I_3_0_17 : IAStorIcon.L10N.IAStorIcon.I_1_0_50 );
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Start the UI management and subscription
        /// </summary>
        public void Start()
        {
            _icon.BalloonTipClicked += this.OpenUiConsole_Click;
            _icon.DoubleClick += this.OpenUiConsole_Click;

            _icon.Text = this.ServiceNotRunningString;
            _icon.Icon = _noServiceWarningIcon;
            // The icon is shown only if the settings allow it, even though the constructor already
            // made it visible.
            _icon.Visible = _settings.ShowIcon;

            this.TrySubscription();
        }

        /// <summary>
        /// Update the preferences and reset the context menu controls
        /// </summary>
        private void UpdatePreferences()
        {
            // The Click handlers are detached while the check states are reloaded, so that setting
            // Checked from the file cannot write the settings back from a handler while they are
            // being loaded.
            this.DisableMenuPreferenceHandlers();

            _settings = TrayIconSettings.Create();

            _menuShowError.Checked = _settings.ShowError;
            _menuShowWarning.Checked = _settings.ShowWarning;
            _menuShowInfo.Checked = _settings.ShowInfo;
            _icon.Visible = _settings.ShowIcon;

            this.EnableMenuPreferenceHandlers();
        }

        /// <summary>
        /// Reload the settings and save it back
        /// </summary>
        public void ReloadSetting()
        {
            try
            {
                // FileSystemWatcher raises Changed on a thread-pool thread, so the menu update is
                // marshalled to the thread that owns the menu.
                if (_menu.InvokeRequired)
                {
                    MenuSettingCallback d = this.UpdatePreferences;
                    _menu.Invoke(d);    
                }
                else
                {
                    UpdatePreferences();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// FileWatchet on configuration file. Update
        /// </summary>       

        public void FileWatcher()
        {  
           try
            {
                /* create a new FileSysWatcher at the user settings folder */
                _watcher = new System.IO.FileSystemWatcher();
                // An IOException makes the user see a message box and leaves preferences without
                // live reload; other exceptions propagate out of the constructor.
                _watcher.Path = SystemPreferencesBuilder.PathToUserFile;

                /* Watch *only*  *this* file for changes */ 
                _watcher.Filter = "NAISettings.xml";

                _watcher.EnableRaisingEvents = true; //enable events      

                /* only file Changed event is required */
                _watcher.Changed += new FileSystemEventHandler(this.Watcher_Changed);
            }

            catch (IOException)
            {
                MessageBox.Show( "File not found", "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? MessageBoxOptions.RtlReading : 0);

            }
        }

        private void Watcher_Changed(Object sender, System.IO.FileSystemEventArgs e)
        {
            ReloadSetting();
        }

        /// <summary>
        /// Stops the lifecycle management of the icon
        /// </summary>
        public void Stop()
        {
            try
            {
                // The lock keeps the shutdown steps from running at the same time if Stop is
                // called from more than one place.
                lock( _stoppingLock )
                {
                    _storageIconStopping = true;
                    _icon.Visible = false;

                    // remove the event handlers to make sure we no longer receive
                    // messages from the service then close down the connection
                    // include the catch for communication exception - sometimes the connection closes
                    // before we can close it causing this to throw during our close down
                    if( _serverProxy.State == CommunicationState.Opened )
                    {
                        try
                        {
                            _serverProxy.Unsubscribe();
                        }
                        catch( Exception e ) when ( e is CommunicationException || e is TimeoutException || e is ObjectDisposedException )
                        {
                        }
                    }

                    TearDownService();

                    _icon.BalloonTipClicked -= this.OpenUiConsole_Click;
                    _icon.DoubleClick -= this.OpenUiConsole_Click;

                    // Pending balloons are flushed before Application.Exit ends the message loop.
                    _balloonQueue.Flush();
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogEvent("StorageIcon.cs. Stop:" + ex.Message);
            }
        }
        #endregion

        #region IDisposable implementation

        public void Dispose() // Allow users to explicitly call for dispose instead of waiting on GC
        {
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Only managed objects are released, and only when disposing is true; the finalizer path
        /// does nothing except set _disposed.
        /// </summary>
        private void Dispose( bool disposing )
        {
            if( _disposed ) // Only dispose unmanaged resources once to prevent issues
            {
                return;
            }

            if( disposing )
            {
                // Dispose your disposables here
                _menu.Dispose();
                _menuTitle.Dispose();
                _menuSeparator.Dispose();
                _menuShowError.Dispose();
                _menuShowInfo.Dispose();
                _openUiConsole.Dispose();
                _menuCloseIcon.Dispose();
                _icon.Dispose();
                _menuShowWarning.Dispose();
                _watcher?.Dispose();
                // A channel that is already closed or faulted makes these calls throw; it is then
                // aborted, and the object still counts as disposed.
                try
                {
                    _serverProxy.Unsubscribe();
                    _serverProxy.Close();
                }
                catch( Exception e ) when ( e is CommunicationException || e is TimeoutException || e is ObjectDisposedException )
                {
                    _serverProxy.Abort();
                }
            }

            // Lastly, declare that we've disposed the object so we don't do it again
            _disposed = true;
        }

        ~StorageIcon() // our finalizer, in case the user hadn't called Dispose
        {
            this.Dispose( false );
        }

        #endregion
    }

    // create the class MyRenderer deriving from ToolStripProfessionalRenderer
    // to support changing the graphic when HighContrast is enabled
    class MyRenderer : ToolStripProfessionalRenderer
    {
        //We override the OnRenderItemCheck event here
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            base.OnRenderItemCheck(e);
            if (e.Item is ToolStripMenuItem && SystemInformation.HighContrast)
            {
                // for the ColorSchemesmentined in MSDN check graphic is not seen with high contrast
                // to combat this we fill the background with a contrasting color 

                // get the menu highlight color from the System
                Color highlightColor = SystemColors.MenuHighlight;

                // if the highlight color is black change it to white to make the check mark visable
                if (highlightColor.ToArgb() == Color.Black.ToArgb())
                {
                    highlightColor = Color.White;
                }
                // These pixel rectangles fit the default check margin: a 1-pixel frame at (3,1)
                // around an 18x18 fill at (4,2), with the image drawn at (5,3).
                Rectangle rOuter = new Rectangle(3, 1, 20, 20);
                Rectangle rInner = new Rectangle(4, 2, 18, 18);
                using (SolidBrush brush1 = new SolidBrush(SystemColors.WindowFrame))
                {
                    using (SolidBrush brush2 = new SolidBrush(highlightColor))
                    {
                        e.Graphics.FillRectangle(brush1, rOuter);
                        e.Graphics.FillRectangle(brush2, rInner);
                        e.Graphics.DrawImage(e.Image, new Point(5, 3));
                    }
                }
            }
        }
    }
}
