/*
 * Untyped and typed views of table rows that can be updated or deleted.
 */
using System.Collections.Generic;

namespace Pelsara.Framework.Sheets.CSV
{
    public interface IRow
    {
        object Element { get; set; }

        void Update();
        void Delete();
    }

    public interface IRow<T> : IRow
    {
        /// <summary>
        /// The new modifier hides the untyped Element, so implementers supply both properties.
        /// </summary>
        new T Element { get; set; }
    }

    public interface ITable
    {
        IList<IRow> GetAllRows();
    }

    public interface ITable<T> : ITable
    {
        /// <summary>
        /// Hides the untyped GetAllRows; implementers provide both versions.
        /// </summary>
        new IList<IRow<T>> GetAllRows();
    }
}
