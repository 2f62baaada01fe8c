using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CATMA_UI.Properties;

namespace CATMA_UI
{
  /// <summary>
  /// Listens on the local machine for the companion program, one connection at a time. Messages
  /// both ways are text lines: the type, then optional arguments separated by commas, such as
  /// RESIZE 100, 50, 1022, 766. Events are raised on the server's own thread.
  /// </summary>
  public class SocketsServer
  {
    private readonly TcpListener listener;
    private readonly object sendLock = new object();
    private StreamWriter writer;

    public event SocketsClientConnectedEventHandler ClientConnectedEvent;
    public event SocketsErrorEventHandler ErrorEvent;
    public event SocketsMessageReceiptEventHandler MessageReceiptEvent;

    public SocketsServer()
    {
      this.listener = new TcpListener(IPAddress.Loopback, Settings.Default.SocketsPort);
      this.listener.Start();

      var thread = new Thread(this.Listen) { IsBackground = true, Name = "Sockets server" };
      thread.Start();
    }

    public bool Connected { get; private set; }

    /// <summary>
    /// Returns false when no companion is connected or the message could not be sent.
    /// </summary>
    public bool SendMessage(string message)
    {
      Exception failure;
      lock (this.sendLock)
      {
        if (!this.Connected)
        {
          return false;
        }
        try
        {
          this.writer.WriteLine(message);
          this.writer.Flush();
          return true;
        }
        catch (Exception ex)
        {
          failure = ex;
        }
      }
      // Raised outside the lock: its handlers may wait for a thread that is sending too.
      this.OnError("The message could not be sent: " + message, failure);
      return false;
    }

    private void Listen()
    {
      while (true)
      {
        TcpClient client;
        try
        {
          client = this.listener.AcceptTcpClient();
        }
        catch (SocketException ex)
        {
          this.OnError("The sockets server stopped listening", ex);
          return;
        }
        this.Serve(client);
      }
    }

    /// <summary>
    /// Reads the companion's messages until it goes away; then the server waits for the next one.
    /// </summary>
    private void Serve(TcpClient client)
    {
      Exception failure = null;
      using (client)
      {
        var stream = client.GetStream();
        var reader = new StreamReader(stream, new UTF8Encoding(false));
        lock (this.sendLock)
        {
          this.writer = new StreamWriter(stream, new UTF8Encoding(false));
          this.Connected = true;
        }
        if (this.ClientConnectedEvent != null)
        {
          this.ClientConnectedEvent(this, new SocketsClientConnectedEventArgs());
        }

        try
        {
          string line;
          while ((line = reader.ReadLine()) != null)
          {
            if (line.Trim().Length > 0)
            {
              this.Receive(line);
            }
          }
        }
        catch (IOException ex)
        {
          failure = ex;
        }

        lock (this.sendLock)
        {
          this.Connected = false;
          this.writer = null;
        }
      }
      this.OnError("The companion program disconnected", failure);
    }

    private void Receive(string line)
    {
      line = line.Trim();
      int space = line.IndexOf(' ');
      string type = space < 0 ? line : line.Substring(0, space);
      string arguments = space < 0 ? string.Empty : line.Substring(space + 1);

      var messageType = Enum.IsDefined(typeof(SocketsMessageType), type)
        ? (SocketsMessageType)Enum.Parse(typeof(SocketsMessageType), type)
        : SocketsMessageType.UNRECOGNISED;

      try
      {
        if (this.MessageReceiptEvent != null)
        {
          this.MessageReceiptEvent(this, new SocketsMessageReceiptEventArgs(messageType, SplitArguments(arguments)));
        }
      }
      catch (Exception ex)
      {
        this.OnError("The message could not be handled: " + line, ex);
      }
    }

    /// <summary>
    /// Commas inside double quotes belong to the argument, so a quoted path or text may hold them.
    /// </summary>
    private static string[] SplitArguments(string text)
    {
      var arguments = new List<string>();
      if (text.Trim().Length == 0)
      {
        return arguments.ToArray();
      }

      var current = new StringBuilder();
      bool quoted = false;
      foreach (char c in text)
      {
        if (c == ',' && !quoted)
        {
          arguments.Add(current.ToString().Trim());
          current.Clear();
          continue;
        }
        if (c == '"')
        {
          quoted = !quoted;
        }
        current.Append(c);
      }
      arguments.Add(current.ToString().Trim());
      return arguments.ToArray();
    }

    private void OnError(string friendlyMessage, Exception ex)
    {
      if (this.ErrorEvent != null)
      {
        this.ErrorEvent(this, new SocketsErrorEventArgs(friendlyMessage, ex));
      }
    }
  }
}
