/*
 * Tells a normal launch from a first-use launch set by the f option.
 */
namespace OptaneTrayIcon.Enums
{
    public enum AppStartType
    {
        Standard,
        FirstUse
    }
}
