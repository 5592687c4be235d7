namespace DatabaseSetup
{
    /// <summary>
    /// The session language.
    /// </summary>
    public enum Language
    {
        Farsi,
        English
    }
}
