/*
 * Indicator visibility choices: All, Lock or Mod.
 */
namespace addleds
{
    public enum VisibleEnum
    {
        All,
        Lock,
        Mod
    }
}
