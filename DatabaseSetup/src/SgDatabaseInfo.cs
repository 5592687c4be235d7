namespace DatabaseSetup
{
    /// <summary>
    /// A company database: its name and the titles stored in its configuration.
    /// </summary>
    public class SgDatabaseInfo
    {
        public string Name { get; set; }
        public string PersianTitle { get; set; }
        public string EnglishTitle { get; set; }

        /// <summary>
        /// Lists show the title in the session language.
        /// </summary>
        public override string ToString()
        {
            return Session.Language == Language.Farsi ? PersianTitle : EnglishTitle;
        }
    }
}
