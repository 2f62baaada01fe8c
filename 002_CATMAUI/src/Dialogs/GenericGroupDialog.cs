namespace CATMA_UI
{
  /// <summary>
  /// Asks for a group name; the caller sets the title (Text) and the prompt (LabelText).
  /// </summary>
  public class GenericGroupDialog : TextPromptDialog
  {
    public string LabelText
    {
      get { return this.PromptText; }
      set { this.PromptText = value; }
    }

    public string GroupName
    {
      get { return this.InputText; }
    }
  }
}
