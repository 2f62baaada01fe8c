using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CATMA_UI.Helpers
{
  /// <summary>
  /// A binding list that the grids sort by a column header and that BindingSource.Find searches:
  /// an item matches when the property's text equals the key, case ignored. Its columns are the
  /// properties of T, whatever class each item is, so terms and phrases share one grid.
  /// </summary>
  public class SearchableSortableBindingList<T> : BindingList<T>, ITypedList
  {
    private bool isSorted;
    private PropertyDescriptor sortProperty;
    private ListSortDirection sortDirection;

    public void AddRange(IEnumerable<T> items)
    {
      foreach (T item in items)
      {
        this.Add(item);
      }
    }

    /// <summary>
    /// The list behind the binding, in its current order.
    /// </summary>
    public List<T> GetList()
    {
      return (List<T>)this.Items;
    }

    public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
    {
      return TypeDescriptor.GetProperties(typeof(T));
    }

    public string GetListName(PropertyDescriptor[] listAccessors)
    {
      return typeof(T).Name;
    }

    protected override bool SupportsSortingCore
    {
      get { return true; }
    }

    protected override bool SupportsSearchingCore
    {
      get { return true; }
    }

    protected override bool IsSortedCore
    {
      get { return this.isSorted; }
    }

    protected override PropertyDescriptor SortPropertyCore
    {
      get { return this.sortProperty; }
    }

    protected override ListSortDirection SortDirectionCore
    {
      get { return this.sortDirection; }
    }

    protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
    {
      int sign = direction == ListSortDirection.Ascending ? 1 : -1;
      this.GetList().Sort((a, b) => sign * Comparer.Default.Compare(prop.GetValue(a), prop.GetValue(b)));

      this.isSorted = true;
      this.sortProperty = prop;
      this.sortDirection = direction;
      this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
    }

    protected override void RemoveSortCore()
    {
      this.isSorted = false;
      this.sortProperty = null;
    }

    protected override int FindCore(PropertyDescriptor prop, object key)
    {
      string text = Convert.ToString(key);
      for (int i = 0; i < this.Count; i++)
      {
        if (string.Equals(Convert.ToString(prop.GetValue(this[i])), text, StringComparison.OrdinalIgnoreCase))
        {
          return i;
        }
      }
      return -1;
    }
  }
}
