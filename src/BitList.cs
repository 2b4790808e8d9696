using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using App.Charting;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

public sealed partial class BitList : INotifyPropertyChanged
{
    public BitList(List<BitItem> x)
    {
        // The incoming list is copied, so later changes to x are not seen by Bits.
        this.Bits = new ObservableCollection<BitItem>(x);
    }

    public ObservableCollection<BitItem> Bits
    {
        get
        {
            return this.bits;
        }
        set
        {
            // Replacing the whole collection raises PropertyChanged so bindings pick up the new
            // instance. Edits inside the collection are reported by the collection itself.
            this.bits = value;
            this.OnPropertyChanged(StringTable.vqk(2070961981));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private ObservableCollection<BitItem> bits;

    private void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
