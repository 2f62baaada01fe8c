/*
 * Drives the main analysis window, which is hidden once it is first shown and then steered by a
 * connected sockets client and by its own buttons and function keys. The panels all fill the same
 * area, and each navigation handler makes exactly one of them visible. Three selection screens
 * (word list, parsed query, saved groups) bind a SearchableSortableBindingList of ISelectable to a
 * grid whose "Select" check column writes into the items. An update button hands that list to the
 * back-end entry point and renders the results in a rich text box at one of three context levels.
 * Grid edits raise the selectionUncommitted flag, and every panel switch first offers to render
 * the pending selection. Socket, logger and status events are handled through ThreadSafe methods
 * that marshal each control update onto the UI thread with Invoke, and the window reports its own
 * state changes back to the client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CATMA_BackEnd;
using CATMA_BackEnd.Interfaces;
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.SelectionManagement;
using CATMA_UI;
using CATMA_UI.Properties;
using System.Diagnostics;
using CATMA_UI.Helpers;

namespace CATMA_UI
{
  public partial class MainWindowForm : Form
  {
    /// <summary>
    /// Created in PerformStartupOperations, so it is set before any handler can use it. Button
    /// handlers and window events send messages through it, and its three events are the entry
    /// points for commands arriving from the client.
    /// </summary>
    private SocketsServer socketsServer;

    /// <summary>
    /// Assigned only by CreateTestControls. In builds where that method does not run, this stays
    /// null and no test button is added.
    /// </summary>
    private ToolStripButton btnTestLoadText;

    /// <summary>
    /// Set by CellValueChanged on the word list, query and group contents grids. It is cleared by
    /// the update buttons, or once ShowUpdateDialog has been offered. Every navigation handler
    /// checks it before switching panels, so the user gets one chance to render edits made since
    /// the last update.
    /// </summary>
    private bool selectionUncommitted = false;

    /// <summary>
    /// One back-end instance lives as long as the form. LoadText initialises it with a source text,
    /// and the later selection, group, query and markup calls all act on that loaded state.
    /// </summary>
    private EntryPoint backEndEntryPoint = new EntryPoint();

    /// <summary>
    /// The order of these calls matters. InitializeComponent creates the controls that
    /// PerformStartupOperations configures and subscribes to, and CreateTestControls appends to
    /// leftMenu, which must already exist.
    /// </summary>
    public MainWindowForm()
    {
      InitializeComponent();

      this.PerformStartupOperations();
      this.CreateTestControls();
    }

    /// <summary>
    /// KeyPreview is set in InitializeComponent, so the form sees these keys before the focused
    /// control does. Each function key replays the matching button or menu item through
    /// PerformClick, so the same uncommitted-selection prompt and panel switching run as for a
    /// mouse click. Keys with no case here pass through unchanged.
    /// </summary>
    private void MainWindowForm_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.F1: { //help 
            userManualToolStripMenuItem.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.F3: { //load text
            btnLoadText.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.F4: { //tag text
            btnTagText.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.F5: { //select from word list
            selectFromWordListToolStripMenuItem.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.F6: { //select from query
            selectFromQueryToolStripMenuItem.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.F7: { //select from group
            selectFromGroupToolStripMenuItem.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.F8: { //view results
            btnViewSelectionResults.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.F9: { //run analysis preset
            btnRunPresetAnalysis.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.F10: { //manage groups
            btnManageGroups.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.F12: { //options
            optionsToolStripMenuItem.PerformClick();
            e.Handled = true;
            break;
          }
        case Keys.Subtract: {//results contextual zoom out
            // Clamped to the slider range 0 to 2, since the designer sets Maximum to 2. Assigning
            // outside Minimum..Maximum throws ArgumentOutOfRangeException. Assigning Value does
            // not raise Scroll, so the text is rendered here through the slider's own handler.
            tbContextZoom.Value = tbContextZoom.Value - 1 < 0 ? 0 : tbContextZoom.Value - 1;
            tbContextZoom_Scroll(tbContextZoom, EventArgs.Empty);
            e.Handled = true;
            break;
          }
        // This mirrors the zoom-out case: step up by one but not past 2, then redraw. For example,
        // going from 1 (variable context) to 2 switches the box to the flowing full-text
        // rendering. Both cases use the numeric keypad keys.
        case Keys.Add: {//results contextual zoom in
            tbContextZoom.Value = tbContextZoom.Value + 1 > 2 ? 2 : tbContextZoom.Value + 1;
            tbContextZoom_Scroll(tbContextZoom, EventArgs.Empty);
            e.Handled = true;
            break;
          }
      }
    }

    #region group selection screen events

    /// <summary>
    /// A check box click only marks the cell dirty. Committing at once makes the grid raise
    /// CellValueChanged on the click itself rather than when the cell loses focus, so the group
    /// contents refresh immediately.
    /// </summary>
    private void dgvGroups_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      if (dgvGroups.IsCurrentCellDirty)
      {
        dgvGroups.CommitEdit(DataGridViewDataErrorContexts.Commit);
      }
    }

    /// <summary>
    /// Only a toggle in the Select column rebuilds anything. The grid has rows only after
    /// InitialiseGroups has bound its list, so this cannot fire before a text is loaded. Each
    /// toggle recomputes the contents grid from scratch, as the combination of every currently
    /// checked group.
    /// </summary>
    private void dgvGroups_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (dgvGroups.Columns[e.ColumnIndex].Name == "Select")
      {
        //get the items from each selected group and build them into a view
        this.groupContentsBindingSource.DataSource = null;
        this.dgvGroupContents.Columns.Clear();

        var allData = new SearchableSortableBindingList<ISelectable>();

        var list = ((SearchableSortableBindingList<SimpleGroup>)this.groupBindingSource.List).GetList();

        // This query is evaluated lazily in the foreach below. It therefore reads each Selected
        // flag after the check box change has been committed, including the one just toggled.
        var selected = from simpleGroup in list where simpleGroup.Selected select simpleGroup;

        foreach (var simpleGroup in selected)
        {
          // Each checked group's contents are fetched by name from the back end on every toggle,
          // not cached between toggles.
          var data = this.backEndEntryPoint.GetGroupContents(simpleGroup.Name);
          allData.AddRange(data);
        }

        this.groupContentsBindingSource.DataSource = allData;

        // Auto generation is off, so only the four columns added below appear, in this order. The
        // check column's name "Select" is what the select-all and select-none buttons look up.
        this.dgvGroupContents.AutoGenerateColumns = false;
        this.dgvGroupContents.DataSource = this.groupContentsBindingSource;

        var checkBoxColumn = new DataGridViewCheckBoxColumn();

        // Binding the check column to Selected makes a tick write straight into the ISelectable
        // object. The whole list, ticked and unticked rows alike, is later passed to SetSelection,
        // so this flag on each item is what carries the user's choice.
        checkBoxColumn.DataPropertyName = "Selected";
        checkBoxColumn.Name = "Select";
        checkBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;

        this.dgvGroupContents.Columns.Add(checkBoxColumn);

        var textColumn = new DataGridViewTextBoxColumn();

        textColumn.DataPropertyName = "Type";
        textColumn.Name = "Type";
        textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
        textColumn.ReadOnly = true;

        this.dgvGroupContents.Columns.Add(textColumn);

        textColumn = new DataGridViewTextBoxColumn();

        textColumn.DataPropertyName = "Key";
        // The Key property is shown under the heading Hit, the same layout the query and group
        // management grids use.
        textColumn.Name = "Hit";
        textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
        textColumn.ReadOnly = true;

        this.dgvGroupContents.Columns.Add(textColumn);

        textColumn = new DataGridViewTextBoxColumn();

        textColumn.DataPropertyName = "Frequency";
        textColumn.Name = "Frequency";
        textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
        textColumn.ReadOnly = true;

        this.dgvGroupContents.Columns.Add(textColumn);
      }
    }

    #endregion group selection screen events

    #region group refinement screen events

    /// <summary>
    /// Each assignment raises the grid's CellValueChanged, so the dirty flag is set just as with
    /// manual clicks. With no rows, nothing changes and the flag keeps its value.
    /// </summary>
    private void btnGroupSelectAll_Click(object sender, EventArgs e)
    {
      foreach (DataGridViewRow row in this.dgvGroupContents.Rows)
      {
        row.Cells["Select"].Value = true; //the binding takes care of the underlying objects
      }
    }

    private void btnGroupSelectNone_Click(object sender, EventArgs e)
    {
      foreach (DataGridViewRow row in this.dgvGroupContents.Rows)
      {
        row.Cells["Select"].Value = false; //the binding takes care of the underlying objects
      }
    }

    /// <summary>
    /// The flag is cleared before PerformClick so that the view-results handler does not prompt
    /// again about the very changes being committed here.
    /// </summary>
    private void btnGroupUpdate_Click(object sender, EventArgs e)
    {
      this.selectionUncommitted = false; //clear dirty flag

      this.UpdateResultsFromGroupScreen();

      this.btnViewSelectionResults.PerformClick();
    }

    #endregion group refinement screen events

    /// <summary>
    /// The zoom slider is reset to 0 because the results are rendered at KWIC context right below.
    /// Setting Value raises no Scroll, so the two stay consistent only because this method renders
    /// KWIC itself. The full contents list, ticked or not, is handed to SetSelection.
    /// </summary>
    private void UpdateResultsFromGroupScreen()
    {
      this.tbContextZoom.Value = 0;

      var bindingList = ((SearchableSortableBindingList<ISelectable>)this.groupContentsBindingSource.List);

      var searchList = bindingList.GetList();

      this.backEndEntryPoint.SetSelection(searchList);
      var results = this.backEndEntryPoint.GetSelectionResults(ContextType.KWIC);
      this.ShowResults(results);
    }

    /// <summary>
    /// Any change counts as uncommitted. Only the Select column can change, because the other three
    /// columns are read-only.
    /// </summary>
    private void dgvGroupContents_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      this.selectionUncommitted = true;
    }

    /// <summary>
    /// Without this commit, a tick would reach the bound item, and set the dirty flag, only after
    /// the cell lost focus.
    /// </summary>
    private void dgvGroupContents_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      if (this.dgvGroupContents.IsCurrentCellDirty)
      {
        this.dgvGroupContents.CommitEdit(DataGridViewDataErrorContexts.Commit);
      }
    }

    /// <summary>
    /// Text is appended at the caret. After Clear the selection is an empty range at the end, and
    /// each SelectedText assignment inserts text there using the current SelectionFont,
    /// SelectionIndent and SelectionBackColor, then moves the caret past it. So every piece of
    /// formatting is set before its text and reset after it. Each key becomes an underlined heading
    /// with its row count: a key with three rows gives "love (3)". One block per row follows,
    /// showing the hit position, the indented context, and the hit highlighted.
    /// </summary>
    private void ShowResults(SelectionResults results)
    {
      // The box's own background is captured before clearing, so highlighting can be switched off
      // again by restoring it rather than a fixed colour.
      var backColor = this.rtbSelectionResults.BackColor;
      var currentFont = this.rtbSelectionResults.Font;

      this.rtbSelectionResults.Clear();

      foreach (var kvp in results.Items)
      {
        // A new Font is built because Font objects cannot be changed. The underline applies only
        // to the heading inserted next, and the plain font is restored straight after it.
        this.rtbSelectionResults.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Underline);
        this.rtbSelectionResults.SelectedText = string.Format("{0} ({1})\r\n", kvp.Key, kvp.Value.Count);
        this.rtbSelectionResults.SelectionFont = currentFont;

        foreach (var row in kvp.Value)
        {
          this.rtbSelectionResults.SelectedText = row.HitPosition + ":\r\n";
          // The indent is set after the position line has been inserted. The position therefore
          // stays at the margin, and the context paragraph that follows is indented by 30 pixels.
          this.rtbSelectionResults.SelectionIndent = 30;
          this.rtbSelectionResults.SelectedText = row.TextBefore;

          // The colour is chosen per row: TERM rows are pink and every other type is light blue.
          // The same rule is used in the full-text view.
          this.rtbSelectionResults.SelectionBackColor = row.Type == SelectableType.TERM ?  Color.Pink : Color.LightBlue;

          this.rtbSelectionResults.SelectedText = row.Hit;
          this.rtbSelectionResults.SelectionBackColor = backColor;
          this.rtbSelectionResults.SelectedText = row.TextAfter;

          // The blank line ends the indented paragraph, and the indent is reset afterwards so the
          // next position line or heading starts at the margin.
          this.rtbSelectionResults.SelectedText = "\r\n\r\n";
          this.rtbSelectionResults.SelectionIndent = 0;
        }
      }
    }

    /// <summary>
    /// Renders the whole text as one flow. Rows are read from the single "FULLTEXT" key, and each
    /// row adds the text before its hit, then the hit itself highlighted, then any text after it.
    /// No headings, positions, indents or extra line breaks are inserted.
    /// </summary>
    private void ShowFullTextResults(SelectionResults results)
    {
      var backColor = this.rtbSelectionResults.BackColor;
      var currentFont = this.rtbSelectionResults.Font;

      this.rtbSelectionResults.Clear();

      foreach (var row in results.Items["FULLTEXT"])
      {
        this.rtbSelectionResults.SelectedText = row.TextBefore;

        this.rtbSelectionResults.SelectionBackColor = row.Type == SelectableType.TERM ?  Color.Pink : Color.LightBlue;

        this.rtbSelectionResults.SelectedText = row.Hit;
        this.rtbSelectionResults.SelectionBackColor = backColor;
        if (!string.IsNullOrEmpty(row.TextAfter))
        {
          this.rtbSelectionResults.SelectedText = row.TextAfter;
        }
      }
    }

    /// <summary>
    /// Maps the slider's three positions to context types: 0 is KWIC, 1 is VARIABLE and 2 is
    /// FULLTEXT. The first two share ShowResults, and full text uses the flowing renderer. Results
    /// are fetched fresh from the back end on every change, for the selection last passed to
    /// SetSelection. The form's key handler also calls this directly.
    /// </summary>
    private void tbContextZoom_Scroll(object sender, EventArgs e)
    {
      switch (this.tbContextZoom.Value)
      {
        case 0: {
            var results = this.backEndEntryPoint.GetSelectionResults(ContextType.KWIC);
            this.ShowResults(results);
            break;
          }
        case 1: {
            var results = this.backEndEntryPoint.GetSelectionResults(ContextType.VARIABLE);
            this.ShowResults(results);
            break;
          }
        case 2: {
            var results = this.backEndEntryPoint.GetSelectionResults(ContextType.FULLTEXT);
            this.ShowFullTextResults(results);
            break;
          }
      }
    }

    #region selection results screen events

    /// <summary>
    /// Export works in two steps. This step unlocks the results box for hand editing before saving.
    /// It also disables the slider, because a zoom change would clear and re-render the box and
    /// lose those edits. btnSaveExport ends the mode.
    /// </summary>
    private void btnExport_Click(object sender, EventArgs e)
    {
      this.rtbSelectionResults.ReadOnly = false;
      this.btnSaveExport.Enabled = true;
      this.btnExport.Enabled = false;
      this.tbContextZoom.Enabled = false;
    }

    /// <summary>
    /// Whether the dialog is confirmed or cancelled, the steps after it restore the read-only view.
    /// Cancelling therefore also leaves export mode, and any hand edits stay only on screen until
    /// the next render.
    /// </summary>
    private void btnSaveExport_Click(object sender, EventArgs e)
    {
      if (this.exportSaveDialog.ShowDialog() == DialogResult.OK)
      {
        // Saved as RTF, so highlight colours, underline and indents are kept in the file. The file
        // is closed also when saving fails.
        using (var fs = this.exportSaveDialog.OpenFile())
        {
          this.rtbSelectionResults.SaveFile(fs, RichTextBoxStreamType.RichText);
        }
      }

      this.btnSaveExport.Enabled = false;
      this.rtbSelectionResults.ReadOnly = true;
      this.btnExport.Enabled = true;
      this.tbContextZoom.Enabled = true;
    }

    private void cbWordWrap_CheckedChanged(object sender, EventArgs e)
    {
      this.rtbSelectionResults.WordWrap = this.cbWordWrap.Checked;
    }

    /// <summary>
    /// Ctrl+F opens a find dialog and searches the whole results text from its start. Repeated
    /// searches for the same text therefore land on the first match each time. A cancelled dialog
    /// or empty text does nothing. Ctrl is read from the current keyboard state, not from the event
    /// arguments.
    /// </summary>
    private void rtbSelectionResults_KeyDown(object sender, KeyEventArgs e)
    {
      if (((ModifierKeys & Keys.Control) == Keys.Control) && e.KeyCode == Keys.F)
      {
        GenericFindDialog dlg = new GenericFindDialog();
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          if (!string.IsNullOrEmpty(dlg.TextToFind))
          {
            // Find returns the start index of the first match, or -1 if there is none.
            int found = this.rtbSelectionResults.Find(dlg.TextToFind, RichTextBoxFinds.None);
            // Mono's Find does not select the match itself, so it is selected here.
            if (found >= 0)
            {
              this.rtbSelectionResults.Select(found, dlg.TextToFind.Length);
            }
          }
        }

        // The key press is suppressed whenever Ctrl+F was pressed, so an F is never typed into the
        // box, even while export mode has made it editable.
        e.SuppressKeyPress = true;
      }
    }

    #endregion selection results screen events

    #region far left button events

    /// <summary>
    /// Loading is handed to the client. The form sends LOAD, and it hides itself only if
    /// SendMessage reports success, so after a failed send the window stays visible.
    /// </summary>
    private void btnLoadText_Click(object sender, EventArgs e)
    {
      bool cancel = false;
      // ShowUpdateDialog returns true only when the user chose Yes. In that case it has already
      // rendered and shown the results panel, which counts as cancelling this action, so the user
      // clicks again to proceed. The flag is cleared either way: No keeps the grid changes but
      // stops the prompt until the next edit.
      if (this.selectionUncommitted)
      {
        cancel = this.ShowUpdateDialog();
        this.selectionUncommitted = false;
      }
      if (!cancel && this.socketsServer.SendMessage(SocketsMessageType.LOAD.ToString()))
      {
        this.HideWindow();
      }
    }

    /// <summary>
    /// This route loads a text file directly on the UI thread without involving the client. An OK
    /// with an empty file name is ignored.
    /// </summary>
    private void btnTestLoadText_Click(object sender, EventArgs e)
    {
      DialogResult result = this.testTextLoadDialog.ShowDialog();

      if (result == DialogResult.OK && !String.IsNullOrEmpty(this.testTextLoadDialog.FileName))
      {
        this.LoadText(this.testTextLoadDialog.FileName);
      }
    }

    /// <summary>
    /// Uses the same pattern as loading, with TAG: control passes to the client, and this window
    /// hides once the message has been sent.
    /// </summary>
    private void btnTagText_Click(object sender, EventArgs e)
    {
      bool cancel = false;
      if (this.selectionUncommitted)
      {
        cancel = this.ShowUpdateDialog();
        this.selectionUncommitted = false;
      }
      if (!cancel && this.socketsServer.SendMessage(SocketsMessageType.TAG.ToString()))
      {
        this.HideWindow();
      }
    }

    /// <summary>
    /// All panels fill the same area, so each navigation handler sets every panel's Visible flag
    /// explicitly, leaving only its own panel showing.
    /// </summary>
    private void selectFromWordListToolStripMenuItem_Click(object sender, EventArgs e)
    {
      bool cancel = false;
      if (this.selectionUncommitted)
      {
        cancel = this.ShowUpdateDialog();
        this.selectionUncommitted = false;
      }
      if (!cancel)
      {
        this.pnlWordList.Visible = true;
        this.pnlQuery.Visible = false;
        this.pnlGroup.Visible = false;
        this.pnlSelectionResults.Visible = false;
        this.pnlPresetAnalysis.Visible = false;
        this.pnlManageGroups.Visible = false;
      }
    }

    private void selectFromQueryToolStripMenuItem_Click(object sender, EventArgs e)
    {
      bool cancel = false;
      if (this.selectionUncommitted)
      {
        cancel = this.ShowUpdateDialog();
        this.selectionUncommitted = false;
      }
      if (!cancel)
      {
        this.pnlWordList.Visible = false;
        this.pnlQuery.Visible = true;
        this.pnlGroup.Visible = false;
        this.pnlSelectionResults.Visible = false;
        this.pnlPresetAnalysis.Visible = false;
        this.pnlManageGroups.Visible = false;
      }
    }

    private void selectFromGroupToolStripMenuItem_Click(object sender, EventArgs e)
    {
      bool cancel = false;
      if (this.selectionUncommitted)
      {
        cancel = this.ShowUpdateDialog();
        this.selectionUncommitted = false;
      }
      if (!cancel)
      {
        this.pnlWordList.Visible = false;
        this.pnlQuery.Visible = false;
        this.pnlGroup.Visible = true;
        this.pnlSelectionResults.Visible = false;
        this.pnlPresetAnalysis.Visible = false;
        this.pnlManageGroups.Visible = false;
      }
    }

    /// <summary>
    /// This only switches panel. The box still holds whatever was last rendered, since rendering
    /// happens in the update methods and the zoom handler. After a Yes in ShowUpdateDialog, the
    /// results panel is already showing.
    /// </summary>
    private void btnViewSelectionResults_Click(object sender, EventArgs e)
    {
      bool cancel = false;
      if (this.selectionUncommitted)
      {
        cancel = this.ShowUpdateDialog();
        this.selectionUncommitted = false;
      }

      if (!cancel)
      {
        this.pnlWordList.Visible = false;
        this.pnlQuery.Visible = false;
        this.pnlGroup.Visible = false;
        this.pnlSelectionResults.Visible = true;
        this.pnlPresetAnalysis.Visible = false;
        this.pnlManageGroups.Visible = false;
      }
    }

    private void btnRunPresetAnalysis_Click(object sender, EventArgs e)
    {
      bool cancel = false;
      if (this.selectionUncommitted)
      {
        cancel = this.ShowUpdateDialog();
        this.selectionUncommitted = false;
      }
      if (!cancel)
      {
        this.pnlWordList.Visible = false;
        this.pnlQuery.Visible = false;
        this.pnlGroup.Visible = false;
        this.pnlSelectionResults.Visible = false;
        this.pnlPresetAnalysis.Visible = true;
        this.pnlManageGroups.Visible = false;
      }
    }

    private void btnManageGroups_Click(object sender, EventArgs e)
    {
      bool cancel = false;
      if (this.selectionUncommitted)
      {
        cancel = this.ShowUpdateDialog();
        this.selectionUncommitted = false;
      }
      if (!cancel)
      {
        this.pnlWordList.Visible = false;
        this.pnlQuery.Visible = false;
        this.pnlGroup.Visible = false;
        this.pnlSelectionResults.Visible = false;
        this.pnlPresetAnalysis.Visible = false;
        this.pnlManageGroups.Visible = true;
      }
    }

    /// <summary>
    /// Which screen's edits are committed depends on which panel is visible when the prompt
    /// appears, so the prompt must run before the caller changes panels, as every caller here does.
    /// On Yes, that screen's list is sent to the back end and rendered at KWIC, the results panel
    /// is shown, and true tells the caller to stop. On No, nothing is rendered and false lets the
    /// caller go on. If no selection panel is visible, Yes still switches to the results panel
    /// without rendering.
    /// </summary>
    private bool ShowUpdateDialog()
    {
      var result = MessageBox.Show("You've made a change to your selection.\r\n\r\nClick Yes if you want to update the selection results screen and view the results.\r\nClicking No will discard the results only - your changes will be retained.\r\nYou can always view the results later by clicking the button labeled 'Update Selection and View Results'.", "Update Results?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

      if (result == DialogResult.Yes)
      {
        if (this.pnlWordList.Visible)
        {
          this.UpdateResultsFromWordListScreen();
        }
        else if (this.pnlQuery.Visible)
        {
          this.UpdateResultsFromQueryScreen();
        }
        else if (this.pnlGroup.Visible)
        {
          this.UpdateResultsFromGroupScreen();
        }

        this.pnlWordList.Visible = false;
        this.pnlQuery.Visible = false;
        this.pnlGroup.Visible = false;
        this.pnlSelectionResults.Visible = true;
        this.pnlPresetAnalysis.Visible = false;
        this.pnlManageGroups.Visible = false;
        return true;
      }
      return false;
    }

    #endregion far left button events

    #region sockets server events

    /// <summary>
    /// This event is raised when a sockets client connects
    /// </summary>
    private void socketsServer_ClientConnectedEvent(object sender, SocketsClientConnectedEventArgs e)
    {
      Logger.Info("A client connected to the sockets server");

      // The server raises this event on its own thread, so the status icon is changed through the
      // marshalled update.
      this.ThreadSafeToolStripItemTooltipAndImageUpdate(slSocketsStatus, "Sockets: Connected", Resources.socketsConnectedIcon);
    }

    /// <summary>
    /// This event is raised when the sockets server encounters an error
    /// </summary>
    private void socketsServer_ErrorEvent(object sender, SocketsErrorEventArgs e)
    {
      // The readable message goes to the error log and the full exception only to debug output.
      // The icon changes to disconnected only when the server reports it is no longer connected,
      // so an error on a live connection leaves it showing connected.
      Logger.Error("The sockets server encountered an error: " + e.FriendlyMessage);
      if (e.OriginatingException != null)
      {
        Logger.Debug(e.OriginatingException.ToString());
      }

      if (this.socketsServer.Connected == false)
      {
        this.ThreadSafeToolStripItemTooltipAndImageUpdate(slSocketsStatus, "Sockets: Disconnected", Resources.socketsDisconnectedIcon);
      }
    }

    /// <summary>
    /// This event is raised when the sockets server receives a message from a connected client
    /// </summary>
    private void socketsServer_MessageReceiptEvent(object sender, SocketsMessageReceiptEventArgs e)
    {
      // Commands are answered on the same socket with RETURN_SUCCESS when the action completed, or
      // RETURN_ERROR when it threw. SYSLOG, RETURN_SUCCESS, RETURN_ERROR and EXIT send no reply.
      // Types without a case here, such as LOAD and TAG, are ignored. UI work goes through Invoke,
      // which waits for the UI thread, so a reply is sent only after the action has finished
      // there.
      switch (e.MessageType)
      {
        case SocketsMessageType.MIN: {
            Logger.Debug("SocketsMessageType.MIN received");
            try
            {
              this.MinimizeWindow();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.MIN processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.MAX: {
            Logger.Debug("SocketsMessageType.MAX received");
            try
            {
              this.MaximizeWindow();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.MAX processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.RESIZE: {
            Logger.Debug("SocketsMessageType.RESIZE received");
            try
            {
              // The arguments must be four integers in the order x, y, width and height. A missing
              // or non-numeric argument throws and is answered with RETURN_ERROR. For example,
              // "10", "20", "800", "600" moves the window to (10, 20) and sizes it to 800 by 600.
              // This matches the order the form uses in its own outgoing RESIZE.
              int x = Convert.ToInt32(e.Arguments[0]), y = Convert.ToInt32(e.Arguments[1]), width = Convert.ToInt32(e.Arguments[2]), height = Convert.ToInt32(e.Arguments[3]);

              this.ThreadSafeLocationUpdate(x, y);
              this.ThreadSafeSizeUpdate(width, height);

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.RESIZE processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.RESTORE: {
            Logger.Debug("SocketsMessageType.RESTORE received");
            try
            {
              this.RestoreWindow();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.RESTORE processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.SYSLOG: {
            Logger.Debug("SocketsMessageType.SYSLOG received");
            // The client's log line arrives wrapped in double quotes. Trim removes only those
            // surrounding quotes before the text is logged as information.
            Logger.Info(e.Arguments[0].Trim('"'));
            break;
          }
        case SocketsMessageType.RETURN_SUCCESS: {
            Logger.Debug("SocketsMessageType.RETURN_SUCCESS received");
            break;
          }
        case SocketsMessageType.RETURN_ERROR: {
            Logger.Debug("SocketsMessageType.RETURN_ERROR received");
            // The client's error text is logged. A hidden window is shown again, so that after
            // LOAD or TAG has hidden it the user is not left with no visible window.
            Logger.Error(e.Arguments[0].Trim('"'));

            if (!this.Visible)
            {
              this.ShowWindow();
            }

            break;
          }
        case SocketsMessageType.EXIT: {
            Logger.Debug("SocketsMessageType.EXIT received");

            // Close raises FormClosing, which also sends EXIT to the client. It runs on the UI
            // thread, as the window may only be closed there.
            this.Invoke(new MethodInvoker(this.Close));

            break;
          }
        case SocketsMessageType.WORDLIST: {
            Logger.Debug("SocketsMessageType.WORDLIST received");
            try
            {
              // The panel switch runs before ShowWindow, so the window appears already on the
              // requested panel. The switch goes through PerformClick, so the
              // uncommitted-selection prompt may appear. That prompt is modal, so Invoke, and with
              // it the reply to the client, waits until the user answers.
              this.ThreadSafeToolStripMenuItemClick(this.selectFromWordListToolStripMenuItem);
              this.ShowWindow();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.WORDLIST processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.QUERY: {
            Logger.Debug("SocketsMessageType.QUERY received");

            try
            {
              this.ThreadSafeToolStripMenuItemClick(this.selectFromQueryToolStripMenuItem);
              this.ShowWindow();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.QUERY processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.GROUP: {
            Logger.Debug("SocketsMessageType.GROUP received");

            try
            {
              this.ThreadSafeToolStripMenuItemClick(this.selectFromGroupToolStripMenuItem);
              this.ShowWindow();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.GROUP processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.VIEW: {
            Logger.Debug("SocketsMessageType.VIEW received");

            try
            {
              // btnViewSelectionResults is a ToolStripButton, not a menu item, so the
              // ToolStripItem variant of the click helper is used. RUN and MANAGE below do the
              // same.
              this.ThreadSafeToolStripItemClick(this.btnViewSelectionResults);
              this.ShowWindow();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.VIEW processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.RUN: {
            Logger.Debug("SocketsMessageType.RUN received");

            try
            {
              this.ThreadSafeToolStripItemClick(this.btnRunPresetAnalysis);
              this.ShowWindow();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.RUN processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.MANAGE: {
            Logger.Debug("SocketsMessageType.MANAGE received");

            try
            {
              this.ThreadSafeToolStripItemClick(this.btnManageGroups);
              this.ShowWindow();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.MANAGE processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.OPENSOURCE: {
            Logger.Debug("SocketsMessageType.OPENSOURCE received");

            try
            {
              // The path arrives in quotes. LoadText has to run on the UI thread because it
              // rebuilds the word list and group grids and sets the caption. An exception from the
              // back end propagates back through Invoke to the catch below and becomes
              // RETURN_ERROR.
              string sourceTextPath = e.Arguments[0].Trim('"');

              // Load the source text
              this.ThreadSafeLoadText(sourceTextPath);

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.OPENSOURCE processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.OPENSTRUCTURE: {
            Logger.Debug("SocketsMessageType.OPENSTRUCTURE received");

            this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());

            break;
          }
        case SocketsMessageType.OPENUSER: {
            Logger.Debug("SocketsMessageType.OPENUSER received");

            try
            {
              // Unlike OPENSOURCE, this calls the back end without marshalling to the UI thread,
              // since no control is touched.
              string userFilePath = e.Arguments[0].Trim('"');

              // Load the user file
              this.backEndEntryPoint.LoadMarkupFile(userFilePath);

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.OPENUSER processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.CLOSEUSER: {
            Logger.Debug("SocketsMessageType.CLOSEUSER received");

            try
            {
              this.backEndEntryPoint.CloseMarkupFile();

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.CLOSEUSER processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.USERCHANGED: {
            Logger.Debug("SocketsMessageType.USERCHANGED received");

            try
            {
              // This is handled the same way as OPENUSER: the markup file at the given path is
              // loaded into the back end.
              string userFilePath = e.Arguments[0].Trim('"');

              this.backEndEntryPoint.LoadMarkupFile(userFilePath);

              this.socketsServer.SendMessage(SocketsMessageType.RETURN_SUCCESS.ToString());
            }
            catch (Exception ex)
            {
              Logger.Debug("Exception caught in SocketsMessageType.USERCHANGED processing");
              Logger.Debug(ex.ToString());
              this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());
            }

            break;
          }
        case SocketsMessageType.UNRECOGNISED: {
            Logger.Debug("SocketsMessageType.UNRECOGNISED received");
            // The client receives an error reply, and nothing else is done.
            this.socketsServer.SendMessage(SocketsMessageType.RETURN_ERROR.ToString());

            break;
          }
      }
    }

    #endregion sockets server events

    #region methods that operate on the UI thread synchronously

    /// <summary>
    /// These five wrappers let the socket handlers change visibility and window state from any
    /// thread through the marshalling helpers below.
    /// </summary>
    private void HideWindow()
    {
      this.ThreadSafeShowFormToggle(false);
    }

    private void ShowWindow()
    {
      this.ThreadSafeShowFormToggle(true);
    }

    private void RestoreWindow()
    {
      this.ThreadSafeWindowStateUpdate(FormWindowState.Normal);
    }

    private void MinimizeWindow()
    {
      this.ThreadSafeWindowStateUpdate(FormWindowState.Minimized);
    }

    private void MaximizeWindow()
    {
      this.ThreadSafeWindowStateUpdate(FormWindowState.Maximized);
    }

    #endregion methods that operate on the UI thread synchronously

    #region methods that operate on the UI thread asynchronously

    private void MainWindowForm_ResizeEnd(object sender, EventArgs e)
    {
      // The event is raised only when the user ends a move or resize, so setting Location and Size
      // for an incoming RESIZE sends nothing back. The message reads like "RESIZE 10, 20, 800,
      // 600": x, y, width and height, separated by commas.
      this.socketsServer.SendMessage(SocketsMessageType.RESIZE.ToString() + String.Format(" {0}, {1}, {2}, {3}", Location.X, Location.Y, Size.Width, Size.Height));
    }

    private void MainWindowForm_SizeChanged(object sender, EventArgs e)
    {
      // avoids sending maximise message on double-click on system-menu icon, which closes the form
      if (this.Visible == true)
      {
        // Only the resulting window state is reported. Any size change while the window is in the
        // Normal state, including a drag resize, therefore sends RESTORE.
        if (WindowState == FormWindowState.Maximized)
        {
          this.socketsServer.SendMessage(SocketsMessageType.MAX.ToString());
        }
        else if (WindowState == FormWindowState.Minimized)
        {
          this.socketsServer.SendMessage(SocketsMessageType.MIN.ToString());
        }
        else if (WindowState == FormWindowState.Normal)
        {
          this.socketsServer.SendMessage(SocketsMessageType.RESTORE.ToString());
        }
      }
    }

    private void MainWindowForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // EXIT is sent on every close, whether it comes from the menu, the title bar or an EXIT
      // message from the client. The close is never cancelled here.
      this.socketsServer.SendMessage(SocketsMessageType.EXIT.ToString());
    }

    private delegate void UpdateToolStripItemTooltipAndImageCallback(ToolStripItem item, string toolTipText, Bitmap image);

    /// <summary>
    /// Every ThreadSafe method follows this pattern. From another thread, the work is marshalled
    /// with Invoke, which blocks until the UI thread has run it and rethrows its exceptions to the
    /// caller. On the UI thread, the work runs directly. Each helper needs a delegate type matching
    /// its On method's signature.
    /// </summary>
    private void ThreadSafeToolStripItemTooltipAndImageUpdate(ToolStripItem item, string toolTipText, Bitmap image)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new UpdateToolStripItemTooltipAndImageCallback(this.OnUpdateToolStripItemTooltipAndImage), new object[] { item, toolTipText, image });
      }
      else
      {
        this.OnUpdateToolStripItemTooltipAndImage(item, toolTipText, image);
      }
    }

    private void OnUpdateToolStripItemTooltipAndImage(ToolStripItem item, string toolTipText, Bitmap image)
    {
      item.ToolTipText = toolTipText;
      item.Image = image;
    }

    private delegate void UpdateWindowStateCallback(FormWindowState state);

    private void ThreadSafeWindowStateUpdate(FormWindowState state)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new UpdateWindowStateCallback(this.OnUpdateWindowState), new object[] { state });
      }
      else
      {
        this.OnUpdateWindowState(state);
      }
    }

    private void OnUpdateWindowState(FormWindowState state)
    {
      this.WindowState = state;
    }

    private delegate void UpdateLocationCallback(int x, int y);

    private void ThreadSafeLocationUpdate(int x, int y)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new UpdateLocationCallback(this.OnUpdateLocation), new object[] { x, y });
      }
      else
      {
        this.OnUpdateLocation(x, y);
      }
    }

    private void OnUpdateLocation(int x, int y)
    {
      this.Location = new System.Drawing.Point(x, y);
    }

    private delegate void UpdateSizeCallback(int width, int height);

    private void ThreadSafeSizeUpdate(int width, int height)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new UpdateSizeCallback(this.OnUpdateSize), new object[] { width, height });
      }
      else
      {
        this.OnUpdateSize(width, height);
      }
    }

    private void OnUpdateSize(int width, int height)
    {
      this.Size = new System.Drawing.Size(width, height);
    }

    private delegate void ToolStripMenuItemClickCallback(ToolStripMenuItem item);

    private void ThreadSafeToolStripMenuItemClick(ToolStripMenuItem item)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ToolStripMenuItemClickCallback(this.OnToolStripMenuItemClick), new object[] { item });
      }
      else
      {
        this.OnToolStripMenuItemClick(item);
      }
    }

    private void OnToolStripMenuItemClick(ToolStripMenuItem item)
    {
      item.PerformClick();
    }

    private delegate void ToolStripItemClickCallback(ToolStripItem item);

    private void ThreadSafeToolStripItemClick(ToolStripItem item)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ToolStripItemClickCallback(this.OnToolStripItemClick), new object[] { item });
      }
      else
      {
        this.OnToolStripItemClick(item);
      }
    }

    private void OnToolStripItemClick(ToolStripItem item)
    {
      item.PerformClick();
    }

    private delegate void ShowInTaskbarToggleCallback(bool show);

    private void ThreadSafeShowInTaskbarToggle(bool show)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ShowInTaskbarToggleCallback(this.OnShowInTaskbarToggle), new object[] { show });
      }
      else
      {
        this.OnShowInTaskbarToggle(show);
      }
    }

    private void OnShowInTaskbarToggle(bool show)
    {
      this.ShowInTaskbar = show;
    }

    // Load text for backend and UI

    private delegate void LoadTextCallback(string path);

    /// <summary>
    /// This marshals to LoadText itself rather than to a separate On method, because LoadText
    /// already does all the work.
    /// </summary>
    private void ThreadSafeLoadText(string path)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new LoadTextCallback(this.LoadText), new object[] { path });
      }
      else
      {
        this.LoadText(path);
      }
    }

    private delegate void ShowFormToggleCallback(bool show);

    private void ThreadSafeShowFormToggle(bool show)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ShowFormToggleCallback(this.OnShowFormToggle), new object[] { show });
      }
      else
      {
        this.OnShowFormToggle(show);
      }
    }

    /// <summary>
    /// Hide keeps the form and all its state, so Show brings it back with the same panel, grids and
    /// results.
    /// </summary>
    private void OnShowFormToggle(bool show)
    {
      if (show)
      {
        this.Show();
      }
      else
      {
        this.Hide();
      }
    }

    #endregion methods that operate on the UI thread asynchronously

    #region menu strip events

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Close raises FormClosing, so the client is sent EXIT here just as for any other close.
      this.Close();
    }

    private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      var dlg = new OptionsDialog();

      // The dialog reports tooltip changes through this event while it is open, so the main
      // tooltips switch on or off at once. The handler is attached to this dialog instance only.
      dlg.TooltipsOptionChangedEvent += new OptionsDialog.DisplayTooltipsOptionChangedEventHandler(optionsDialog_TooltipsOptionChangedEvent);

      dlg.ShowDialog();
    }

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      var dlg = new AboutDialog();

      dlg.ShowDialog();
    }

    private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // The relative path is resolved by PathHelper and handed to the shell, which opens the PDF
        // with its default program. Any failure, such as a missing file or no viewer, is only
        // logged as an error.
        Process.Start(PathHelper.GetFullPath("User Manual\\CATMA Analyzer User Manual.pdf"));
      }
      catch
      {
        Logger.Error("Couldn't find or open the user manual");
      }
    }

    void optionsDialog_TooltipsOptionChangedEvent(object sender, DisplayTooltipsOptionChangedEventArgs e)
    {
      // This switches every tooltip registered on ttMain at once, without removing the texts
      // themselves.
      this.ttMain.Active = e.ShowTooltips;
    }

    #endregion menu strip events

    #region startup operations

    /// <summary>
    /// The server is created, and its handlers attached, before anything can send through it.
    /// Logger and Status expose their events on the type itself, and this form subscribes to them
    /// here and never unsubscribes. Text and icons set here replace the "Starting..." values from
    /// InitializeComponent.
    /// </summary>
    private void PerformStartupOperations()
    {
      // Sockets server

      this.socketsServer = new SocketsServer();
      this.socketsServer.ClientConnectedEvent += new SocketsClientConnectedEventHandler(socketsServer_ClientConnectedEvent);
      this.socketsServer.ErrorEvent += new SocketsErrorEventHandler(socketsServer_ErrorEvent);
      this.socketsServer.MessageReceiptEvent += new SocketsMessageReceiptEventHandler(socketsServer_MessageReceiptEvent);

      // Logging

      Logger.LogMessageEvent += new Logger.LogMessageEventHandler(Logger_LogMessageEvent);

      // Status updates

      Status.OperationStartEvent += new Status.OperationStartEventHandler(Status_OperationStartEvent);
      Status.OperationStepEvent += new Status.OperationStepEventHandler(Status_OperationStepEvent);
      Status.OperationEndEvent += new Status.OperationEndEventHandler(Status_OperationEndEvent);

      // Span context from settings

      this.nudSpanContext.Value = Convert.ToDecimal(CATMA_BackEnd.Properties.Settings.Default.SpanContext);

      // Status bar

      this.slMessage.Text = "Ready";
      this.slApplicationStatus.ToolTipText = "Application: Ready";
      this.slApplicationStatus.Image = Resources.appReadyIcon;

      // Tolltips

      this.ttMain.Active = Settings.Default.HelpTooltips;
      this.ttMain.SetToolTip(this.btnWordListUpdate, Resources.hlpUpdateSelectionButton);
      this.ttMain.SetToolTip(this.btnQueryUpdate, Resources.hlpUpdateSelectionButton);
      this.ttMain.SetToolTip(this.btnGroupUpdate, Resources.hlpUpdateSelectionButton);

      this.ttMain.SetToolTip(this.dgvWordList, Resources.hlpWordListSelect);
      this.ttMain.SetToolTip(this.lblSearch, Resources.hlpWordListSearchBox);
      this.ttMain.SetToolTip(this.txtSearch, Resources.hlpWordListSearchBox);

      this.ttMain.SetToolTip(this.btnSaveQuery, Resources.hlpQuerySave);
      this.ttMain.SetToolTip(this.btnOpenQuery, Resources.hlpQueryLoad);
      this.ttMain.SetToolTip(this.lblQuery, Resources.hlpQueryInput);
      this.ttMain.SetToolTip(this.txtQuery, Resources.hlpQueryInput);
      this.ttMain.SetToolTip(this.dgvQuery, Resources.hlpQuerySelect);
      this.ttMain.SetToolTip(this.btnExecuteQuery, Resources.hlpQueryExecute);
      this.ttMain.SetToolTip(this.lblSpanContext, Resources.hlpSpanContextSetting);
      this.ttMain.SetToolTip(this.nudSpanContext, Resources.hlpSpanContextSetting);

      this.ttMain.SetToolTip(this.dgvGroups, Resources.hlpGroupSelect);
      this.ttMain.SetToolTip(this.dgvGroupContents, Resources.hlpGroupRefine);

      this.ttMain.SetToolTip(this.rtbSelectionResults, Resources.hlpSelectionResultsTextBox);
      this.ttMain.SetToolTip(this.btnExport, Resources.hlpExportSelectionResults);
      this.ttMain.SetToolTip(this.btnSaveExport, Resources.hlpExportSelectionResultsSave);

      this.ttMain.SetToolTip(this.cbWordWrap, Resources.hlpWordWrapCheckBox);
      this.ttMain.SetToolTip(this.lblContextZoom, Resources.hlpContextZoom);
      this.ttMain.SetToolTip(this.lblKwic, Resources.hlpContextZoom);
      this.ttMain.SetToolTip(this.lblVariableText, Resources.hlpContextZoom);
      this.ttMain.SetToolTip(this.lblFullText, Resources.hlpContextZoom);
      this.ttMain.SetToolTip(this.tbContextZoom, Resources.hlpContextZoom);

      this.ttMain.SetToolTip(this.lbGroups, Resources.hlpGroupList);
      this.ttMain.SetToolTip(this.btnCreateGroup, Resources.hlpCreateGroup);
      this.ttMain.SetToolTip(this.btnViewGroup, Resources.hlpViewGroup);
      this.ttMain.SetToolTip(this.btnRenameGroup, Resources.hlpRenameGroup);
      this.ttMain.SetToolTip(this.btnReplaceGroup, Resources.hlpReplaceGroup);
      this.ttMain.SetToolTip(this.btnDeleteGroup, Resources.hlpDeleteGroup);
      this.ttMain.SetToolTip(this.dgvGroupContents, Resources.hlpGroupContents);
    }

    private void MainWindowForm_Shown(object sender, EventArgs e)
    {
      // Hides the form as soon as it is first shown, so it starts invisible. It appears only when
      // a client message calls ShowWindow or a RETURN_ERROR arrives while it is hidden.
      this.Hide();
    }

    #endregion startup operations

    private void LoadText(string sourceTextPath)
    {
      // The back end must be initialised first, because both grids are filled from it. Both
      // initialisers discard their old bindings, so loading another text replaces the word list
      // and the groups outright.
      this.backEndEntryPoint.InitialiseBackend(sourceTextPath);

      this.InitialiseWordList();
      this.InitialiseGroups();

      this.Text = "CATMA Computer aided textual markup and analysis v1.1 - " + PathHelper.GetFileName(sourceTextPath);
    }

    #region utility methods for the UI

    /// <summary>
    /// Rebuilds the word-list grid in four steps: detach, clear the columns, bind a fresh sortable
    /// list of the back end's terms, then add three columns by hand. With auto generation off, only
    /// Select (bound to Selected and editable), Word (showing Key) and Frequency appear. The select
    /// buttons look up the "Select" name, and the search box finds rows by the "Key" property.
    /// </summary>
    private void InitialiseWordList()
    {
      this.wordListBindingSource.DataSource = null;
      this.dgvWordList.Columns.Clear();

      var data = new SearchableSortableBindingList<ISelectable>();
      data.AddRange(this.backEndEntryPoint.GetTermsForWordList());

      this.wordListBindingSource.DataSource = data;

      this.dgvWordList.AutoGenerateColumns = false;
      this.dgvWordList.DataSource = this.wordListBindingSource;

      var checkBoxColumn = new DataGridViewCheckBoxColumn();

      checkBoxColumn.DataPropertyName = "Selected";
      checkBoxColumn.Name = "Select";
      checkBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;

      this.dgvWordList.Columns.Add(checkBoxColumn);

      var textColumn = new DataGridViewTextBoxColumn();

      textColumn.DataPropertyName = "Key";
      textColumn.Name = "Word";
      textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
      textColumn.ReadOnly = true;

      this.dgvWordList.Columns.Add(textColumn);

      textColumn = new DataGridViewTextBoxColumn();

      textColumn.DataPropertyName = "Frequency";
      textColumn.Name = "Frequency";
      textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
      textColumn.ReadOnly = true;

      this.dgvWordList.Columns.Add(textColumn);
    }

    /// <summary>
    /// Fills two views of the same names. The management list box receives plain strings, and the
    /// selection grid receives SimpleGroup wrappers that all start unchecked, so every reload
    /// clears the user's group ticks.
    /// </summary>
    private void InitialiseGroups()
    {
      this.groupBindingSource.DataSource = null;

      this.dgvGroups.Columns.Clear();

      this.lbGroups.Items.Clear();

      var groups = new SearchableSortableBindingList<SimpleGroup>();

      var tempGroups = this.backEndEntryPoint.GetGroupNames();

      foreach (var groupName in tempGroups)
      {
        this.lbGroups.Items.Add(groupName);
        groups.Add(new SimpleGroup { Name = groupName, Selected = false });
      }

      this.groupBindingSource.DataSource = groups;

      this.dgvGroups.AutoGenerateColumns = false;
      this.dgvGroups.DataSource = this.groupBindingSource;

      var checkBoxColumn = new DataGridViewCheckBoxColumn();

      checkBoxColumn.DataPropertyName = "Selected";
      checkBoxColumn.Name = "Select";
      checkBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;

      this.dgvGroups.Columns.Add(checkBoxColumn);

      var textColumn = new DataGridViewTextBoxColumn();

      textColumn.DataPropertyName = "Name";
      textColumn.Name = "Name";
      textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
      textColumn.ReadOnly = true;

      this.dgvGroups.Columns.Add(textColumn);
    }

    /// <summary>
    /// Because of the Conditional attribute, the constructor's call to this method takes place only
    /// in builds that define DEBUG, so other builds show no test button. The orange background sets
    /// it apart from the real steps in leftMenu.
    /// </summary>
    [Conditional("DEBUG")]
    private void CreateTestControls()
    {
      this.btnTestLoadText = new ToolStripButton();
      this.btnTestLoadText.AutoSize = false;
      this.btnTestLoadText.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.btnTestLoadText.Image = global::CATMA_UI.Properties.Resources.buttonImage;
      this.btnTestLoadText.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnTestLoadText.Name = "btnTestLoadText";
      this.btnTestLoadText.Size = new System.Drawing.Size(109, 60);
      this.btnTestLoadText.Text = "Test: Load Text";
      this.btnTestLoadText.BackColor = System.Drawing.Color.Orange;
      this.btnTestLoadText.TextImageRelation = TextImageRelation.TextAboveImage;
      this.btnTestLoadText.Click += new System.EventHandler(this.btnTestLoadText_Click);

      this.leftMenu.Items.Add(this.btnTestLoadText);
    }

    #endregion utility methods for the UI

    private void btnWordListUpdate_Click(object sender, EventArgs e)
    {
      // Cleared before PerformClick for the same reason as on the group screen, so the view
      // handler does not prompt about this update.
      this.selectionUncommitted = false; //clear dirty flag
     
      this.UpdateResultsFromWordListScreen();

      this.btnViewSelectionResults.PerformClick();
    }

    /// <summary>
    /// Follows the same steps as the group and query screens, reading the word-list binding. The
    /// whole term list, ticked or not, goes to SetSelection.
    /// </summary>
    private void UpdateResultsFromWordListScreen()
    {
      this.tbContextZoom.Value = 0;

      var bindingList = ((SearchableSortableBindingList<ISelectable>)this.wordListBindingSource.List);

      var searchList = bindingList.GetList();

      this.backEndEntryPoint.SetSelection(searchList);
      var results = this.backEndEntryPoint.GetSelectionResults(ContextType.KWIC);
      this.ShowResults(results);
    }

    #region word list screen events

    private void btnWordListSelectAll_Click(object sender, EventArgs e)
    {
      foreach (DataGridViewRow row in this.dgvWordList.Rows)
      {
        row.Cells["Select"].Value = true; //the binding takes care of the underlying objects
      }
    }

    private void btnWordListSelectNone_Click(object sender, EventArgs e)
    {
      foreach (DataGridViewRow row in this.dgvWordList.Rows)
      {
        row.Cells["Select"].Value = false; //the binding takes care of the underlying objects
      }
    }

    /// <summary>
    /// Enter jumps to the row whose Key matches the search text. BindingSource.Find defers to the
    /// bound list's own search, so matching rules belong to SearchableSortableBindingList. Because
    /// the grid is bound through this source, a list index is also a row index, which is why one
    /// index serves both Rows and Position. No match leaves the grid as it was.
    /// </summary>
    private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == '\r') //Enter
      {
        if (!String.IsNullOrEmpty(this.txtSearch.Text))
        {
          int index = this.wordListBindingSource.Find("Key", this.txtSearch.Text);
          if (index >= 0)
          {
            this.dgvWordList.ClearSelection();
            this.dgvWordList.Rows[index].Selected = true;
            this.wordListBindingSource.Position = index;
          }
        }
      }
    }

    #endregion word list screen events

    private void dgvWordList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      this.selectionUncommitted = true;
    }

    private void dgvWordList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      if (this.dgvWordList.IsCurrentCellDirty)
      {
        // This is the same immediate commit as on the group grids, so each tick sets the dirty
        // flag at once.
        this.dgvWordList.CommitEdit(DataGridViewDataErrorContexts.Commit);
      }
    }

    #region manage groups screen events

    private void btnCreateGroup_Click(object sender, EventArgs e)
    {
      // The name typed in the dialog goes to the back end as entered. On success, InitialiseGroups
      // rebuilds both group views, which also clears any ticks on the group selection screen.
      var dlg = new GenericGroupDialog { Text = "Create Group", LabelText = "Please enter a name for the group:" };

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        if (this.backEndEntryPoint.CreateGroup(dlg.GroupName))
        {
          this.InitialiseGroups();
          MessageBox.Show("The group was created successfully!", "Group Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          MessageBox.Show("Failed to create the group!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void btnViewGroup_Click(object sender, EventArgs e)
    {
      // This view is read-only for one group. With nothing selected in the list, or null contents,
      // the grid keeps what it showed before. It has no Select column, so changes here never set
      // the dirty flag.
      if (this.lbGroups.SelectedIndex >= 0)
      {
        var groupContents = this.backEndEntryPoint.GetGroupContents((string)this.lbGroups.SelectedItem);

        if (groupContents != null)
        {
          this.groupManagementBindingSource.DataSource = null;
          this.dgvManageGroupContents.Columns.Clear();

          var data = new SearchableSortableBindingList<ISelectable>();
          data.AddRange(groupContents);

          this.groupManagementBindingSource.DataSource = data;

          this.dgvManageGroupContents.AutoGenerateColumns = false;
          this.dgvManageGroupContents.DataSource = this.groupManagementBindingSource;

          var textColumn = new DataGridViewTextBoxColumn();

          textColumn.DataPropertyName = "Type";
          textColumn.Name = "Type";
          textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
          textColumn.ReadOnly = true;

          this.dgvManageGroupContents.Columns.Add(textColumn);

          textColumn = new DataGridViewTextBoxColumn();

          textColumn.DataPropertyName = "Key";
          textColumn.Name = "Hit";
          textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
          textColumn.ReadOnly = true;

          this.dgvManageGroupContents.Columns.Add(textColumn);

          textColumn = new DataGridViewTextBoxColumn();

          textColumn.DataPropertyName = "Frequency";
          textColumn.Name = "Frequency";
          textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
          textColumn.ReadOnly = true;

          this.dgvManageGroupContents.Columns.Add(textColumn);
        }
      }
    }

    private void btnRenameGroup_Click(object sender, EventArgs e)
    {
      // The list box's selected name is passed as the old name. On success, both views are
      // rebuilt, so the list box loses its selection.
      if (this.lbGroups.SelectedIndex >= 0)
      {
        var dlg = new GenericGroupDialog { Text = "Rename Group", LabelText = "Please enter a new name for the group:" };

        if (dlg.ShowDialog() == DialogResult.OK)
        {
          if (this.backEndEntryPoint.RenameGroup((string)this.lbGroups.SelectedItem, dlg.GroupName))
          {
            this.InitialiseGroups();
            MessageBox.Show("The group was renamed successfully!", "Group Renamed", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            MessageBox.Show("Failed to rename the group!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
    }

    private void btnReplaceGroup_Click(object sender, EventArgs e)
    {
      if (this.lbGroups.SelectedIndex >= 0)
      {
        // Only the group's name is passed. What the group is replaced with is decided inside the
        // back end.
        if (this.backEndEntryPoint.ReplaceGroup((string)this.lbGroups.SelectedItem))
        {
          MessageBox.Show("The group was replaced successfully!", "Group Replaced", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          MessageBox.Show("Failed to replace the group!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void btnDeleteGroup_Click(object sender, EventArgs e)
    {
      if (this.lbGroups.SelectedIndex >= 0)
      {
        // On success both group views are rebuilt without the deleted name.
        if (this.backEndEntryPoint.DeleteGroup((string)this.lbGroups.SelectedItem))
        {
          this.InitialiseGroups();
          MessageBox.Show("The group was deleted successfully!", "Group Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          MessageBox.Show("Failed to delete the group!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    #endregion manage groups screen events 

    #region query screen events

    private void btnOpenQuery_Click(object sender, EventArgs e)
    {
      if (this.queryOpenDialog.ShowDialog() == DialogResult.OK)
      {
        // The reader takes ownership of the dialog's stream, so disposing it closes the file.
        using (var reader = new StreamReader(this.queryOpenDialog.OpenFile()))
        {
          this.txtQuery.Text = reader.ReadToEnd();
        }

        // Text set in code is not Modified; the loaded query is run as if it had been typed.
        this.txtQuery.Modified = true;
      }
    }

    private void btnSaveQuery_Click(object sender, EventArgs e)
    {
      if (this.querySaveDialog.ShowDialog() == DialogResult.OK)
      {
        // SaveFileDialog.OpenFile creates or truncates the file, and the query text is written
        // exactly as it stands in the box.
        using (var writer = new StreamWriter(this.querySaveDialog.OpenFile()))
        {
          writer.Write(this.txtQuery.Text);
        }
      }
    }

    /// <summary>
    /// The span context is saved first, so a changed value is stored even when the query is
    /// unchanged or fails to parse. The query is parsed only when the box is marked Modified. This
    /// method never resets that mark, so after the first edit every later click parses again.
    /// </summary>
    private void btnExecuteQuery_Click(object sender, EventArgs e)
    {
      //set span context if different to the settings value
      if (this.nudSpanContext.Value != CATMA_BackEnd.Properties.Settings.Default.SpanContext)
      {
        CATMA_BackEnd.Properties.Settings.Default.SpanContext = Convert.ToInt32(this.nudSpanContext.Value);
        CATMA_BackEnd.Properties.Settings.Default.Save();
      }

      if (this.txtQuery.Modified)
      {
        IEnumerable<ISelectable> data;

        try
        {
          data = this.backEndEntryPoint.ParseQuery(this.txtQuery.Text);
        }
        catch (Exception ex)
        {
          //Nicely format exceptions so that users can understand them
          MessageBox.Show(ex.Message, "Query Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          // A parse error shows its message and leaves the previous results grid and its ticks
          // untouched.
          return;
        }

        // A null result also leaves the previous grid in place. Otherwise the grid is rebuilt with
        // the same four-column layout as the group contents grid.
        if (data != null)
        {
          this.queryBindingSource.DataSource = null;
          this.dgvQuery.Columns.Clear();

          var binding = new SearchableSortableBindingList<ISelectable>();
          binding.AddRange(data);

          this.queryBindingSource.DataSource = binding;

          this.dgvQuery.AutoGenerateColumns = false;
          this.dgvQuery.DataSource = this.queryBindingSource;

          var checkBoxColumn = new DataGridViewCheckBoxColumn();

          checkBoxColumn.DataPropertyName = "Selected";
          checkBoxColumn.Name = "Select";
          checkBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;

          this.dgvQuery.Columns.Add(checkBoxColumn);

          var textColumn = new DataGridViewTextBoxColumn();

          textColumn.DataPropertyName = "Type";
          textColumn.Name = "Type";
          textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
          textColumn.ReadOnly = true;

          this.dgvQuery.Columns.Add(textColumn);

          textColumn = new DataGridViewTextBoxColumn();

          textColumn.DataPropertyName = "Key";
          textColumn.Name = "Hit";
          textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
          textColumn.ReadOnly = true;

          this.dgvQuery.Columns.Add(textColumn);

          textColumn = new DataGridViewTextBoxColumn();

          textColumn.DataPropertyName = "Frequency";
          textColumn.Name = "Frequency";
          textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
          textColumn.ReadOnly = true;

          this.dgvQuery.Columns.Add(textColumn);
        }
      }
    }

    private void btnQueryUpdate_Click(object sender, EventArgs e)
    {
      this.selectionUncommitted = false; //clear dirty flag

      this.UpdateResultsFromQueryScreen();

      this.btnViewSelectionResults.PerformClick();
    }

    private void UpdateResultsFromQueryScreen()
    {
      // Follows the same steps as the other screens: reset zoom to KWIC, pass the whole query
      // result list to SetSelection, then render.
      this.tbContextZoom.Value = 0;

      var bindingList = ((SearchableSortableBindingList<ISelectable>)this.queryBindingSource.List);

      var searchList = bindingList.GetList();

      this.backEndEntryPoint.SetSelection(searchList);
      var results = this.backEndEntryPoint.GetSelectionResults(ContextType.KWIC);
      this.ShowResults(results);
    }

    private void btnQuerySelectAll_Click(object sender, EventArgs e)
    {
      foreach (DataGridViewRow row in this.dgvQuery.Rows)
      {
        row.Cells["Select"].Value = true; //the binding takes care of the underlying objects
      }
    }

    private void btnQuerySelectNone_Click(object sender, EventArgs e)
    {
      foreach (DataGridViewRow row in this.dgvQuery.Rows)
      {
        row.Cells["Select"].Value = false; //the binding takes care of the underlying objects
      }
    }

    /// <summary>
    /// Shared by txtQuery and nudSpanContext. Plain Enter runs the query, while Enter with a
    /// modifier such as Shift still reaches the multiline box as a new line. SuppressKeyPress stops
    /// a plain Enter from also being inserted.
    /// </summary>
    private void txtQuery_spanContext_KeyDown(object sender, KeyEventArgs e)
    {
      if (ModifierKeys == Keys.None && e.KeyCode == Keys.Return)
      {
        this.btnExecuteQuery.PerformClick();
        e.SuppressKeyPress = true;
      }
    }

    private void dgvQuery_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      this.selectionUncommitted = true;
    }

    private void dgvQuery_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      if (this.dgvQuery.IsCurrentCellDirty)
      {
        this.dgvQuery.CommitEdit(DataGridViewDataErrorContexts.Commit);
      }
    }

    #endregion query screen events

    #region status events from the backend

    /// <summary>
    /// These events come from back-end work, so each update is marshalled. The step is 1, set in
    /// InitializeComponent, so MaxValue is the number of OperationStepEvent calls that fill the
    /// bar. For example, MaxValue 50 fills it after 50 steps.
    /// </summary>
    private void Status_OperationStartEvent(OperationStartEventArgs e)
    {
      this.ThreadSafeToolStripItemTooltipAndImageUpdate(this.slApplicationStatus, "Application: Busy", Resources.appBusyIcon);
      this.ThreadSafeToolStripProgressBarValueAndMaxValueUpdate(this.pbProgress, 0, e.MaxValue);
      this.ThreadSafeToolStripItemTextUpdate(this.slMessage, String.Format("Current operation: {0}", e.Name));
    }

    private void Status_OperationStepEvent()
    {
      this.ThreadSafeToolStripProgressBarPerformStep(this.pbProgress);
    }

    /// <summary>
    /// Null is passed as the maximum, so only the value resets. The last maximum stays until the
    /// next start event replaces it.
    /// </summary>
    private void Status_OperationEndEvent()
    {
      this.ThreadSafeToolStripItemTooltipAndImageUpdate(this.slApplicationStatus, "Application: Ready", Resources.appReadyIcon);
      this.ThreadSafeToolStripProgressBarValueAndMaxValueUpdate(this.pbProgress, 0, null);
      this.ThreadSafeToolStripItemTextUpdate(this.slMessage, "Ready");
    }

    #endregion status events from the backend

    #region logging events from the backend

    private void Logger_LogMessageEvent(LogMessageEventArgs e)
    {
      this.ThreadSafePrependToSysLog(e.Message);
    }

    private delegate void PrependToSysLogCallback(string text);

    private void ThreadSafePrependToSysLog(string text)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new PrependToSysLogCallback(this.OnPrependToSysLog), new object[] { text });
      }
      else
      {
        this.OnPrependToSysLog(text);
      }
    }

    /// <summary>
    /// Puts the newest message on top. An array one longer than the current lines gets the text
    /// first and the old lines after it, then is cut to 100 entries, dropping the oldest. For
    /// example, with 100 lines showing, a new message makes 101 and the bottom line is lost.
    /// </summary>
    private void OnPrependToSysLog(string text)
    {
      var temp = new string[this.rtbLog.Lines.Length + 1];
      temp[0] = text;
      Array.Copy(this.rtbLog.Lines, 0, temp, 1, this.rtbLog.Lines.Length);
      if (temp.Length > 100)
      {
        Array.Resize(ref temp, 100);
      }
      this.rtbLog.Lines = temp;
    }

    #endregion logging events from the backend

    #region utility methods relating to UI updates

    private delegate void UpdateToolStripItemTextCallback(ToolStripItem item, String text);

    private void ThreadSafeToolStripItemTextUpdate(ToolStripItem item, string text)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new UpdateToolStripItemTextCallback(this.OnUpdateToolStripItemText), new object[] { item, text });
      }
      else
      {
        this.OnUpdateToolStripItemText(item, text);
      }
    }

    private void OnUpdateToolStripItemText(ToolStripItem item, string text)
    {
      item.Text = text;
    }

    private delegate void UpdateToolStripProgressBarValueAndMaxValue(ToolStripProgressBar pb, int? value, int? maxValue);

    private void ThreadSafeToolStripProgressBarValueAndMaxValueUpdate(ToolStripProgressBar pb, int? value, int? maxValue)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new UpdateToolStripProgressBarValueAndMaxValue(this.OnToolStripProgressBarValueAndMaxValueUpdate), new object[] { pb, value, maxValue });
      }
      else
      {
        this.OnToolStripProgressBarValueAndMaxValueUpdate(pb, value, maxValue);
      }
    }

    /// <summary>
    /// Either argument may be null to leave that property unchanged. Value is applied before
    /// Maximum, so it must fit the bar's current range; callers here pass only 0.
    /// </summary>
    private void OnToolStripProgressBarValueAndMaxValueUpdate(ToolStripProgressBar pb, int? value, int? maxValue)
    {
      if (value != null)
      {
        pb.Value = (int)value;
      }
      if (maxValue != null)
      {
        pb.Maximum = (int)maxValue;
      }
    }

    private delegate void ToolStripProgressBarPerformStep(ToolStripProgressBar pb);

    private void ThreadSafeToolStripProgressBarPerformStep(ToolStripProgressBar pb)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ToolStripProgressBarPerformStep(this.OnToolStripProgressBarPerformStep), new object[] { pb });
      }
      else
      {
        this.OnToolStripProgressBarPerformStep(pb);
      }
    }

    private void OnToolStripProgressBarPerformStep(ToolStripProgressBar pb)
    {
      // Advances the bar by its Step of 1. ProgressBar stops at Maximum rather than going past it.
      pb.PerformStep();
    }

    #endregion utility methods relating to UI updates
  }
}
