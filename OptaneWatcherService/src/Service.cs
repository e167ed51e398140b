/*
 * Windows service that passes volume status from ServiceModel to a messenger client and logs its
 * lifecycle to the event log. OnStart starts the MessageSender, waits up to MESSENGER_TIMEOUT, and
 * only then starts the middleware. Each StatusChanged from the model is turned into a
 * StatusMessage. Failure to start the messenger, or an initialization error from the model, calls
 * Stop. OnStop shuts the sender down with the same timeout.
 */
using System;
using System.ComponentModel;
using System.ServiceProcess;
using OptaneWatcherService.Model;
using Utils.Exceptions;
using Utils.Messaging;

namespace OptaneWatcherService
{
    public class Service : ServiceBase
    {
        public Service()
        {
            InitializeComponent();
            _writer = new EventViewerWriter();
            _messageSender = new MessageSender();
            _model = new ServiceModel();
            _model.MiddlewareInitialized += MiddlewareInitialized;
            _model.ErrorOccurred += ErrorOccurred;
            _model.StatusChanged += StatusOrProgressChanged;
        }

        private void MiddlewareInitialized(object sender, EventArgs eventArgs)
        {
            _writer.Information("Middleware initialized.");
        }

        private void StatusOrProgressChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // The message is addressed only to the icon client and copies the model's current
                // values at the moment of the event.
                var message = new StatusMessage(new[] { MessengerClientEnum.CLIENT_OPTANE_ICON })
                {
                    Status = _model.Status,
                    Progress = _model.Progress,
                    ConcatenationState = _model.ConcatenationStatus,
                    IsRestartRequired = _model.IsRestartRequired
                };

                // While the sender is not running, for example after it has been stopped, updates
                // are only logged and not sent.
                if (_messageSender.IsSending)
                {
                    _writer.Information($"Sending message.\n{message}");
                    _messageSender.Send(message);
                }
                else
                {
                    _writer.Information(
                        $"Middleware sent an update.\n{message}");
                }
            }
            catch (Exception e)
            {
                // Any exception from building or sending the message is logged here, so it does
                // not propagate back into the model's StatusChanged invocation.
                _writer.Error(e.ToString());
            }
        }

        private void ErrorOccurred(object sender, OptaneException eventArgs)
        {
            _writer.Error($"Could not initialize middleware, service will be stopped.\n{eventArgs.Error}");
            // Stop leads to OnStop, which shuts down the messenger if it is still sending.
            Stop();
        }

        protected override void OnStart(string[] args)
        {
            _writer.Information("Service started.");
            // The messenger is started before the middleware, so the first status update can
            // already be sent; if it cannot start, the service stops without the middleware.
            // InitializeMiddleware is async void and returns at its first await, so OnStart does
            // not wait for the middleware.
            if (InitializeMessenger())
            {
                _model.InitializeMiddleware();
            }
        }

        protected override void OnStop()
        {
            if (_messageSender.IsSending)
            {
                _writer.Information("Messenger is running, so it will be stopped.");
                // WaitOne returns false when the stop is not signalled within MESSENGER_TIMEOUT;
                // in that case the service still logs that it stopped.
                if (!_messageSender.StopSending().WaitHandle.WaitOne(MESSENGER_TIMEOUT))
                {
                    _writer.Error("Fatal error: messenger could not be disabled.");
                }
                else
                {
                    _writer.Information("Messenger stopped.");
                }
            }
            else
            {
                _writer.Information("Messenger was already stopped.");
            }

            _writer.Information("Service stopped.");
        }

        protected override void OnContinue() => _writer.Information("Continuing.");
        protected override void OnPause() => _writer.Information("Pausing.");
        protected override void OnShutdown() => _writer.Information("Shutting down.");

        private bool InitializeMessenger()
        {
            // Starting waits on the same timeout; if it is not signalled in time, the service is
            // stopped and the middleware is never initialized.
            if (_messageSender.StartSending().WaitHandle.WaitOne(MESSENGER_TIMEOUT))
            {
                _writer.Information("Messenger initialized.");
                return true;
            }
            else
            {
                _writer.Error("Could not initialize messenger.");
                Stop();
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "OptaneWatcherService";
        }

        /// <summary>
        /// The value is in milliseconds, so both the start and stop waits are capped at five
        /// seconds.
        /// </summary>
        private const int MESSENGER_TIMEOUT = 5000;

        private readonly EventViewerWriter _writer;

        private readonly ServiceModel _model;
        private readonly MessageSender _messageSender;

        private IContainer components;
    }
}
