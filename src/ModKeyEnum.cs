/*
 * Identifies the three modifier keys: Alt, Control and Shift.
 */
namespace addleds
{
    public enum ModKeyEnum
    {
        Alt,
        Control,
        Shift
    }
}
