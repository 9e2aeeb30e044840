/*
 * Value type of an analytics parameter read from a sheet.
 */
namespace Pelsara.MTF.Analytics.Sheets
{
    public enum AnalyticsParameterType
    {
        String,
        Integer,
        Boolean,
        Float,
        Dictionary
    }
}
