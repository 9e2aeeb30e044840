/*
 * Parses comma-separated text in one pass, character by character. It keeps the cell being built,
 * the cells of the current row and whether it is inside quotes. Outside quotes, a line break ends
 * the row, a comma ends the cell and a quote opens a quoted stretch. Rows may end up with
 * different numbers of cells.
 */
using System.Collections.Generic;
using System.Text;

namespace Pelsara.Framework.Helpers.CommaSeperatedValues
{
    /// <summary>
    /// Splits comma-separated text into rows of cells. A cell in double quotes may hold commas,
    /// line breaks and doubled quotes ("" for one quote). Blank lines are skipped.
    /// </summary>
    public static class CommaSeperatedValuesReader
    {
        public static List<string[]> Read(string text)
        {
            List<string[]> rows = new List<string[]>();
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool encapsulated = false;
            bool rowHasContent = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // Inside quotes only a quote is special. A doubled quote adds one quote and skips
                // the second, a lone quote closes the stretch, and text after it joins the same
                // cell. An unclosed quote takes the rest of the text into the cell.
                if (encapsulated)
                {
                    if (GetCharType(c) != CharType.Encapsulation)
                    {
                        cell.Append(c);
                    }
                    else if (i + 1 < text.Length && text[i + 1] == c)
                    {
                        cell.Append(c);
                        i++;
                    }
                    else
                    {
                        encapsulated = false;
                    }
                    continue;
                }
                if (c == '\r' || c == '\n')
                {
                    // A line with no characters adds no row, so \r\n gives a single row break: the
                    // \n meets an empty row.
                    if (rowHasContent)
                    {
                        cells.Add(cell.ToString());
                        rows.Add(cells.ToArray());
                    }
                    cells.Clear();
                    cell.Clear();
                    rowHasContent = false;
                    continue;
                }
                // Any other character, even a space, makes the line count as a row.
                rowHasContent = true;
                switch (GetCharType(c))
                {
                    case CharType.Seperator:
                        cells.Add(cell.ToString());
                        cell.Clear();
                        break;
                    case CharType.Encapsulation:
                        encapsulated = true;
                        break;
                    default:
                        cell.Append(c);
                        break;
                }
            }
            // Flushes a last line that has no break. For example, the line a,"b,""c""" gives the
            // cells a and b,"c, and a line ending in a comma gets an empty last cell.
            if (rowHasContent)
            {
                cells.Add(cell.ToString());
                rows.Add(cells.ToArray());
            }
            return rows;
        }

        private static CharType GetCharType(char c)
        {
            switch (c)
            {
                case ',':
                    return CharType.Seperator;
                case '"':
                    return CharType.Encapsulation;
                default:
                    return CharType.Normal;
            }
        }
    }
}
