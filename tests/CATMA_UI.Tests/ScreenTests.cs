/*
 * Drives each screen of the analyzer window as a user would: controls are found by name through
 * WindowDriver and changed on the UI thread with OnUi. Protected handlers such as OnKeyDown or
 * OnScroll are invoked with Raise, and modal and file dialogs are answered by WithDialogs and
 * WithFileDialog. Open loads a fresh copy of the story through a short-lived Companion with
 * OPENSOURCE and a screen message, and the helpers read grid keys, ticks and the results text
 * back. An EntryPoint made in a test shares the window's back-end state, which CreateGroup and the
 * replace step use to prepare groups and selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CATMA_BackEnd;
using CATMA_BackEnd.Interfaces;
using CATMA_UI.Helpers;
using CATMA_BackEnd.Tests;
using Xunit;

namespace CATMA_UI.Tests
{
  [Collection("Window")]
  public class ScreenTests
  {
    private readonly WindowDriver window;

    public ScreenTests(WindowDriver window)
    {
      this.window = window;
    }

    /// <summary>
    /// Opens a new copy of the text and shows the screen, as the companion program does.
    /// </summary>
    private string Open(string screen, string text = null)
    {
      text = text ?? TestText.Fresh();
      using (var companion = new Companion())
      {
        Assert.Equal("RETURN_SUCCESS", companion.Reply("OPENSOURCE \"" + text + "\""));
        Assert.Equal("RETURN_SUCCESS", companion.Reply(screen));
      }
      return text;
    }

    private List<string> Keys(string grid)
    {
      DataGridView view = this.window.Get<DataGridView>(grid);
      // Each row is bound to an ISelectable, so its Key is read from DataBoundItem in display
      // order, which follows any sort applied to the grid.
      return this.window.OnUi(() => view.Rows.Cast<DataGridViewRow>().Select(row => ((ISelectable)row.DataBoundItem).Key).ToList());
    }

    private List<bool> Ticks(string grid)
    {
      DataGridView view = this.window.Get<DataGridView>(grid);
      return this.window.OnUi(() => view.Rows.Cast<DataGridViewRow>().Select(row => (bool)row.Cells["Select"].Value).ToList());
    }

    private void Tick(string grid, string key)
    {
      DataGridView view = this.window.Get<DataGridView>(grid);
      // The row is looked up by key, since grid order follows the current sort; a key not in the
      // grid gives -1, and the Rows indexer then throws.
      int index = this.Keys(grid).IndexOf(key);
      this.window.OnUi(() => view.Rows[index].Cells["Select"].Value = true);
    }

    private string Results()
    {
      return this.window.OnUi(() => this.window.Get<RichTextBox>("rtbSelectionResults").Text);
    }

    private bool Visible(string panel)
    {
      return this.window.OnUi(() => this.window.Get<Panel>(panel).Visible);
    }

    private void Query(string query)
    {
      TextBox box = this.window.Get<TextBox>("txtQuery");
      // As if typed: a query set in code is not Modified, and only a modified one is run.
      this.window.OnUi(() => { box.Text = query; box.Modified = true; });
    }

    private static void CreateGroup(string text, string name, string key)
    {
      // A back end of its own loads the same text copy, so the group is stored for that text
      // before the window opens it.
      var backEnd = new EntryPoint();
      backEnd.InitialiseBackend(text);
      List<ISelectable> terms = backEnd.GetTermsForWordList().ToList();
      terms.ForEach(term => term.Selected = term.Key == key);
      backEnd.SetSelection(terms);
      Assert.True(backEnd.CreateGroup(name));
    }

    [Fact]
    public void ButtonsAndWindowChangesSendTheirMessages()
    {
      using (var companion = new Companion())
      {
        // Each button hides the window and sends its message, so WORDLIST is sent first each time
        // to show the window again.
        Assert.Equal("RETURN_SUCCESS", companion.Reply("WORDLIST"));
        this.window.Click("btnLoadText");
        Assert.Equal("LOAD", companion.Expect("LOAD"));
        Assert.False(this.window.OnUi(() => this.window.Form.Visible));

        Assert.Equal("RETURN_SUCCESS", companion.Reply("WORDLIST"));
        this.window.Click("btnTagText");
        Assert.Equal("TAG", companion.Expect("TAG"));
        Assert.False(this.window.OnUi(() => this.window.Form.Visible));

        Assert.Equal("RETURN_SUCCESS", companion.Reply("WORDLIST"));
        // A size change sends RESTORE at once, while RESIZE with the final bounds follows only
        // when the resize ends.
        this.window.OnUi(() => this.window.Form.Size = new Size(1250, 900));
        Assert.Equal("RESTORE", companion.Expect("RESTORE"));
        this.window.Raise(this.window.Form, "OnResizeEnd", EventArgs.Empty);
        Rectangle bounds = this.window.OnUi(() => this.window.Form.Bounds);
        Assert.Equal(string.Format("RESIZE {0}, {1}, {2}, {3}", bounds.X, bounds.Y, bounds.Width, bounds.Height), companion.Expect("RESIZE"));

        // Closing the form sends EXIT to the companion.
        this.window.OnUi(() => this.window.Form.Close());
        Assert.Equal("EXIT", companion.Expect("EXIT"));
      }
    }

    [Fact]
    public void WordListScreenSortsSearchesSelectsAndShowsTheResults()
    {
      this.Open("WORDLIST");
      DataGridView grid = this.window.Get<DataGridView>("dgvWordList");
      // The story has 12 distinct terms, one row each.
      Assert.Equal(12, this.Keys("dgvWordList").Count);
      // Sorted by frequency, descending, "the" with 4 comes first.
      this.window.OnUi(() => grid.Sort(grid.Columns["Frequency"], ListSortDirection.Descending));
      Assert.Equal("the", this.Keys("dgvWordList")[0]);

      TextBox search = this.window.Get<TextBox>("txtSearch");
      // The search ignores case: "Sea" followed by Enter moves the binding source's current item
      // to "sea".
      this.window.OnUi(() => search.Text = "Sea");
      this.window.Raise(search, "OnKeyPress", new KeyPressEventArgs('\r'));
      Assert.Equal("sea", this.window.OnUi(() => ((ISelectable)this.window.Get<BindingSource>("wordListBindingSource").Current).Key));

      this.window.Click("btnWordListSelectAll");
      Assert.All(this.Ticks("dgvWordList"), Assert.True);
      this.window.Click("btnWordListSelectNone");
      Assert.All(this.Ticks("dgvWordList"), Assert.False);

      this.Tick("dgvWordList", "sea");
      // Update switches to the results screen, whose text starts with the term and its frequency
      // in brackets.
      this.window.Click("btnWordListUpdate");
      Assert.True(this.Visible("pnlSelectionResults"));
      Assert.StartsWith("sea (2)", this.Results());
    }

    [Fact]
    public void QueryScreenRunsOpensAndSavesQueriesAndShowsItsErrors()
    {
      this.Open("QUERY");
      this.Query("freq > 2");
      this.window.Click("btnExecuteQuery");
      // Only a, and and the occur more than twice; the keys are sorted so that the check does not
      // depend on grid order.
      Assert.Equal(new[] { "a", "and", "the" }, this.Keys("dgvQuery").OrderBy(k => k));

      // Enter runs the query, with the span context from the spinner, which is saved.
      NumericUpDown span = this.window.Get<NumericUpDown>("nudSpanContext");
      TextBox box = this.window.Get<TextBox>("txtQuery");
      this.Query("sea & thin");
      // As the results show, the span sets how far apart the two sides of '&' may be: "thin" is
      // word 10 and the second "sea" word 13, three apart, so span 1 finds nothing and span 3
      // finds that sea.
      this.window.OnUi(() => span.Value = 1);
      this.window.Raise(box, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.Return));
      Assert.Empty(this.Keys("dgvQuery"));
      // Running the query writes the spinner's value into the back end's SpanContext setting.
      Assert.Equal(1, CATMA_BackEnd.Properties.Settings.Default.SpanContext);
      this.window.OnUi(() => span.Value = 3);
      this.window.Raise(box, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.Return));
      Assert.Equal(new[] { "sea" }, this.Keys("dgvQuery"));
      Assert.Equal(3, CATMA_BackEnd.Properties.Settings.Default.SpanContext);

      // Fresh serves only for a unique name here; the extension is swapped for .query.txt.
      string saved = Path.ChangeExtension(TestText.Fresh(), ".query.txt");
      this.Query("\"old man\", calm");
      // WithFileDialog answers the named save dialog with this path, and the query is saved
      // exactly as typed.
      this.window.WithFileDialog(() => this.window.Get<Button>("btnSaveQuery").PerformClick(), "querySaveDialog", saved);
      Assert.Equal("\"old man\", calm", File.ReadAllText(saved));
      // A box not typed in, as at start or after its text was set in code.
      this.window.OnUi(() => { box.Text = "sea"; box.Modified = false; });
      // Opening the file replaces the box's text with the saved query.
      this.window.WithFileDialog(() => this.window.Get<Button>("btnOpenQuery").PerformClick(), "queryOpenDialog", saved);
      Assert.Equal("\"old man\", calm", this.window.OnUi(() => box.Text));

      // The opened query runs without being typed again.
      this.window.Click("btnExecuteQuery");
      this.window.Click("btnQuerySelectAll");
      Assert.All(this.Ticks("dgvQuery"), Assert.True);
      this.window.Click("btnQuerySelectNone");
      Assert.All(this.Ticks("dgvQuery"), Assert.False);
      // The phrase row is keyed "old man"; only it is ticked before Update.
      this.Tick("dgvQuery", "old man");
      this.window.Click("btnQueryUpdate");
      Assert.StartsWith("old man (2)", this.Results());

      // Back on the query screen, a query that does not parse shows a "Query Error" box, and the
      // grid keeps the rows of the previous query, calm and old man.
      this.window.Click("selectFromQueryToolStripMenuItem");
      this.Query("sea,");
      this.window.WithDialogs(() => this.window.Get<Button>("btnExecuteQuery").PerformClick(), WindowDriver.Answer("OK", title: "Query Error"));
      Assert.Equal(new[] { "calm", "old man" }, this.Keys("dgvQuery").OrderBy(k => k));
    }

    [Fact]
    public void GroupScreenListsTheMergedContentsOfTheTickedGroups()
    {
      string text = TestText.Fresh();
      // Two groups of one term each are made on the same text copy before the window loads it.
      CreateGroup(text, "coast", "sea");
      CreateGroup(text, "weather", "calm");
      this.Open("GROUP", text);

      DataGridView groups = this.window.Get<DataGridView>("dgvGroups");
      // Ticks or unticks the row whose bound SimpleGroup has this Name; the contents grid is
      // expected to follow at once.
      Action<string, bool> tickGroup = (name, ticked) => this.window.OnUi(() =>
        groups.Rows.Cast<DataGridViewRow>().Single(row => ((SimpleGroup)row.DataBoundItem).Name == name).Cells["Select"].Value = ticked);
      tickGroup("coast", true);
      tickGroup("weather", true);
      // The contents of ticked groups are merged: coast gives sea and weather gives calm;
      // unticking coast leaves calm.
      Assert.Equal(new[] { "calm", "sea" }, this.Keys("dgvGroupContents").OrderBy(k => k));
      tickGroup("coast", false);
      Assert.Equal(new[] { "calm" }, this.Keys("dgvGroupContents"));

      this.window.Click("btnGroupSelectAll");
      Assert.All(this.Ticks("dgvGroupContents"), Assert.True);
      this.window.Click("btnGroupSelectNone");
      Assert.All(this.Ticks("dgvGroupContents"), Assert.False);
      this.Tick("dgvGroupContents", "calm");
      this.window.Click("btnGroupUpdate");
      Assert.True(this.Visible("pnlSelectionResults"));
      Assert.StartsWith("calm (1)", this.Results());
    }

    [Fact]
    public void ResultsScreenZoomsWrapsExportsAndFinds()
    {
      this.Open("WORDLIST");
      this.Tick("dgvWordList", "sea");
      this.window.Click("btnWordListUpdate");
      Assert.Contains("The old man and the sea. The old man was thin", this.Results());

      TrackBar zoom = this.window.Get<TrackBar>("tbContextZoom");
      // Setting Value alone does not change the text; OnScroll is raised to apply it. Zoom 1 runs
      // the context to the end of the text, and zoom 2 gives the full text, equal to story.txt.
      this.window.OnUi(() => zoom.Value = 1);
      this.window.Raise(zoom, "OnScroll", EventArgs.Empty);
      Assert.Contains("The old man and the sea. The old man was thin and the sea was calm. A house, a mouse and a horse", this.Results());
      this.window.OnUi(() => zoom.Value = 2);
      this.window.Raise(zoom, "OnScroll", EventArgs.Empty);
      Assert.Equal(File.ReadAllText(TestText.DataPath("story.txt")), this.Results());

      // Minus and plus on the form step the zoom down and up; back at zoom 1 the text again starts
      // with the term and its count.
      this.window.Raise(this.window.Form, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.Subtract));
      Assert.Equal(1, this.window.OnUi(() => zoom.Value));
      Assert.StartsWith("sea (", this.Results());
      Assert.Contains("The old man and the sea. The old man was thin and the sea was calm. A house, a mouse and a horse", this.Results());
      this.window.Raise(this.window.Form, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.Add));
      this.window.Raise(this.window.Form, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.Add));
      Assert.Equal(2, this.window.OnUi(() => zoom.Value));
      Assert.Equal(File.ReadAllText(TestText.DataPath("story.txt")), this.Results());

      RichTextBox results = this.window.Get<RichTextBox>("rtbSelectionResults");
      CheckBox wrap = this.window.Get<CheckBox>("cbWordWrap");
      // Toggling the check box carries its state to the results box's WordWrap.
      this.window.OnUi(() => wrap.Checked = !wrap.Checked);
      Assert.Equal(this.window.OnUi(() => wrap.Checked), this.window.OnUi(() => results.WordWrap));

      // Export makes the results editable and disables the zoom until the export is saved as RTF;
      // both are then restored.
      this.window.Click("btnExport");
      Assert.False(this.window.OnUi(() => results.ReadOnly || zoom.Enabled));
      string export = Path.ChangeExtension(TestText.Fresh(), ".rtf");
      this.window.WithFileDialog(() => this.window.Get<Button>("btnSaveExport").PerformClick(), "exportSaveDialog", export);
      Assert.StartsWith("{\\rtf", File.ReadAllText(export));
      Assert.True(this.window.OnUi(() => results.ReadOnly && zoom.Enabled));

      // Ctrl+F is read from the keyboard itself, so it is typed on the display.
      this.window.OnUi(() => { this.window.Form.Activate(); results.Focus(); });
      // The form's native handle is passed to the external key tool so that it focuses this window
      // before typing Ctrl+F; the Find dialog is answered with "horse".
      IntPtr handle = this.window.OnUi(() => this.window.Form.Handle);
      this.window.WithDialogs(
        () => Process.Start("xdotool", "windowfocus --sync " + handle + " key ctrl+f"),
        WindowDriver.Answer("OK", "horse", "Find"));
      // Polled, because the keystroke comes from another process and arrives later.
      this.window.WaitFor(() => results.SelectedText == "horse", "Find does not select the text");
    }

    [Fact]
    public void ManageGroupsScreenCreatesViewsRenamesReplacesAndDeletes()
    {
      // Groups are made from the committed selection, so "sea" is ticked and committed with Update
      // before going to the manage screen.
      string text = this.Open("WORDLIST");
      this.Tick("dgvWordList", "sea");
      this.window.Click("btnWordListUpdate");
      this.window.Click("btnManageGroups");
      ListBox list = this.window.Get<ListBox>("lbGroups");

      // Create asks for a name and confirms with "Group Created"; a second try with the same name
      // ends in an "Error" box instead.
      this.window.WithDialogs(() => this.window.Get<Button>("btnCreateGroup").PerformClick(),
        WindowDriver.Answer("OK", "coast", "Create Group"), WindowDriver.Answer("OK", title: "Group Created"));
      Assert.Equal(new[] { "coast" }, this.window.OnUi(() => list.Items.Cast<string>().ToArray()));
      this.window.WithDialogs(() => this.window.Get<Button>("btnCreateGroup").PerformClick(),
        WindowDriver.Answer("OK", "coast"), WindowDriver.Answer("OK", title: "Error"));

      // View shows the group selected in the list, so its entry is selected first.
      this.window.OnUi(() => list.SelectedIndex = 0);
      this.window.Click("btnViewGroup");
      Assert.Equal(new[] { "sea" }, this.Keys("dgvManageGroupContents"));

      this.window.WithDialogs(() => this.window.Get<Button>("btnRenameGroup").PerformClick(),
        WindowDriver.Answer("OK", "shore", "Rename Group"), WindowDriver.Answer("OK", title: "Group Renamed"));
      Assert.Equal(new[] { "shore" }, this.window.OnUi(() => list.Items.Cast<string>().ToArray()));

      // This back end is never given a text, yet its word list is the window's, because it shares
      // the window's back-end state; the selection set here is what Replace stores.
      var backEnd = new EntryPoint();
      List<ISelectable> terms = backEnd.GetTermsForWordList().ToList();
      terms.ForEach(term => term.Selected = term.Key == "calm");
      backEnd.SetSelection(terms);
      this.window.OnUi(() => list.SelectedIndex = 0);
      this.window.WithDialogs(() => this.window.Get<Button>("btnReplaceGroup").PerformClick(), WindowDriver.Answer("OK", title: "Group Replaced"));
      this.window.Click("btnViewGroup");
      Assert.Equal(new[] { "calm" }, this.Keys("dgvManageGroupContents"));

      this.window.WithDialogs(() => this.window.Get<Button>("btnDeleteGroup").PerformClick(), WindowDriver.Answer("OK", title: "Group Deleted"));
      Assert.Empty(this.window.OnUi(() => list.Items.Cast<string>().ToArray()));
    }

    [Fact]
    public void LeavingAScreenWithAnUncommittedChangeAsksToUpdateTheResults()
    {
      this.Open("WORDLIST");
      // Ticking "sea" without Update leaves an uncommitted change, so leaving the screen asks
      // "Update Results?"; No goes on to the query screen.
      this.Tick("dgvWordList", "sea");
      this.window.WithDialogs(() => this.window.Get<ToolStripMenuItem>("selectFromQueryToolStripMenuItem").PerformClick(),
        WindowDriver.Answer("No", title: "Update Results?"));
      Assert.True(this.Visible("pnlQuery"));

      // Back on the word list "sea" is still ticked, so after ticking "calm" a Yes shows the
      // results for both and opens the results screen instead of the query screen.
      this.window.Click("selectFromWordListToolStripMenuItem");
      this.Tick("dgvWordList", "calm");
      this.window.WithDialogs(() => this.window.Get<ToolStripMenuItem>("selectFromQueryToolStripMenuItem").PerformClick(),
        WindowDriver.Answer("Yes", title: "Update Results?"));
      Assert.True(this.Visible("pnlSelectionResults"));
      Assert.Contains("sea (2)", this.Results());
      Assert.Contains("calm (1)", this.Results());
    }

    [Fact]
    public void KeysMenusAndOptionsDoWhatTheySay()
    {
      // F5 to F10 each show one screen; F3 and F4 below send LOAD and TAG, as the buttons do.
      var screens = new Dictionary<System.Windows.Forms.Keys, string>
      {
        { System.Windows.Forms.Keys.F5, "pnlWordList" }, { System.Windows.Forms.Keys.F6, "pnlQuery" },
        { System.Windows.Forms.Keys.F7, "pnlGroup" }, { System.Windows.Forms.Keys.F8, "pnlSelectionResults" },
        { System.Windows.Forms.Keys.F9, "pnlPresetAnalysis" }, { System.Windows.Forms.Keys.F10, "pnlManageGroups" },
      };
      foreach (var screen in screens)
      {
        this.window.Raise(this.window.Form, "OnKeyDown", new KeyEventArgs(screen.Key));
        Assert.True(this.Visible(screen.Value), screen.Key + " does not show " + screen.Value);
      }

      using (var companion = new Companion())
      {
        this.window.Raise(this.window.Form, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.F3));
        Assert.Equal("LOAD", companion.Expect("LOAD"));
        this.window.Raise(this.window.Form, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.F4));
        Assert.Equal("TAG", companion.Expect("TAG"));

        int closings = this.window.Closings;
        this.window.Click("exitToolStripMenuItem");
        Assert.Equal("EXIT", companion.Expect("EXIT"));
        this.window.WaitFor(() => this.window.Closings == closings + 1, "Exit does not close the window");
      }

      // F12: the help tooltips option, which takes effect at once and is kept.
      var settings = Type.GetType("CATMA_UI.Properties.Settings, CATMA_UI").GetProperty("Default").GetValue(null);
      ToolTip tips = this.window.Get<ToolTip>("ttMain");
      foreach (bool show in new[] { false, true })
      {
        // F12 opens the options dialog; the answer sets its single check box and closes it, and
        // the tooltips must follow at once.
        this.window.WithDialogs(() => WindowDriver.Call(this.window.Form, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.F12)), options =>
        {
          WindowDriver.AllControls(options).OfType<CheckBox>().Single().Checked = show;
          WindowDriver.Answer("Close")(options);
        });
        Assert.Equal(show, this.window.OnUi(() => tips.Active));
        Assert.Equal(show, settings.GetType().GetProperty("HelpTooltips").GetValue(settings));
      }

      // The About dialog is expected to hold a single label.
      this.window.WithDialogs(() => this.window.Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick(), about =>
      {
        Assert.Contains("Version 1.1", WindowDriver.AllControls(about).OfType<Label>().Single().Text);
        WindowDriver.Answer("OK")(about);
      });

      // F1 opens the manual that the build puts beside the program.
      Assert.True(File.Exists(PathHelper.GetFullPath("User Manual\\CATMA Analyzer User Manual.pdf")));

      // The test-load button on the left tool strip opens a file dialog and loads the chosen text,
      // which puts the file's name in the title.
      string text = TestText.Fresh();
      ToolStripItem test = this.window.OnUi(() => this.window.Get<ToolStrip>("leftMenu").Items["btnTestLoadText"]);
      this.window.WithFileDialog(() => test.PerformClick(), "testTextLoadDialog", text);
      Assert.EndsWith(" - " + Path.GetFileName(text), this.window.OnUi(() => this.window.Form.Text));
    }
  }
}
