/*
 * Orientation states: Unknown, Hor and Vert.
 */
namespace addleds
{
    public enum OrientEnum
    {
        Unknown,
        Hor,
        Vert
    }
}
