/*
 * Checks start-up logic of the tray icon. It tests parsing of the first-use switch, reading and
 * writing the popup and status flags in the current user's and local machine's registry, and the
 * single-instance ping when no other instance answers.
 */
using Microsoft.Win32;
using Utils;
using Utils.CommandLine;
using Utils.Registries;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The logic under the WPF tray icon's start that runs without WPF.
    /// </summary>
    public class TrayIconTests
    {
        /// <summary>
        /// "-f" and "/F" both match, so either prefix is accepted and case does not matter. A bare
        /// "f", the longer "-first", and the program name alone do not match. The action runs only
        /// when the switch matches.
        /// </summary>
        [Theory]
        [InlineData(true, "OptaneTrayIcon.exe", "-f")]
        [InlineData(true, "OptaneTrayIcon.exe", "/F")]
        [InlineData(false, "OptaneTrayIcon.exe", "f")]
        [InlineData(false, "OptaneTrayIcon.exe", "-first")]
        [InlineData(false, "OptaneTrayIcon.exe")]
        public void FirstUseSwitchActsOnlyWhenGiven(bool expected, params string[] arguments)
        {
            var acted = false;
            var option = new SimpleOption("f", "first use", () => acted = true);

            Assert.Equal(expected, option.IsMatch(arguments));
            Assert.Equal(expected, acted);
        }

        [Fact]
        public void PopupFlagsAreWrittenAndReadInTheRegistry()
        {
            try
            {
                // The test expects the key to be absent at the start. Writing under
                // HKEY_LOCAL_MACHINE needs rights to that hive.
                Assert.False(OptaneUsageRegistryHelper.WasUsedBefore());
                OptaneUsageRegistryHelper.SetWasUsedBefore();
                Assert.True(OptaneUsageRegistryHelper.WasUsedBefore());
                // The flag is stored as the value 1 under the current user's key.
                Assert.Equal(1, Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\StorageAcceleration", "WasUsedBefore", 0));

                OptaneUsageRegistryHelper.SetIsAfterEnablement(true);
                Assert.True(OptaneUsageRegistryHelper.IsAfterEnablement());
                OptaneUsageRegistryHelper.SetIsAfterEnablement(false);
                Assert.False(OptaneUsageRegistryHelper.IsAfterEnablement());

                Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\StorageAcceleration", "OptaneEnabled", 1, RegistryValueKind.DWord);
                Assert.True(OptaneStatusRegistryHelper.IsOptaneEnabled());
                Assert.False(SmartNotificationsRegistryHelper.GetSmartEventNotificationsDisabled());
            }
            finally
            {
                // Both trees are deleted even when an assertion fails, so later runs start again
                // from an absent key. The false argument means no exception is raised if a key
                // does not exist.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\StorageAcceleration", false);
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\StorageAcceleration", false);
            }
        }

        [Fact]
        public void PingFindsNoOtherInstanceWhenNothingAnswers()
        {
            Assert.False(new SingleInstanceAppManager().TryPingAnotherProcess());
        }
    }
}
