/*
 * Contract for getting a draggable window by its concrete type.
 */
using WpfResources.Controls;

namespace WpfResources.Utils
{
    public interface IWindowFactory
    {
        /// <summary>
        /// T needs a public parameterless constructor.
        /// </summary>
        IDraggableWindow GetWindow<T>() where T : IDraggableWindow, new();
    }
}
