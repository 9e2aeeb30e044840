using System;

namespace Pelsara.Framework.Sheets.CSV
{
    /// <summary>
    /// One record of a CSVTable. A table read from text is read-only: it has no source to update
    /// or delete rows in.
    /// </summary>
    public class CSVRow<T> : IRow<T>
    {
        public CSVRow(T element)
        {
            Element = element;
        }

        public T Element { get; set; }

        object IRow.Element
        {
            get { return Element; }
            set { Element = (T)value; }
        }

        public void Update()
        {
            throw new NotSupportedException("A table read from text cannot be updated");
        }

        public void Delete()
        {
            throw new NotSupportedException("A table read from text cannot be changed");
        }
    }
}
