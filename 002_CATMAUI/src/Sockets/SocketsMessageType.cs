namespace CATMA_UI
{
  /// <summary>
  /// The first word of every message between the window and its companion program.
  /// </summary>
  public enum SocketsMessageType
  {
    LOAD,
    TAG,
    MIN,
    MAX,
    RESTORE,
    RESIZE,
    SYSLOG,
    RETURN_SUCCESS,
    RETURN_ERROR,
    EXIT,
    WORDLIST,
    QUERY,
    GROUP,
    VIEW,
    RUN,
    MANAGE,
    OPENSOURCE,
    OPENSTRUCTURE,
    OPENUSER,
    CLOSEUSER,
    USERCHANGED,
    UNRECOGNISED
  }
}
