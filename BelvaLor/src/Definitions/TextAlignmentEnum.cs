/*
 * Text alignment values, numbered from 1; None is 5 and there is no 0.
 */
namespace BelvaLor.Definitions
{
    public enum TextAlignmentEnum
    {
        Left = 1,
        Center = 2,
        Right = 3,
        Justified = 4,
        None = 5
    }
}
