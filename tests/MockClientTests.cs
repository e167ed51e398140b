/*
 * Runs MiddlewareManager.Init with its first argument true and a status file, then checks the
 * disks, pair and status the model gets, enable and disable through the controller, and the errors
 * that an ExpectedEvents section in the file can force. Each test edits its own temp copy of
 * mock-status.xml, which Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using StorageManager;
using StorageModel;
using Utils.ErrorCodes;
using Utils.Exceptions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// MiddlewareManager.Init on the simulated client, MockClient.dll, over a copy of the example's
    /// status file.
    /// </summary>
    public class MockClientTests : IDisposable
    {
        private readonly string _status = Path.GetTempFileName();

        public MockClientTests()
        {
            File.Copy(Path.Combine(StateFileTests.BinFolder, "mock-status.xml"), _status, true);
        }

        public void Dispose() => File.Delete(_status);

        private void Init(string statusFile)
        {
            // The status file goes in as the second argument; a null one fails Init with
            // MockFileIsNull.
            MiddlewareManager.Instance.Init(true, statusFile, null, "{TEST-PRODUCT}").GetAwaiter().GetResult();
        }

        [Fact]
        public void SimulatedClientServesTheStatusFileAndAppliesActions()
        {
            var initialized = false;
            EventHandler handler = (s, e) => initialized = true;
            MiddlewareManager.Instance.MiddlewareInitialized += handler;
            Init(_status);
            MiddlewareManager.Instance.MiddlewareInitialized -= handler;
            Assert.True(initialized);
            var data = SystemDataManager.Instance.SystemData;
            Assert.Equal(new[] { "Cache module 32GB", "Hard disk 1TB" }, data.Disks.Select(d => d.ToString()).ToArray());
            Assert.Single(data.DiskPairs.Items);
            Assert.False(data.OptanesStatus.Items[0].IsOptaneEnabled);

            MiddlewareManager.Instance.OptaneController.EnableOptaneAsync(1, 2).GetAwaiter().GetResult();
            Assert.True(data.OptanesStatus.Items[0].IsOptaneEnabled);
            // Enabling also changes the cache module's display name.
            Assert.Equal("32 GB cache memory module", data.Disks.Items[0].ToString());

            MiddlewareManager.Instance.OptaneController.DisableOptaneAsync(1).GetAwaiter().GetResult();
            Assert.False(data.OptanesStatus.Items[0].IsOptaneEnabled);
        }

        [Fact]
        public void InitFailsWithoutAFileOrWithASimulatedError()
        {
            Assert.Equal(UIErrorCode.MockFileIsNull, Assert.Throws<UIException>(() => Init(null)).Error);

            // A UIError entry under ExpectedEvents makes Init itself throw a UIException with that
            // code.
            File.WriteAllText(_status, File.ReadAllText(_status).Replace("<ExpectedEvents />", "<ExpectedEvents><UIError>StandardUserException</UIError></ExpectedEvents>"));
            Assert.Equal(UIErrorCode.StandardUserException, Assert.Throws<UIException>(() => Init(_status)).Error);
        }

        [Fact]
        public void SimulatedErrorCodeFailsTheActions()
        {
            // An ErrorCode of 2 with ShouldEventErrorHappen lets Init succeed but sets
            // EventErrorHappened on the status entry, and the enable then fails with a
            // MiddlewareException of ISI_STATUS_OPERATION_NOT_SUPPORTED_BY_CURRENT_DRIVER.
            File.WriteAllText(_status, File.ReadAllText(_status).Replace("<ExpectedEvents />", "<ExpectedEvents><ErrorCode>2</ErrorCode><ShouldEventErrorHappen>true</ShouldEventErrorHappen></ExpectedEvents>"));
            Init(_status);

            Assert.True(SystemDataManager.Instance.SystemData.OptanesStatus.Items[0].EventErrorHappened);
            var error = Assert.Throws<MiddlewareException>(() => MiddlewareManager.Instance.OptaneController.EnableOptaneAsync(1, 2).GetAwaiter().GetResult());
            Assert.Equal(IsiStatusErrorCode.ISI_STATUS_OPERATION_NOT_SUPPORTED_BY_CURRENT_DRIVER, error.Error);
        }
    }
}
