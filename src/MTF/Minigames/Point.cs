using System;

namespace Pelsara.MTF.Minigames
{
    /// <summary>
    /// A pair of whole numbers: a grid cell, or a grid size in columns (x) and rows (y).
    /// </summary>
    [Serializable]
    public struct Point
    {
        public int x;
        public int y;
    }
}
