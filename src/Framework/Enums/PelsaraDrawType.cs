/*
 * Three draw modes for enum values: single dropdown, as reference, or multi-select dropdown.
 */
namespace Pelsara.Framework.Enums
{
    public enum EnumDrawType
    {
        Dropdown,
        AsReference,
        MultiDropDown
    }
}
