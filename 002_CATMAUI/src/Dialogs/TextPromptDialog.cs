/*
 * Base for the one-line prompt dialogs, with a label, a text box, and OK and Cancel buttons.
 * Subclasses such as the find and group dialogs set the title and the prompt through PromptText
 * and read the typed text through InputText. Both members are protected, so callers see only what
 * a subclass exposes. Enter and Escape trigger OK and Cancel through AcceptButton and
 * CancelButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CATMA_UI
{
  /// <summary>
  /// A small modal dialog that asks for one line of text, with OK and Cancel.
  /// </summary>
  public class TextPromptDialog : Form
  {
    private readonly Label lblPrompt = new Label();
    private readonly TextBox txtInput = new TextBox();

    public TextPromptDialog()
    {
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.StartPosition = FormStartPosition.CenterParent;
      this.MinimizeBox = false;
      this.MaximizeBox = false;
      this.ShowInTaskbar = false;
      this.ClientSize = new Size(320, 100);

      this.lblPrompt.Name = "lblPrompt";
      this.lblPrompt.SetBounds(12, 12, 296, 20);
      this.txtInput.Name = "txtInput";
      this.txtInput.SetBounds(12, 36, 296, 20);

      var btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
      btnOK.SetBounds(152, 66, 75, 23);
      var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
      btnCancel.SetBounds(233, 66, 75, 23);

      this.Controls.AddRange(new Control[] { this.lblPrompt, this.txtInput, btnOK, btnCancel });
      this.AcceptButton = btnOK;
      this.CancelButton = btnCancel;
    }

    protected string PromptText
    {
      get { return this.lblPrompt.Text; }
      set { this.lblPrompt.Text = value; }
    }

    protected string InputText
    {
      // The text is returned however the dialog was closed; callers must check DialogResult to
      // tell OK from Cancel.
      get { return this.txtInput.Text; }
    }
  }
}
