/*
 * Exposes enabling and disabling acceleration as awaitable calls. Each call builds the matching
 * action and awaits its Perform, so validation and middleware errors reach the caller; Reboot
 * delegates to ShutdownHelper.
 */
using System.Threading.Tasks;
using Utils.Interfaces;
using System.ComponentModel.Composition;
using Utils;
using MWClient.Actions;

namespace MWClient
{
    [Export(typeof(IOptaneController))]
    public class MwOptaneController : IOptaneController
    {
      public async Task EnableOptaneAsync(uint fastDiskId, uint slowDiskId)
      {
          await new EnableOptaneAction() { FastDiskId = fastDiskId, SlowDiskId = slowDiskId }.Perform();
      }
      public async Task DisableOptaneAsync(uint controllerId)
      {
          await new DisableOptaneAction() { ControllerId = controllerId }.Perform();
      }
      public void Reboot()
      {
          ShutdownHelper.Reboot();
      }
    }
}
