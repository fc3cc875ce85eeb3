/*
 * Taskbar colour classification, filled in by SysTrayClass.getTaskBarColorStruct.
 */
using System.Drawing;

namespace addleds
{
    public struct TaskBarColorStruct
    {
        public Color OriginalColor;
        public Color A255Color;
        public int GrayLevel;
        public bool IsDark;
    }
}
