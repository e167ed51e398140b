/*
 * Lets the startup manager show either popup and await the user's yes-or-no choice.
 */
using System.Threading.Tasks;

namespace OptaneTrayIcon.Popup
{
    public interface IAsyncPopup
    {
        Task<bool> ShowDialogAsync();
    }
}
