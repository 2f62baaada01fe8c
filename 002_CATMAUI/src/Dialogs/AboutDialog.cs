/*
 * Builds a fixed-size about box in code, holding a two-line label and one OK button. That button
 * is both the accept and the cancel button. Enter, Escape and a click all close the dialog with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CATMA_UI
{
  public class AboutDialog : Form
  {
    public AboutDialog()
    {
      this.Text = "About CATMA";
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.StartPosition = FormStartPosition.CenterParent;
      this.MinimizeBox = false;
      this.MaximizeBox = false;
      this.ShowInTaskbar = false;
      this.ClientSize = new Size(360, 100);

      var lblAbout = new Label { Name = "lblAbout", Text = "CATMA Computer aided textual markup and analysis\r\nVersion 1.1" };
      lblAbout.SetBounds(12, 12, 336, 44);

      var btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
      btnOK.SetBounds(273, 66, 75, 23);

      this.Controls.AddRange(new Control[] { lblAbout, btnOK });
      this.AcceptButton = btnOK;
      this.CancelButton = btnOK;
    }
  }
}
