using System;

namespace Pelsara.Framework.Sheets
{
    /// <summary>
    /// Binds a record field to the sheet column with this header. An optional column may be left
    /// out of the sheet or left empty; the field then keeps its default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ColumnAttribute : Attribute
    {
        public string Name { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool Optional { get; set; }
    }
}
