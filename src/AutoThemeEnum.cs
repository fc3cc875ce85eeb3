/*
 * Theme choices: automatic, or a fixed light or dark look.
 */
namespace addleds
{
    public enum AutoThemeEnum
    {
        Auto,
        Light,
        Dark
    }
}
