/*
 * Lets the user switch help tooltips on or off and tells listeners at once. The checkbox starts
 * from the saved HelpTooltips setting. Each change writes and saves the setting, then raises
 * TooltipsOptionChangedEvent with the new state, so the choice stays saved even if the dialog is
 * closed with Escape. The single Close button acts as both the accept and the cancel button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CATMA_UI.Properties;

namespace CATMA_UI
{
  public class DisplayTooltipsOptionChangedEventArgs : EventArgs
  {
    public DisplayTooltipsOptionChangedEventArgs(bool showTooltips)
    {
      this.ShowTooltips = showTooltips;
    }

    public bool ShowTooltips { get; private set; }
  }

  /// <summary>
  /// The help tooltips option takes effect and is saved as soon as it is ticked or unticked.
  /// </summary>
  public class OptionsDialog : Form
  {
    public delegate void DisplayTooltipsOptionChangedEventHandler(object sender, DisplayTooltipsOptionChangedEventArgs e);

    public event DisplayTooltipsOptionChangedEventHandler TooltipsOptionChangedEvent;

    private readonly CheckBox cbHelpTooltips = new CheckBox();

    public OptionsDialog()
    {
      this.Text = "Options";
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.StartPosition = FormStartPosition.CenterParent;
      this.MinimizeBox = false;
      this.MaximizeBox = false;
      this.ShowInTaskbar = false;
      this.ClientSize = new Size(260, 80);

      this.cbHelpTooltips.Name = "cbHelpTooltips";
      this.cbHelpTooltips.Text = "Show help tooltips";
      this.cbHelpTooltips.SetBounds(12, 12, 236, 24);
      // Checked is set before the handler is attached on the next line, so loading the initial
      // value neither saves the setting nor raises the event.
      this.cbHelpTooltips.Checked = Settings.Default.HelpTooltips;
      this.cbHelpTooltips.CheckedChanged += new EventHandler(this.cbHelpTooltips_CheckedChanged);

      var btnClose = new Button { Name = "btnClose", Text = "Close", DialogResult = DialogResult.OK };
      btnClose.SetBounds(173, 46, 75, 23);

      this.Controls.AddRange(new Control[] { this.cbHelpTooltips, btnClose });
      this.AcceptButton = btnClose;
      this.CancelButton = btnClose;
    }

    private void cbHelpTooltips_CheckedChanged(object sender, EventArgs e)
    {
      Settings.Default.HelpTooltips = this.cbHelpTooltips.Checked;
      Settings.Default.Save();

      // With no subscriber the event field is null; the setting has already been saved either way.
      if (this.TooltipsOptionChangedEvent != null)
      {
        this.TooltipsOptionChangedEvent(this, new DisplayTooltipsOptionChangedEventArgs(this.cbHelpTooltips.Checked));
      }
    }
  }
}
