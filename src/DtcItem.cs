/*
 * Wraps a NamedEntry and its status flags for data binding. It derives a brush and a description
 * text from the status and raises PropertyChanged through __n7fcdda006b56a4835049deaa every time
 * any property is set, even to the value it already holds.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;

public sealed partial class DtcItem : INotifyPropertyChanged
{
    private App.Charting.DtcStatusFlags status;
    private NamedEntry originalDtc;
    private SolidColorBrush color;
    private string statusDescription;
    private bool isCriticalDtc;

    /// <summary>
    /// Status is set last because its setter reads OriginalDTC and IsCriticalDtc to build the
    /// description. If it were set first, OriginalDTC would still be null and the concatenation
    /// would throw.
    /// </summary>
    public DtcItem(NamedEntry dtc, App.Charting.DtcStatusFlags status, bool isCritical)
    {
        OriginalDTC = dtc;
        IsCriticalDtc = isCritical;
        Status = status;
    }

    public App.Charting.DtcStatusFlags Status
    {
        get { return status; }
        set
        {
            status = value;
            // The Status event fires before the Color and StatusDescription events that follow
            // from it, so a listener reading StatusDescription at that point still sees the old
            // text.
            __n7fcdda006b56a4835049deaa(StringTable.vqk(2070961099));
            string description = ResponseCacheTables.zeu(1440738480) + OriginalDTC.il1I11iIIII1 + ResponseCacheTables.zeu(1225363588);
            // The checks use exact equality, so a value carrying any other combination of bits,
            // including both of these, falls through to black.
            if (status == App.Charting.DtcStatusFlags.DtcPendingBit)
            {
                Color = Brushes.Orange;
                description += ResponseCacheTables.zeu(891916037);
            }
            else if (status == App.Charting.DtcStatusFlags.DtcConfirmedFailedBit)
            {
                Color = Brushes.Red;
                // The critical flag changes only the text added for a confirmed failure, not the
                // brush.
                description = description + ResponseCacheTables.zeu(730835460) + (IsCriticalDtc ? ResponseCacheTables.zeu(687781241) : ResponseCacheTables.zeu(1661082195));
            }
            else
            {
                Color = Brushes.Black;
            }
            // Every branch gets this second line from EnumDescriptions.abmn, placed after a
            // platform newline.
            description = description + Environment.NewLine + EnumDescriptions.abmn(status, false);
            StatusDescription = description;
        }
    }

    public string StatusDescription
    {
        get { return statusDescription; }
        set
        {
            statusDescription = value;
            __n7fcdda006b56a4835049deaa(StringTable.vqk(2070961092));
        }
    }

    public SolidColorBrush Color
    {
        get { return color; }
        set
        {
            color = value;
            __n7fcdda006b56a4835049deaa(StringTable.vqk(2070961921));
        }
    }

    public NamedEntry OriginalDTC
    {
        get { return originalDtc; }
        set
        {
            originalDtc = value;
            __n7fcdda006b56a4835049deaa(StringTable.vqk(2070961132));
        }
    }

    public bool IsCriticalDtc
    {
        get { return isCriticalDtc; }
        set
        {
            isCriticalDtc = value;
            __n7fcdda006b56a4835049deaa(StringTable.vqk(2070961042));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The null-conditional means nothing happens when no handler is attached.
    /// </summary>
    private void __n7fcdda006b56a4835049deaa(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
