using System;

namespace Pelsara.Framework.Sheets
{
    /// <summary>
    /// Marks a type whose columns several sheets share. A record field of such a type that has no
    /// Column of its own is filled from the same row, as if its columns were the record's.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class SharedColumnSetAttribute : Attribute
    {
    }
}
