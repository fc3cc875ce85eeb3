/*
 * Display modes for the indicator: Taskbar, Desktop, Classic and Menu.
 */
namespace addleds
{
    public enum ViewTypeEnum
    {
        Taskbar,
        Desktop,
        Classic,
        Menu
    }
}
