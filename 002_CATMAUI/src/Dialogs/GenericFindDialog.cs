namespace CATMA_UI
{
  /// <summary>
  /// Asks for the text to find in the selection results.
  /// </summary>
  public class GenericFindDialog : TextPromptDialog
  {
    public GenericFindDialog()
    {
      this.Text = "Find";
      this.PromptText = "Find what:";
    }

    public string TextToFind
    {
      get { return this.InputText; }
    }
  }
}
