using System.Threading.Tasks;

namespace Utils.Interfaces
{
    /// <summary>
    /// Turns acceleration on and off, and restarts the computer to complete it.
    /// </summary>
    public interface IOptaneController
    {
        Task EnableOptaneAsync(uint fastDiskId, uint slowDiskId);

        Task DisableOptaneAsync(uint controllerId);

        void Reboot();
    }
}
