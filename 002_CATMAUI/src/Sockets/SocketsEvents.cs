/*
 * Declares the three handler signatures and the event data the sockets server raises. A client
 * connection carries no data. An error carries a readable message and an optional cause. A
 * received message carries its type and its argument list. All values are set in constructors and
 * are read-only afterwards.
 */
using System;

namespace CATMA_UI
{
  public delegate void SocketsClientConnectedEventHandler(object sender, SocketsClientConnectedEventArgs e);

  public delegate void SocketsErrorEventHandler(object sender, SocketsErrorEventArgs e);

  public delegate void SocketsMessageReceiptEventHandler(object sender, SocketsMessageReceiptEventArgs e);

  public class SocketsClientConnectedEventArgs : EventArgs
  {
  }

  public class SocketsErrorEventArgs : EventArgs
  {
    public SocketsErrorEventArgs(string friendlyMessage, Exception originatingException)
    {
      this.FriendlyMessage = friendlyMessage;
      this.OriginatingException = originatingException;
    }

    public string FriendlyMessage { get; private set; }

    /// <summary>
    /// Null where no exception caused the error.
    /// </summary>
    public Exception OriginatingException { get; private set; }
  }

  public class SocketsMessageReceiptEventArgs : EventArgs
  {
    public SocketsMessageReceiptEventArgs(SocketsMessageType messageType, string[] arguments)
    {
      this.MessageType = messageType;
      // The array is kept by reference, so a change one handler makes to it is seen by later
      // handlers of the same event.
      this.Arguments = arguments;
    }

    public SocketsMessageType MessageType { get; private set; }

    /// <summary>
    /// Trimmed of spaces; a quoted argument keeps its double quotes.
    /// </summary>
    public string[] Arguments { get; private set; }
  }
}
