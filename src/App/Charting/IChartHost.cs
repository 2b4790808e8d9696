using System.Windows.Input;

namespace App.Charting
{
    /// <summary>
    /// What the canvas asks of every widget, and of the host frame around it. The widgets name
    /// these members each in their own way; each maps them at its end. The second names that
    /// some callers use stand at the bottom and lead to the same members.
    /// </summary>
    public interface IChartHost
    {
        double GetMinimumHeight();

        double GetMinimumWidth();

        string GetTitle();

        void SetTitle(string title);

        void SetBounds(double left, double top, double width, double height);

        /// <summary>Hands the widget the latest samples (or, for charts, the series snapshots).</summary>
        void SetChildValue(object value);

        /// <summary>The widget's settings as JSON, read back by its string constructor.</summary>
        string Serialize();

        /// <summary>The characteristics or measurements that the widget shows.</summary>
        string[] GetChildUnitNames();

        string[] GetLabelKeys();

        LayoutKind GetLayoutKind();

        void ForwardKeyDown(object sender, KeyEventArgs e);

        void ForwardTextInput(object sender, TextCompositionEventArgs e);

        void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value);

        void Detach();

        void SetSelectedIndex(int index);

        void SetSelected(bool selected);

        HitTester.LayoutMode GetViewMode();

        /// <summary>Reloads the widget's predefined settings for a layout group and tab.</summary>
        void Reload(string first = null, string second = null);

        double GetMinHeight() => GetMinimumHeight();

        double GetMinWidth() => GetMinimumWidth();

        LayoutKind GetKind() => GetLayoutKind();

        LayoutKind GetDisplayMode() => GetLayoutKind();

        void UpdateData(object value) => SetChildValue(value);

        string GetSettingsJson() => Serialize();

        string GetLabel() => GetTitle();

        string[] GetCharacteristicNames() => GetChildUnitNames();

        string[] GetParameterNames() => GetChildUnitNames();

        void HandleKeyDown(object sender, KeyEventArgs e) => ForwardKeyDown(sender, e);

        void ApplySize(double left, double top, double width, double height) => SetBounds(left, top, width, height);

        void ClearAll() => Detach();

        void UpdateItemTexts(string first = null, string second = null) => Reload(first, second);
    }
}
