/*
 * Display modes for the indicator: Taskbar, Desktop, Classic and Menu.
 */
namespace addleds
{
    public enum ViewTypeEnum
    {
        TaskBar,
        Desktop,
        Classic,
        Menu
    }
}
