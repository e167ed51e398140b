/*
 * Two drop orientations, horizontal and vertical, with fixed underlying values.
 */
namespace WpfResources.Enums
{
    public enum DropOrientation
    {
        Horizontal = 0,
        Vertical = 1,
    }
}
