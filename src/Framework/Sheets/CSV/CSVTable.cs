/*
 * Turns comma-separated text into typed records by reflection. The constructor parses the text,
 * flips it when it is transposed, and builds one record for each row after the header. Each Column
 * field is matched to a header cell by exact name. ReadValue converts a cell to the field's type:
 * arrays split on commas, enum items are looked up by name in EnumRegistry, and other types are
 * parsed. A failing parse throws out of the constructor, so no table is built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Helpers.CommaSeperatedValues;
using UnityEngine;

namespace Pelsara.Framework.Sheets.CSV
{
    /// <summary>
    /// A sheet table read from comma-separated text. The first row holds the column names (the
    /// first column does, when the table is transposed); every further row becomes one record whose
    /// Column fields are filled from the cells under their names. Enum item cells name an item.
    /// </summary>
    public class CSVTable<T> : ITable<T>
    {
        private readonly List<IRow<T>> rows = new List<IRow<T>>();

        public CSVTable(string text, bool isTransposed)
        {
            List<string[]> cells = CommaSeperatedValuesReader.Read(text);
            if (isTransposed)
            {
                cells = Transpose(cells);
            }
            for (int i = 1; i < cells.Count; i++)
            {
                rows.Add(new CSVRow<T>((T)ReadRecord(typeof(T), cells[0], cells[i])));
            }
        }

        public IList<IRow<T>> GetAllRows()
        {
            // Hands out the table's own list, while the non-generic form builds a new list on each
            // call.
            return rows;
        }

        IList<IRow> ITable.GetAllRows()
        {
            return rows.Cast<IRow>().ToList();
        }

        private static List<string[]> Transpose(List<string[]> cells)
        {
            // Width is the longest row, and shorter rows are padded with empty cells; for example,
            // Name,Hp / Orc,5 / Elf becomes Name,Orc,Elf / Hp,5,empty. Empty text throws here,
            // because Max has no rows to measure.
            int width = cells.Max(row => row.Length);
            List<string[]> transposed = new List<string[]>();
            for (int column = 0; column < width; column++)
            {
                transposed.Add(cells.Select(row => column < row.Length ? row[column] : string.Empty).ToArray());
            }
            return transposed;
        }

        private static object ReadRecord(Type type, string[] header, string[] row)
        {
            // Passing true lets a non-public parameterless constructor be used.
            object record = Activator.CreateInstance(type, true);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ColumnAttribute column = field.GetCustomAttribute<ColumnAttribute>();
                if (column == null)
                {
                    // A field whose type is a shared column set is read as its own record from the
                    // same header and row.
                    if (field.FieldType.GetCustomAttribute<SharedColumnSetAttribute>() != null)
                    {
                        field.SetValue(record, ReadRecord(field.FieldType, header, row));
                    }
                    continue;
                }
                // When a header name appears twice, the first match wins.
                int index = Array.IndexOf(header, column.Name);
                if (index < 0)
                {
                    if (!column.Optional)
                    {
                        Debug.LogErrorFormat("Sheet of {0} has no column '{1}'", type.Name, column.Name);
                    }
                    continue;
                }
                // A missing or blank cell, even under a required column, leaves the field at its
                // default and logs nothing.
                string cell = index < row.Length ? row[index].Trim() : string.Empty;
                if (cell.Length > 0)
                {
                    field.SetValue(record, ReadValue(field, field.FieldType, cell));
                }
            }
            return record;
        }

        private static object ReadValue(FieldInfo field, Type type, string cell)
        {
            if (type.IsArray)
            {
                // For example, the cell "a, ,b" gives two elements, a and b, each read with the
                // element type and the same field.
                string[] parts = cell.Split(',').Select(part => part.Trim()).Where(part => part.Length > 0).ToArray();
                Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++)
                {
                    array.SetValue(ReadValue(field, type.GetElementType(), parts[i]), i);
                }
                return array;
            }
            if (typeof(EnumItem).IsAssignableFrom(type))
            {
                AllowedEnumTypesAttribute allowed = field.GetCustomAttribute<AllowedEnumTypesAttribute>();
                // Allowed types are tried in order and the first item found wins; an unknown name
                // is logged and read as null.
                Type[] itemTypes = allowed != null ? allowed.Types : new[] { type };
                EnumItem item = itemTypes.Select(itemType => EnumRegistry.FindEnumItem(itemType, cell)).FirstOrDefault(found => found != null);
                if (item == null)
                {
                    Debug.LogErrorFormat("No enum item named '{0}' for column of {1}", cell, field.DeclaringType.Name);
                }
                return item;
            }
            if (type.IsEnum)
            {
                // Names match ignoring case, and an unknown name throws.
                return System.Enum.Parse(type, cell, true);
            }
            if (type == typeof(bool))
            {
                return bool.Parse(cell);
            }
            // Numbers use the invariant culture, with '.' as the decimal point, whatever the
            // device's locale.
            return Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
        }
    }
}
