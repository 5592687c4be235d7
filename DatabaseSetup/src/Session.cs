namespace DatabaseSetup
{
    /// <summary>
    /// The login (set by FrmLogin) and the language (set from the arguments) of this run.
    /// </summary>
    public static class Session
    {
        public static string Server { get; set; }
        public static string User { get; set; }
        public static string Password { get; set; }
        public static Language Language { get; set; }
    }
}
