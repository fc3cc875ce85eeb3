/*
 * Identifies the three lock keys: Caps, Num and Scroll.
 */
namespace addleds
{
    public enum LockKeyEnum
    {
        Caps,
        Num,
        Scroll
    }
}
