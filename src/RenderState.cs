using System.Windows;
using System.Windows.Media;

public sealed partial class RenderState : UIElement
{
    private Visual child;

    /// <summary>
    /// Count and lookup both come from CurrentChild, so there is zero or one child.
    /// </summary>
    protected override int VisualChildrenCount
    {
        get { return CurrentChild() != null ? 1 : 0; }
    }

    protected override Visual GetVisualChild(int index)
    {
        return CurrentChild();
    }
}
