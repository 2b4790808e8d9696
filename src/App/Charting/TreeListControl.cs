using System.Windows.Controls;

/// <summary>
/// The parameter browser's tree of groups and items.
/// </summary>
public class TreeListControl : UserControl
{
}
