namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// Sheets can be refreshed from their online documents at run time; records cached from a
    /// sheet are read again while that has happened. This build reads only the tables it ships
    /// with, so it never has.
    /// </summary>
    public static class SheetDownloader
    {
        public static bool HasDownloadedSheets
        {
            get { return false; }
        }
    }
}
