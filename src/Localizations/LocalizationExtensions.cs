namespace Pelsara.Localizations
{
    /// <summary>
    /// Translates a key held in a plain string field.
    /// </summary>
    public static class LocalizationExtensions
    {
        public static string Localize(this string key)
        {
            return Localization.Localize(key);
        }

        public static string Localized(this string key)
        {
            return Localization.Localize(key);
        }
    }
}
