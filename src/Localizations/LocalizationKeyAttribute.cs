using System;

namespace Pelsara.Localizations
{
    /// <summary>
    /// Marks a string field that holds a translation key rather than display text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LocalizationKeyAttribute : Attribute
    {
    }
}
