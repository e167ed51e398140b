/*
 * Window contract that lets callers set its data context, bring it to the front, or close it from
 * code.
 */
namespace WpfResources.Controls
{
    public interface IDraggableWindow
    {
        object DataContext { get; set; }
        void ShowOnTop();
        void CloseFromWithinApplication(); 
    }
}
