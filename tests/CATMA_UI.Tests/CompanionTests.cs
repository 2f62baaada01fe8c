/*
 * Drives the running analyzer window over its companion connection: each test opens a Companion,
 * sends text messages and checks the answer, RETURN_SUCCESS or RETURN_ERROR, together with its
 * visible effect on the window. Tests in the "Window" collection receive a WindowDriver through
 * the constructor and do not run in parallel with each other. Control state is read on the UI
 * thread through OnUi, and changes that may land after the answer are polled with WaitFor.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CATMA_BackEnd;
using CATMA_BackEnd.Tests;
using Xunit;

namespace CATMA_UI.Tests
{
  [Collection("Window")]
  public class CompanionTests
  {
    private readonly WindowDriver window;

    public CompanionTests(WindowDriver window)
    {
      this.window = window;
    }

    private bool Visible(string panel)
    {
      return this.window.OnUi(() => this.window.Get<Panel>(panel).Visible);
    }

    [Fact]
    public void StartsHiddenWithTheServerListeningAndItsStateInTheStatusBar()
    {
      Assert.False(this.window.VisibleAfterStart);
      ToolStripStatusLabel sockets = this.window.Get<ToolStripStatusLabel>("slSocketsStatus");
      Assert.Equal("Application: Ready", this.window.StatusAfterStart);
      // Polled rather than asserted, because a companion disposed by an earlier test may not yet
      // show as disconnected.
      this.window.WaitFor(() => sockets.ToolTipText == "Sockets: Disconnected", "The companion of another test is still there");
      using (new Companion())
      {
        // Read at once, while the connection is still open.
        Assert.Equal("Sockets: Connected", this.window.OnUi(() => sockets.ToolTipText));
      }
      this.window.WaitFor(() => sockets.ToolTipText == "Sockets: Disconnected", "The status bar does not show that the companion left");
    }

    [Fact]
    public void ScreenAndWindowMessagesShowTheirScreenOrChangeTheWindow()
    {
      using (var companion = new Companion())
      {
        foreach (var screen in new[] { "WORDLIST pnlWordList", "QUERY pnlQuery", "GROUP pnlGroup", "VIEW pnlSelectionResults", "RUN pnlPresetAnalysis", "MANAGE pnlManageGroups" })
        {
          // Each entry is a screen message and the panel it must show, split at the space.
          string[] parts = screen.Split(' ');
          Assert.Equal("RETURN_SUCCESS", companion.Reply(parts[0]));
          Assert.True(this.Visible(parts[1]), parts[0] + " does not show " + parts[1]);
        }
        // Showing a screen also shows the window, which starts hidden.
        Assert.True(this.window.OnUi(() => this.window.Form.Visible));

        // RESIZE takes x, y, width and height. The bounds are polled because the move may land
        // after the answer, and a message with only two numbers is refused.
        Assert.Equal("RETURN_SUCCESS", companion.Reply("RESIZE 10, 20, 1300, 950"));
        this.window.WaitFor(() => this.window.Form.Bounds == new Rectangle(10, 20, 1300, 950), "RESIZE does not move and size the window");
        Assert.Equal("RETURN_ERROR", companion.Reply("RESIZE 10, 20"));

        // Without a window manager, as under Xvfb here, the window state itself does not change.
        foreach (string message in new[] { "MAX", "MIN", "RESTORE" })
        {
          Assert.Equal("RETURN_SUCCESS", companion.Reply(message));
        }
      }
    }

    [Fact]
    public void DocumentMessagesLoadTheTextAndTheMarkup()
    {
      string text = TestText.Fresh();
      string markup = TestText.DataPath("story_markup.xml");
      // This EntryPoint is made in the test, yet OPENUSER and CLOSEUSER sent to the window change
      // what its tag queries return, so the test sees the window's back-end state.
      var backEnd = new EntryPoint();
      using (var companion = new Companion())
      {
        Assert.Equal("RETURN_SUCCESS", companion.Reply("OPENSOURCE \"" + text + "\""));
        // A loaded text puts its file name at the end of the window title.
        Assert.EndsWith(" - " + System.IO.Path.GetFileName(text), this.window.OnUi(() => this.window.Form.Text));
        Assert.Equal("RETURN_ERROR", companion.Reply("OPENSOURCE \"/no/such/text.txt\""));
        // OPENSTRUCTURE answers success even for a file that does not exist.
        Assert.Equal("RETURN_SUCCESS", companion.Reply("OPENSTRUCTURE \"/no/such/structure.xml\""));

        Assert.Equal("RETURN_SUCCESS", companion.Reply("OPENUSER \"" + markup + "\""));
        Assert.NotEmpty(backEnd.ParseQuery("tag = sea"));
        Assert.Equal("RETURN_SUCCESS", companion.Reply("CLOSEUSER"));
        Assert.Empty(backEnd.ParseQuery("tag = sea"));
        // USERCHANGED loads the markup from the given path again, which brings the tag ranges back
        // after CLOSEUSER.
        Assert.Equal("RETURN_SUCCESS", companion.Reply("USERCHANGED \"" + markup + "\""));
        Assert.NotEmpty(backEnd.ParseQuery("tag = sea"));
        Assert.Equal("RETURN_ERROR", companion.Reply("OPENUSER \"/no/such/markup.xml\""));
        Assert.Equal("RETURN_SUCCESS", companion.Reply("CLOSEUSER"));
      }
    }

    [Fact]
    public void LogAnswerAndExitMessagesAreHandledWithoutAReply()
    {
      string id = Guid.NewGuid().ToString("N");
      RichTextBox log = this.window.Get<RichTextBox>("rtbLog");
      using (var companion = new Companion())
      {
        // SYSLOG and a bare RETURN_SUCCESS get no answer, so the answer read next belongs to the
        // unknown message. The SYSLOG text is logged at INFO level.
        companion.Send("SYSLOG \"started, " + id + "\"");
        companion.Send("RETURN_SUCCESS");
        Assert.Equal("RETURN_ERROR", companion.Reply("NOSUCHMESSAGE 1, 2"));
        Assert.Contains(this.window.OnUi(() => log.Lines), line => line.EndsWith("[INFO] started, " + id));

        // The window is hidden first, so the test can see RETURN_ERROR show it again; the quoted
        // text is logged at ERROR level.
        this.window.OnUi(() => this.window.Form.Hide());
        companion.Send("RETURN_ERROR \"failed " + id + "\"");
        this.window.WaitFor(() => this.window.Form.Visible, "RETURN_ERROR does not show the window");
        Assert.Contains(this.window.OnUi(() => log.Lines), line => line.EndsWith("[ERROR] failed " + id));

        // Closings is read before EXIT so that exactly one more close can be awaited; the window
        // answers with an EXIT message of its own.
        int closings = this.window.Closings;
        companion.Send("EXIT");
        Assert.Equal("EXIT", companion.Expect("EXIT"));
        this.window.WaitFor(() => this.window.Closings == closings + 1, "EXIT does not close the window");
      }
    }
  }
}
