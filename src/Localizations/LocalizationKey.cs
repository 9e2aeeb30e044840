namespace Pelsara.Localizations
{
    /// <summary>
    /// A key into the translation table. A string converts to it implicitly, so the constants in
    /// LocalizationKeys are plain string literals.
    /// </summary>
    public class LocalizationKey
    {
        private readonly string key;

        public LocalizationKey(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// The translated text, or the key itself when the table has no text for it.
        /// </summary>
        public string Localized
        {
            get { return Localization.Localize(key); }
        }

        /// <summary>
        /// The translated text with {0}, {1}, ... replaced by the arguments.
        /// </summary>
        public string FormatLocalized(params object[] args)
        {
            return string.Format(Localized, args);
        }

        public static implicit operator LocalizationKey(string key)
        {
            return new LocalizationKey(key);
        }
    }
}
