/*
 * Interface languages; settings store the value as an int, and Custom, set at 1000, selects the
 * language file beside the executable.
 */
namespace addleds
{
    public enum LanguagesEnum
    {
        English,
        Hungarian,
        BrazilianPortuguese,
        Korean,
        Spanish,
        French,
        Polish,
        SimplifiedChinese,
        German,
        TraditionalChinese,
        Czech,
        Russian,
        Dutch,
        Italian,
        Persian,
        Turkish,
        Arabic,
        Romanian,
        Hebrew,
        Custom = 1000
    }
}
