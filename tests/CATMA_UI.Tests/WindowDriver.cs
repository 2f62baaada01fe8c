using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CATMA_UI.Tests
{
  /// <summary>
  /// One window serves every test, as one window serves the companion program.
  /// </summary>
  [CollectionDefinition("Window")]
  public class WindowCollection : ICollectionFixture<WindowDriver>
  {
  }

  /// <summary>
  /// Runs the program's window on a thread of its own and works its controls, found by name, on
  /// that thread. Closing the window is cancelled after its own handlers have run, so that the
  /// close paths can be tried without ending the window.
  /// </summary>
  public sealed class WindowDriver : IDisposable
  {
    private readonly HashSet<Form> answered = new HashSet<Form>();

    public WindowDriver()
    {
      var shown = new ManualResetEventSlim();
      var thread = new Thread(() =>
      {
        this.Form = new MainWindowForm();
        this.Form.Shown += (s, e) =>
        {
          this.VisibleAfterStart = this.Form.Visible;
          this.StatusAfterStart = this.Get<ToolStripStatusLabel>("slApplicationStatus").ToolTipText;
          shown.Set();
        };
        this.Form.FormClosing += (s, e) => { this.Closings++; e.Cancel = true; };
        Application.Run(this.Form);
      });
      thread.SetApartmentState(ApartmentState.STA);
      thread.IsBackground = true;
      thread.Start();
      Assert.True(shown.Wait(60000), "The window did not start");
    }

    internal MainWindowForm Form { get; private set; }

    internal bool VisibleAfterStart { get; private set; }

    internal string StatusAfterStart { get; private set; }

    internal int Closings { get; private set; }

    internal T OnUi<T>(Func<T> function)
    {
      return (T)this.Form.Invoke(function);
    }

    internal void OnUi(Action action)
    {
      this.Form.Invoke(action);
    }

    internal T Get<T>(string name)
    {
      return (T)typeof(MainWindowForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.Form);
    }

    /// <summary>
    /// Calls a protected event raiser such as OnKeyDown, as the control does for user input.
    /// </summary>
    internal static void Call(object control, string method, EventArgs e)
    {
      MethodInfo raiser = control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null);
      raiser.Invoke(control, new object[] { e });
    }

    internal void Raise(object control, string method, EventArgs e)
    {
      this.OnUi(() => Call(control, method, e));
    }

    internal void Click(string name)
    {
      object item = typeof(MainWindowForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.Form);
      MethodInfo performClick = item.GetType().GetMethod("PerformClick", Type.EmptyTypes);
      this.OnUi(() => performClick.Invoke(item, null));
    }

    internal void WaitFor(Func<bool> condition, string what)
    {
      for (int i = 0; i < 200; i++)
      {
        if (this.OnUi(condition))
        {
          return;
        }
        Thread.Sleep(50);
      }
      Assert.True(false, what);
    }

    /// <summary>
    /// Starts an action that opens modal dialogs and answers each one in turn.
    /// </summary>
    internal void WithDialogs(Action start, params Action<Form>[] answers)
    {
      IAsyncResult started = this.Form.BeginInvoke(start);
      foreach (Action<Form> answer in answers)
      {
        Form dialog = null;
        for (int i = 0; i < 400 && dialog == null; i++)
        {
          Thread.Sleep(50);
          dialog = this.OnUi(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f != this.Form && f.Visible && !this.answered.Contains(f)));
        }
        Assert.True(dialog != null, "No dialog opened");
        this.answered.Add(dialog);
        this.OnUi(() => answer(dialog));
      }
      this.Form.EndInvoke(started);
    }

    /// <summary>
    /// Starts an action that opens one of the window's file dialogs and answers it with a path.
    /// Mono's file dialogs are not among the open forms, so their parts are reached by their names.
    /// </summary>
    internal void WithFileDialog(Action start, string dialogName, string path)
    {
      FileDialog dialog = this.Get<FileDialog>(dialogName);
      const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;
      var form = (Form)typeof(CommonDialog).GetField("form", Field).GetValue(dialog);
      IAsyncResult started = this.Form.BeginInvoke(start);
      this.WaitFor(() => form.Visible, "The file dialog did not open");
      this.OnUi(() =>
      {
        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Field).GetValue(dialog)).Text = path;
        ((Button)typeof(FileDialog).GetField("openSaveButton", Field).GetValue(dialog)).PerformClick();
      });
      this.Form.EndInvoke(started);
    }

    /// <summary>
    /// Answers a dialog: types the text into its text box, where given, and presses the button.
    /// </summary>
    internal static Action<Form> Answer(string button, string text = null, string title = null)
    {
      return dialog =>
      {
        if (title != null)
        {
          Assert.Equal(title, dialog.Text);
        }
        if (text != null)
        {
          AllControls(dialog).OfType<TextBox>().First().Text = text;
        }
        AllControls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
      };
    }

    internal static IEnumerable<Control> AllControls(Control parent)
    {
      foreach (Control child in parent.Controls)
      {
        yield return child;
        foreach (Control grandChild in AllControls(child))
        {
          yield return grandChild;
        }
      }
    }

    public void Dispose()
    {
    }
  }

  /// <summary>
  /// Plays the companion program: one message a line, the window's lines read back.
  /// </summary>
  internal sealed class Companion : IDisposable
  {
    private readonly TcpClient client = new TcpClient();
    private readonly StreamReader reader;
    private readonly StreamWriter writer;

    internal Companion()
    {
      this.client.Connect(IPAddress.Loopback, 4711);
      this.client.ReceiveTimeout = 30000;
      this.reader = new StreamReader(this.client.GetStream());
      this.writer = new StreamWriter(this.client.GetStream()) { AutoFlush = true };
      // The window serves one companion at a time: once this is answered, it serves this one.
      Assert.Equal("RETURN_SUCCESS", this.Reply("OPENSTRUCTURE \"structure.xml\""));
    }

    internal void Send(string message)
    {
      this.writer.WriteLine(message);
    }

    /// <summary>
    /// The next line the window sends that begins so; the window reports its own state changes
    /// in between, and those are passed over.
    /// </summary>
    internal string Expect(string start)
    {
      string line;
      while (!(line = this.reader.ReadLine()).StartsWith(start))
      {
      }
      return line;
    }

    internal string Reply(string message)
    {
      this.Send(message);
      return this.Expect("RETURN_");
    }

    public void Dispose()
    {
      this.client.Close();
    }
  }
}
