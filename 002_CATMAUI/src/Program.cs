/*
 * Starts the UI by running the main window's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace CATMA_UI
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.Run(new MainWindowForm());
    }
  }
}
