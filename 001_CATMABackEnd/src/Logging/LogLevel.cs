namespace CATMA_BackEnd.Logging
{
    /// <summary>
    /// A message reaches the interface when its number is at most the GuiLogLevel setting.
    /// </summary>
    public enum LogLevel
    {
        FATAL = 0,
        ERROR = 1,
        WARNING = 2,
        INFO = 3,
        DEBUG = 4
    }
}
