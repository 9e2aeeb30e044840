/*
 * Two ways an enum item can be identified: a field or a property.
 */
namespace Pelsara.Framework.Enums
{
    public enum EnumItemIdentifierType
    {
        Field,
        Property
    }
}
