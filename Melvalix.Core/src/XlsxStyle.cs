/*
 * Declares five named style values, Normal = 0 through BoldBordered = 4, in declaration order.
 */
namespace Melvalix.Core
{
    public enum XlsxStyle
    {
        Normal,
        Bordered,
        Bold,
        Title,
        BoldBordered,
    }
}
