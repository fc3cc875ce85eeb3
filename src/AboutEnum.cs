/*
 * Sections of the about view: About, Translators and Activation.
 */
namespace addleds
{
    public enum AboutEnum
    {
        About,
        Translators,
        Activation
    }
}
