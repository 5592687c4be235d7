namespace DatabaseSetup
{
    /// <summary>
    /// The session language. Persian is the name FrmBackup uses for Farsi: the same value.
    /// </summary>
    public enum Language
    {
        Farsi,
        English,
        Persian = Farsi
    }
}
