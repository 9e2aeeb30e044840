/*
 * How a character is classed when splitting comma-separated text.
 */
namespace Pelsara.Framework.Helpers.CommaSeperatedValues
{
    public enum CharType
    {
        Normal,
        Seperator,
        Encapsulation
    }
}
