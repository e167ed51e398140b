/*
 * Decides at launch which popup to show, if any. Start runs every option against the arguments,
 * and the f option switches the start type to FirstUse. The welcome popup takes priority if its
 * conditions hold, then the success popup; otherwise nothing is shown. If the user confirms the
 * popup, the UI process is launched. Each check writes a registry flag when it passes, so each
 * popup appears once for a given registry state.
 */
using System.Collections.Generic;
using Localization.Languages;
using OptaneTrayIcon.Enums;
using OptaneTrayIcon.Popup;
using Utils.CommandLine;
using Utils.Registries;

namespace OptaneTrayIcon
{
    public class IconStartupManager
    {
        private AppStartType _startType;
        private readonly IEnumerable<Option> _optionSet;

        public IconStartupManager()
        {
            _optionSet = new HashSet<Option>
            {
                new SimpleOption("f", "Opens OptaneUI with option to enable Optane.", () =>
                {
                    _startType = AppStartType.FirstUse;
                }),
            };
        }

        /// <summary>
        /// Because this method is async void, the caller cannot observe its completion, and any
        /// exception is raised on the caller's synchronization context rather than returned.
        /// </summary>
        public async void Start(string[] commandLineArguments)
        {
            foreach (var cmd in _optionSet)
            {
                cmd.IsMatch(commandLineArguments);
            }

            IAsyncPopup popup;
            // The welcome check runs first and short-circuits the else branch, so the success
            // check and its registry write only happen when no welcome popup is shown.
            if(CanShowWelcomePopup(_startType))
            {
                popup = new FinishSetupPopup();
            }
            else if (CanShowSuccessPopup(_startType))
            {
                popup = new EnablementSucceededPopup();
            }
            else
            {
                return;
            }

            if (!await popup.ShowDialogAsync())
            {
                return;
            }

            OptaneUIProcessStarter.StartOptaneUI();
        }

        /// <summary>
        /// Passing also records that the app was used, so a second call in the same state returns
        /// false.
        /// </summary>
        private static bool CanShowWelcomePopup(AppStartType appStartType)
        {
            if (appStartType == AppStartType.FirstUse && !OptaneStatusRegistryHelper.IsOptaneEnabled() &&
                !OptaneUsageRegistryHelper.WasUsedBefore())
            {
                OptaneUsageRegistryHelper.SetWasUsedBefore();
                return true;
            }

            return false;
        }

        /// <summary>
        /// This check does not depend on the launch option. Clearing the after-enablement flag
        /// makes the popup appear only once per enablement.
        /// </summary>
        private static bool CanShowSuccessPopup(AppStartType appStartType)
        {
            if (OptaneStatusRegistryHelper.IsOptaneEnabled() && OptaneUsageRegistryHelper.IsAfterEnablement())
            {
                OptaneUsageRegistryHelper.SetIsAfterEnablement(false);
                return true;
            }

            return false;
        }
    }
}
