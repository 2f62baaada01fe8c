namespace CATMA_UI
{
  /// <summary>
  /// A row of the group selection grid.
  /// </summary>
  public class SimpleGroup
  {
    public string Name { get; set; }

    public bool Selected { get; set; }
  }
}
