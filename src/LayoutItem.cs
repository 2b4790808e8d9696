/*
 * Wraps a virtual measurement as a bindable row for an editor list, exposing its names and its
 * flags as yes/no text, and raising PropertyChanged when either stored value is replaced. When
 * clone is set, the constructor stores the result of bmwd instead of the passed measurement.
 * Deletability follows from the used-in-layout flag, and every label property reads the stored
 * measurement each time it is read.
 */
using System.ComponentModel;

public sealed partial class LayoutItem : INotifyPropertyChanged
{
    private bool isUsedInTheLayout;
    private VirtualMeasurement clonedVirtualMeasurement;

    public LayoutItem(VirtualMeasurement measurement, bool isUsed, bool clone)
    {
        ClonedVirtualMeasurement = clone ? measurement.bmwd() : measurement;
        IsUsedInTheLayout = isUsed;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public bool IsUsedInTheLayout
    {
        get => this.isUsedInTheLayout;
        set
        {
            // Notification is raised on every assignment, even when the new value equals the old
            // one.
            isUsedInTheLayout = value;
            __n59a7d2b94ae846d7a10b5b7e(StringTable.vqk(2071439084));
        }
    }

    public VirtualMeasurement ClonedVirtualMeasurement
    {
        get => this.clonedVirtualMeasurement;
        set
        {
            clonedVirtualMeasurement = value;
            __n59a7d2b94ae846d7a10b5b7e(StringTable.vqk(2071438996));
        }
    }

    /// <summary>
    /// A measurement that no layout uses may be deleted.
    /// </summary>
    public bool VirtualMeasurementCanBeDeleted => !IsUsedInTheLayout;

    /// <summary>
    /// The editor list's columns: valid (named and parsed), its flags as yes/no text, its names.
    /// </summary>
    public bool IsValid => ClonedVirtualMeasurement.IsReactive;

    public string IsActualLabelText => LabelText(ClonedVirtualMeasurement.IsActual);

    public string IsReactiveLabelText => LabelText(ClonedVirtualMeasurement.IsReactive);

    public string IsDeletableLabelText => LabelText(VirtualMeasurementCanBeDeleted);

    public string VirtualMeasurementName => ClonedVirtualMeasurement.virtualMeasurementName;

    public string VirtualMeasurementDisplayName => ClonedVirtualMeasurement.virtualMeasurementDisplayName;

    /// <summary>
    /// The labels are German yes/no text: true gives ja and false gives nein.
    /// </summary>
    private static string LabelText(bool value) => value ? "ja" : "nein";

    private void __n59a7d2b94ae846d7a10b5b7e(string propertyName)
    {
        // The null-conditional call raises nothing when no handler is subscribed.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
