/*
 * Holds one bit cell for charting: its position number, its text, an enabled flag, a three-state
 * collapsed flag and a brush, and tells bound views when any of them changes. Each property setter
 * stores the value, then raises PropertyChanged with that property's name, so bindings refresh one
 * property at a time. The static brushes form a palette shared by all instances.
 */
using App.Charting;
using System.ComponentModel;
using System.Windows.Media;

namespace App.Charting
{
    public sealed class BitItem : INotifyPropertyChanged
    {
        /// <summary>
        /// These are public, writable static fields, so reassigning one changes the brush every
        /// later reader sees across all instances; the three custom colors are built from RGB
        /// bytes.
        /// </summary>
        public static Brush AccentBrush = BrushFactory.CreateBrush(System.Windows.Media.Color.FromRgb(61, 133, 198));
        public static Brush WarningBrush = BrushFactory.CreateBrush(System.Windows.Media.Color.FromRgb(255, 155, 0));
        public static Brush InfoBrush = BrushFactory.CreateBrush(System.Windows.Media.Color.FromRgb(159, 197, 232));
        public static Brush GrayBrush = Brushes.DimGray;
        public static Brush TransparentBrush = Brushes.Transparent;
        public static Brush RedBrush = Brushes.Red;
        public static Brush DefaultBrush = Brushes.White;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            // With no subscribers the handler is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private int bitOrderNumber;
        private string bit;
        private bool isEnabled;
        private bool? isCollapsed;
        private Brush color;

        /// <summary>
        /// A free slot: enabled and not collapsed.
        /// </summary>
        public BitItem(int bitOrderNumber, string bit)
            : this(bitOrderNumber, bit, true, null)
        {
        }

        /// <summary>
        /// Color is not set here, so it stays null until assigned.
        /// </summary>
        public BitItem(int bitOrderNumber, string bit, bool isEnabled, bool? isCollapsed)
        {
            BitOrderNumber = bitOrderNumber;
            // A null bit is stored as an empty string, but the Bit setter itself stores null as
            // given.
            Bit = bit ?? string.Empty;
            IsEnabled = isEnabled;
            IsCollapsed = isCollapsed;
        }

        public int BitOrderNumber
        {
            get => bitOrderNumber;
            set
            {
                // There is no equality check, so assigning the current value still raises the
                // event.
                bitOrderNumber = value;
                RaisePropertyChanged(nameof(BitOrderNumber));
            }
        }

        public string Bit
        {
            get => bit;
            set
            {
                bit = value;
                RaisePropertyChanged(nameof(Bit));
            }
        }

        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                RaisePropertyChanged(nameof(IsEnabled));
            }
        }

        public bool? IsCollapsed
        {
            get => isCollapsed;
            set
            {
                isCollapsed = value;
                RaisePropertyChanged(nameof(IsCollapsed));
            }
        }

        public Brush Color
        {
            get => color;
            set
            {
                color = value;
                RaisePropertyChanged(nameof(Color));
            }
        }
    }
}
