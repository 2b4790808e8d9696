using System.Windows;
using System.Windows.Controls;

namespace App.Charting
{
    /// <summary>
    /// A list-view column that GridViewSorting can sort by: SortMemberPath names the property of
    /// the items that a click on the column's header sorts on; a column without one is not sorted.
    /// </summary>
    public sealed class SortableColumn : GridViewColumn
    {
        public static readonly DependencyProperty SortMemberPathProperty =
            DependencyProperty.Register(nameof(SortMemberPath), typeof(string), typeof(SortableColumn), new PropertyMetadata(null));

        public string SortMemberPath
        {
            get { return (string)GetValue(SortMemberPathProperty); }
            set { SetValue(SortMemberPathProperty, value); }
        }
    }
}
