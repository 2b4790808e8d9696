using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxroTec.Models.CanConfiguration;
using IxroTec.Models.CanConfiguration.Enums;

namespace App.Charting
{
    /// <summary>
    /// Bit chart user control is user interface, that allows to parse value (for example of can signal) within 64-bit structure.
    /// </summary>
    public sealed partial class BitLayoutEditor : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Registers the SelectedCanMessage dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedCanMessageProperty = DependencyProperty.Register("SelectedCanMessage", typeof(CanMessage), typeof(BitLayoutEditor), new PropertyMetadata(new PropertyChangedCallback(OnSelectedCanMessageChanged)));

        private ObservableCollection<BitItem> bits;
        private ObservableCollection<ByteGroup> bytes;

        private ByteOrder byteOrder;

        public BitLayoutEditor()
        {
            InitializeComponent();
            ByteOrderType = ByteOrder.LittleEndian;
        }

        /// <summary>
        /// Occurs when one or more of user control properties are changed or recalculated.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Fires an event about changing a property value for any subscribers.
        /// </summary>
        /// <param name="propertyName">CanMessage property name</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets or sets selected CAN message.
        /// </summary>
        public CanMessage SelectedCanMessage
        {
            get { return (CanMessage)GetValue(SelectedCanMessageProperty); }
            set { SetValue(SelectedCanMessageProperty, value); OnPropertyChanged("SelectedCanMessage"); }
        }

        /// <summary>
        /// Subscribes to changes of SelectedCanMessage and refreshes bits of user control.
        /// </summary>
        protected void RefreshAll()
        {
            // Handlers are attached to the current message and to each of its measurements on
            // every change of SelectedCanMessage.
            SubscribeToChanges();
            RefreshBits();
        }

        /// <summary>
        /// Fires innert event about changing of SelectedCanMessage dependency property.
        /// </summary>
        private static void OnSelectedCanMessageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is BitLayoutEditor uc && uc != null)
            {
                if (e.OldValue is CanMessage oldMessage)
                    uc.UnsubscribeFromChanges(oldMessage);
                uc.RefreshAll();
            }
        }

        /// <summary>
        /// Gets or sets collection of bytes of user control.
        /// </summary>
        public ObservableCollection<ByteGroup> Bytes
        {
            get { return bytes; }
            set { bytes = value; OnPropertyChanged("Bytes"); }
        }

        /// <summary>
        /// Gets or sets type of byte order in user control.
        /// </summary>
        public ByteOrder ByteOrderType
        {
            get { return byteOrder; }
            // Changing the byte order rebuilds the grid immediately. It raises notifications for
            // the property and the bit header numbers, and also for ByteOrder and ByteOrders.
            set { byteOrder = value; OnPropertyChanged("ByteOrder"); OnPropertyChanged("ByteOrderType"); OnPropertyChanged("ByteOrders"); OnPropertyChanged("BitsHeaderNumbers"); RefreshBits(); }
        }

        /// <summary>
        /// Gets collection of string names of byte orders.
        /// </summary>
        public Dictionary<Enum, string> ByteOrders
        {
            get { return EnumDescriptions.GetDisplayValueMap<ByteOrder>(); }
        }

        /// <summary>
        /// Gets or sets collection of numeric values of bytes (from 0 to 7).
        /// </summary>
        public ObservableCollection<int> BytesHeaderNumbers
        {
            get { return GetBytesHeaderNumbers(); }
        }

        /// <summary>
        /// Gets or sets collection of numeric values of bits (depending on byte order).
        /// </summary>
        public ObservableCollection<int> BitsHeaderNumbers
        {
            get { return GetBitsHeaderNumbers(); }
        }

        private ObservableCollection<int> GetBitsHeaderNumbers()
        {
            // The bit header is reversed for Motorola order to match the mirrored slot numbers that
            // InitializeBits uses.
            return ByteOrderType == ByteOrder.BigEndian
                ? new ObservableCollection<int> { 7, 6, 5, 4, 3, 2, 1, 0 }
                : new ObservableCollection<int> { 0, 1, 2, 3, 4, 5, 6, 7 };
        }

        private ObservableCollection<int> GetBytesHeaderNumbers()
        {
            return new ObservableCollection<int> { 0, 1, 2, 3, 4, 5, 6, 7 };
        }

        /// <summary>
        /// Splits collection of bits into collections of 8 bits.
        /// </summary>
        private void SplitBitsIntoBytes()
        {
            Bytes = new ObservableCollection<ByteGroup>();
            int step = 8;

            // Runs eight times and produces eight groups of eight bits each. The variable s is
            // used only to count the loop.
            for (int i = 0, s = 1; s <= step * 8; s += step)
            {
                Bytes.Add(new ByteGroup(Bits.Skip(i).Take(step).ToList()));
                i += step;
            }
        }

        /// <summary>
        /// Gets or sets collection of raw structures of 64 bits of user control.
        /// </summary>
        public ObservableCollection<BitItem> Bits
        {
            get { return bits; }
            // Setting Bits regroups them into Bytes right away, so the two collections stay in
            // step.
            set { bits = value; OnPropertyChanged("Bits"); SplitBitsIntoBytes(); }
        }

        /// <summary>
        /// Subscribes to changing of different properties.
        /// </summary>
        private void SubscribeToChanges()
        {
            if (SelectedCanMessage != null)
            {
                // Existing handlers are removed first, so a message that is selected again keeps
                // a single handler.
                UnsubscribeFromChanges(SelectedCanMessage);
                SelectedCanMessage.PropertyChanged += SelectedCanMessage_PropertyChanged;
                SelectedCanMessage.Measurements.CollectionChanged += Measurements_CollectionChanged;

                foreach (var measurement in SelectedCanMessage.Measurements)
                {
                    measurement.PropertyChanged += Measurement_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Removes handlers attached to the given message and its measurements.
        /// </summary>
        private void UnsubscribeFromChanges(CanMessage message)
        {
            message.PropertyChanged -= SelectedCanMessage_PropertyChanged;
            if (message.Measurements == null)
                return;

            message.Measurements.CollectionChanged -= Measurements_CollectionChanged;
            foreach (var measurement in message.Measurements)
            {
                measurement.PropertyChanged -= Measurement_PropertyChanged;
            }
        }

        /// <summary>
        /// Returns whether a measurement runs outside the 64-bit grid.
        /// </summary>
        private bool IsOutOfGrid(CanConfigMeasurement measurement)
        {
            if (measurement.ByteOrder == ByteOrder.BigEndian)
            {
                int start = GetMotorolaBitIndex(measurement.StartPosition);
                return start > 63 || start - measurement.Width + 1 < 0;
            }

            return measurement.StartPosition + measurement.Width > 64;
        }

        /// <summary>
        /// Fills user control with default values of current byte order (like all bits are off).
        /// </summary>
        private void InitializeBits()
        {
            List<BitItem> bitsList = new List<BitItem>();

            if (ByteOrderType == ByteOrder.LittleEndian)
            {
                for (int i = 0; i < 64; i++)
                {
                    bitsList.Add(new BitItem(i, string.Empty));
                }
            }
            else if (ByteOrderType == ByteOrder.BigEndian)
            {
                for (int i = 0; i < 64; i++)
                {
                    // Reverses the bit order within each byte while keeping the byte. Example: i =
                    // 10 gives 8 + (7 - 2) = 13.
                    int byteStart = (i / 8) * 8;
                    int offset = i % 8;
                    int reversedBitIndex = byteStart + (7 - offset);

                    bitsList.Add(new BitItem(reversedBitIndex, string.Empty));
                }
            }

            Bits = new ObservableCollection<BitItem>(bitsList);
        }

        /// <summary>
        /// Refreshes bits of control after changing of SelectedCanMessage dependency property.
        /// </summary>
        private void RefreshBits()
        {
            // Rebuilds all 64 slots empty first. The overlap checks in the painters treat any
            // non-empty slot as already taken.
            InitializeBits();

            //Disable extra bits
            if (SelectedCanMessage != null)
            {
                // Slots below Length * 8 are the usable payload; the rest are disabled. Painting
                // relies on Bits being in index order, so the grid must be rebuilt before this
                // step.
                int extraBitsCount = SelectedCanMessage.Length * 8;

                for (int i = 0; i < extraBitsCount; i++)
                {
                    Bits[i].IsEnabled = true;
                    Bits[i].Color = BitItem.DefaultBrush;
                }

                for (int i = extraBitsCount; i < 64; i++)
                {
                    Bits[i].IsEnabled = false;
                    Bits[i].Color = BitItem.DefaultBrush;
                }
                OnPropertyChanged("Bits");
            }

            // Painting has to come before validation because validation reads the marks it leaves.
            // Splitting comes last so Bytes reflects the final colours and marks.
            PaintMeasurements();
            ValidateMeasurements();
            SplitBitsIntoBytes();
        }
        
        /// <summary>
        /// Checks that all measurements are not out of SelectedCanMessage.Length.
        /// </summary>
        private void ValidateMeasurements()
        {
            // Saving is blocked as long as any disabled slot, which lies past Length * 8, still
            // carries a mark from a signal, or any signal runs outside the 64-bit grid.
            if (SelectedCanMessage != null)
                SelectedCanMessage.IsValidToSave = !Bits.Any(b => !b.IsEnabled && !string.IsNullOrWhiteSpace(b.Bit))
                    && (SelectedCanMessage.Measurements == null || !SelectedCanMessage.Measurements.Any(IsOutOfGrid));
        }

        /// <summary>
        /// Checks and paint all positioned measurements from SelectedCanMessage.
        /// </summary>
        private void PaintMeasurements()
        {
            if (SelectedCanMessage == null || SelectedCanMessage.Measurements == null || !SelectedCanMessage.Measurements.Any())
            {
                return;
            }

            CanConfigMeasurement currentMeasure;
            int startPosition;

            foreach (var measure in SelectedCanMessage.Measurements)
            {
                currentMeasure = measure;
                startPosition = currentMeasure.StartPosition;
                int measureWidth = currentMeasure.Width;

                if (currentMeasure.ByteOrder == ByteOrder.BigEndian)
                {
                    PaintMotorolaMeasurement(currentMeasure, startPosition, measureWidth);
                }
                else
                {
                    PaintLittleEndianMeasurement(currentMeasure, startPosition, measureWidth);
                }
            }

            OnPropertyChanged("Bits");
        }

        /// <summary>
        /// Checks and paint measurements positioned in Motorola byte order.
        /// </summary>
        private void PaintMotorolaMeasurement(CanConfigMeasurement measurement, int startPosition, int measureWidth)
        {
            // Converts the signal's start bit into a grid slot, then counts down from it. Example:
            // start 12 gives slot 8 + (7 - 4) = 11; with width 6 the end slot is 11 - 6 + 1 = 6.
            int startRepositionIndex = GetMotorolaBitIndex(startPosition);
            int endRepositionIndex = startRepositionIndex - measureWidth + 1;

            bool isDataValid = IsRangeValid(startRepositionIndex, endRepositionIndex);

            // Only slots 0..63 are touched. When the range is invalid, every in-grid slot it
            // covers is marked "X", so the error stays visible instead of the signal vanishing.
            for (int i = startRepositionIndex; i >= endRepositionIndex; i--)
            {
                if (i < 0 || i > 63)
                {
                    continue;
                }

                // A slot that already holds text belongs to an earlier signal, so this marks an
                // overlap. This only works because InitializeBits clears every slot before
                // painting starts.
                if (!isDataValid || !string.IsNullOrWhiteSpace(Bits[i].Bit))
                {
                    Bits[i].Bit = "X";
                    Bits[i].Color = BitItem.RedBrush;
                }
                else if (SelectedCanMessage != null && measurement == SelectedCanMessage.SelectedMeasurement)
                {
                    // The selected signal shows the slot number it occupies. The start bit is
                    // accented and the last bit gets the warning brush.
                    Bits[i].Bit = i.ToString();
                    if (i == startRepositionIndex)
                    {
                        Bits[i].Color = BitItem.AccentBrush;
                    }
                    else if (i == endRepositionIndex)
                    {
                        Bits[i].Color = BitItem.WarningBrush;
                    }
                    else
                    {
                        Bits[i].Color = BitItem.InfoBrush;
                    }

                }
                else
                {
                    // Signals that are not selected are drawn grey with "±", so the selected one
                    // stands out.
                    Bits[i].Bit = "±";
                    Bits[i].Color = BitItem.GrayBrush;
                }
            }
        }

        /// <summary>
        /// Checks data validity including extra bits.
        /// </summary>
        private bool IsRangeValid(int index, int endIndex)
        {
            // Rejects a range that runs past either edge of the 64-bit grid. The end slot goes
            // negative when the width is larger than start slot + 1.
            if (index > 63 || endIndex < 0)
                return false;

            // A start past the message's last usable bit is invalid even if it lies inside 64.
            // Example: Length 2 allows slots 0..15, so a start slot of 20 fails.
            if (index > (SelectedCanMessage.Length * 8) - 1)
                return false;

            return true;
        }

        /// <summary>
        /// Returns position in line of Motorola byte order bit.
        /// </summary>
        /// <param name="startPosition"></param>
        /// <returns></returns>
        private int GetMotorolaBitIndex(int startPosition)
        {
            int iCoefficientBaseValue = 7;
            int iiCoefficient = startPosition % 8;
            int iiBaseValue = iCoefficientBaseValue - iiCoefficient;

            int byteCoefficientBaseValue = 8;
            int byteCoefficient = startPosition / 8;
            // Keeps the byte and mirrors the bit inside it: (startPosition / 8) * 8 + (7 -
            // startPosition % 8). Example: 0 maps to 7, 9 maps to 14, 63 maps to 56.
            int byteRepositionValue = iiBaseValue + (byteCoefficientBaseValue * byteCoefficient);

            return byteRepositionValue;
        }

        /// <summary>
        /// Checks and paint measurements positioned in little endian byte order.
        /// </summary>
        private void PaintLittleEndianMeasurement(CanConfigMeasurement measurement, int startPosition, int measureWidth)
        {
            int endPosition = startPosition + measureWidth;

            // Start and end of the selected signal. They are compared with the loop index to
            // choose the accent and warning brushes for its first and last bits.
            int? previousStartPosition = SelectedCanMessage != null && SelectedCanMessage.SelectedMeasurement != null
                ? SelectedCanMessage.SelectedMeasurement.StartPosition
                : null;

            int? previousEndPosition = SelectedCanMessage != null && SelectedCanMessage.SelectedMeasurement != null
                ? SelectedCanMessage.SelectedMeasurement.StartPosition + SelectedCanMessage.SelectedMeasurement.Width - 1
                : null;

            for (int i = startPosition; i < endPosition; i++)
            {
                // Counts down before it is used, so the selected signal's first bit shows width -
                // 1 and its last bit shows 0.
                measureWidth--;

                // If any part of the signal runs past 64 bits or past the message length, every
                // covered slot below 64 is marked red. Example: Length 4, start 28, width 8 gives
                // end 36 > 32, so slots 28..35 become "X".
                if (i <= 63 && (endPosition > 64 || endPosition > (SelectedCanMessage.Length * 8)))
                {
                    Bits[i].Bit = "X";
                    Bits[i].Color = BitItem.RedBrush;
                    continue;
                }

                // Slots at 64 or above are skipped so Bits is never indexed outside its 64
                // entries.
                if (!(endPosition <= 64 || i <= 63))
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(Bits[i].Bit))
                {
                    if (SelectedCanMessage != null && measurement == SelectedCanMessage.SelectedMeasurement)
                    {
                        Bits[i].Bit = measureWidth.ToString();
                        if (i == previousStartPosition)
                        {
                            Bits[i].Color = BitItem.AccentBrush;
                        }
                        else if (i == previousEndPosition)
                        {
                            Bits[i].Color = BitItem.WarningBrush;
                        }
                        else
                        {
                            Bits[i].Color = BitItem.InfoBrush;
                        }
                    }
                    else
                    {
                        Bits[i].Bit = "±";
                        Bits[i].Color = BitItem.GrayBrush;
                    }
                    continue;
                }

                // Reached only when the slot was already taken by an earlier signal, meaning the
                // two overlap.
                Bits[i].Bit = "X";
                Bits[i].Color = BitItem.RedBrush;
            }
        }

        /// <summary>
        /// Handles changes inside SelectedCanMessage.
        /// </summary>
        private void SelectedCanMessage_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only a change of length, selected measurement or a replaced measurement list changes
            // the layout; other message properties are ignored.
            if (e.PropertyName == "Measurements" && SelectedCanMessage != null && SelectedCanMessage.Measurements != null)
            {
                SubscribeToChanges();
            }

            if (e.PropertyName == "Length" || e.PropertyName == "Measurements" || e.PropertyName == "SelectedMeasurement")
            {
                RefreshBits();
            }
        }
        
        /// <summary>
        /// Handles changes of every measurement inside SelectedCanMessage.Measurements.
        /// </summary>
        private void Measurement_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only properties that move or resize a signal cause a repaint.
            if (e.PropertyName == "StartPosition" || e.PropertyName == "Width" || e.PropertyName == "ByteOrder")
            {
                RefreshBits();
            }
        }

        /// <summary>
        /// Handles changes of SelectedCanMessage.Measurements and subscribes to changes inside new measurements as well.
        /// </summary>
        private void Measurements_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first new item gets a handler, and every kind of collection change triggers
            // a full repaint.
            if (e.NewItems != null)
            {
                ((CanConfigMeasurement)e.NewItems[0]).PropertyChanged += Measurement_PropertyChanged;
            }
            RefreshBits();
        }
    }

    /// <summary>
    /// Chart custom border user control is user interface, that allows to resize other bit chart user controls within one Canvas element.
    /// </summary>
    public sealed partial class BitRangeSelector : UserControl
    {
        private ChildControlHost? sourceHost;
        private ChildControlHost? targetHost;
        
        private double? canvasTopOffset;

        public BitRangeSelector()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Setup handle of custom border.
        /// </summary>
        public void ShowForRegions(ChildControlHost source, ChildControlHost target)
        {
            // Calling again with the same pair of hosts leaves the current layout and position
            // unchanged.
            if (sourceHost == source && targetHost == target)
            {
                return;
            }

            IChartHost targetChart = target;
            double controlWidth = target.SavedWidth;
            double controlHeight = target.SavedHeight;
            double setWidth = ((IChartHost)source).GetMinWidth();
            double setHeight = ((IChartHost)source).GetMinHeight();
            double errWidth = targetChart.GetMinWidth();
            double errHeight = targetChart.GetMinHeight();

            // When the source cannot fit within the target at all, no split is offered and the
            // selector is hidden.
            if (setWidth > controlWidth || setHeight > controlHeight)
            {
                Hide();
                return;
            }

            // The quarter and three-quarter splits are offered only when the source fits in a
            // quarter and the target fits in three quarters. Example: width 800 needs the source
            // at 200 or less and the target at 600 or less.
            if (setWidth <= controlWidth / 4 && errWidth <= controlWidth * 3 / 4)
            {
                Segment1Image.Visibility = Visibility.Visible;
                Segment4Image.Visibility = Visibility.Visible;
            }
            else
            {
                Segment1Image.Visibility = Visibility.Hidden;
                Segment4Image.Visibility = Visibility.Hidden;
            }

            // The half splits require both panels to fit in half of the target.
            if (setWidth <= controlWidth / 2 && errWidth <= controlWidth / 2)
            {
                Segment2Image.Visibility = Visibility.Visible;
                Segment3Image.Visibility = Visibility.Visible;
            }
            else
            {
                Segment2Image.Visibility = Visibility.Hidden;
                Segment3Image.Visibility = Visibility.Hidden;
            }

            // These vertical checks mirror the width rules, but use the target's height.
            if (setHeight <= controlHeight / 4 && errHeight <= controlHeight * 3 / 4)
            {
                Segment5Image.Visibility = Visibility.Visible;
                Segment8Image.Visibility = Visibility.Visible;
            }
            else
            {
                Segment5Image.Visibility = Visibility.Hidden;
                Segment8Image.Visibility = Visibility.Hidden;
            }

            if (setHeight <= controlHeight / 2 && errHeight <= controlHeight / 2)
            {
                Segment6Image.Visibility = Visibility.Visible;
                Segment7Image.Visibility = Visibility.Visible;
            }
            else
            {
                Segment6Image.Visibility = Visibility.Hidden;
                Segment7Image.Visibility = Visibility.Hidden;
            }

            // The canvas top offset is read once and kept, then added to every vertical position
            // after that.
            if (!canvasTopOffset.HasValue)
                canvasTopOffset = Canvas.GetTop(MainWindow2.GetContentView().ItemCanvas);

            sourceHost = source;
            targetHost = target;
            // Centres the selector over the target's saved bounds.
            Canvas.SetLeft(this, target.SavedLeft + (target.SavedWidth - this.Width) / 2);
            Canvas.SetTop(this, target.SavedTop + ((target.SavedHeight - this.Height) / 2) + canvasTopOffset!.Value);
            this.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Setup hide of custom border.
        /// </summary>
        public void Hide()
        {
            sourceHost = null;
            targetHost = null;
            this.Visibility = Visibility.Hidden;
        }

        private void HighlightSegment(Image segment)
        {

        }

        private void ClearSegmentHighlight(Image segment)
        {

        }

        private void OnSegmentMouseEnter(object sender, MouseEventArgs e)
        {
            // Only events coming from a segment image are handled.
            if (e.Source.GetType() != typeof(Image))
                return;

            HighlightSegment((Image)e.Source);
        }

        private void OnSegmentMouseLeave(object sender, MouseEventArgs e)
        {
            if (e.Source.GetType() != typeof(Image))
                return;

            ClearSegmentHighlight((Image)e.Source);
        }

        private void OnSegmentMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.Source.GetType() != typeof(Image))
                return;

            // Both hosts are cleared by Hide, so a click after hiding does nothing.
            if (sourceHost == null || targetHost == null)
                return;

            double setWidth = targetHost.SavedWidth;
            double setHeight = targetHost.SavedHeight;

            if (sender == Segment1Image)
            {
                // The split is truncated to a whole number, and the second panel takes whatever is
                // left over, so the two widths always add up to the target's width. Example: 803
                // gives 200 and 603.
                int width = (int)(setWidth / 4);
                sourceHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop, width, setHeight);
                targetHost.SetBounds(targetHost.SavedLeft + width, targetHost.SavedTop, setWidth - width, setHeight);
            }
            else if (sender == Segment2Image)
            {
                int width = (int)(setWidth / 2);
                sourceHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop, width, setHeight);
                targetHost.SetBounds(targetHost.SavedLeft + width, targetHost.SavedTop, setWidth - width, setHeight);
            }
            else if (sender == Segment3Image)
            {
                int width = (int)(setWidth / 2);
                // In segments 3, 4, 7 and 8 the target stays first and the source is placed after
                // it.
                targetHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop, width, setHeight);
                sourceHost.SetBounds(targetHost.SavedLeft + width, targetHost.SavedTop, setWidth - width, setHeight);
            }
            else if (sender == Segment4Image)
            {
                int width = (int)(setWidth * 3 / 4);
                targetHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop, width, setHeight);
                sourceHost.SetBounds(targetHost.SavedLeft + width, targetHost.SavedTop, setWidth - width, setHeight);
            }
            else if (sender == Segment5Image)
            {
                int height = (int)(setHeight / 4);
                sourceHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop, setWidth, height);
                targetHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop + height, setWidth, setHeight - height);
            }
            else if (sender == Segment6Image)
            {
                int height = (int)(setHeight / 2);
                sourceHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop, setWidth, height);
                targetHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop + height, setWidth, setHeight - height);
            }
            else if (sender == Segment7Image)
            {
                int height = (int)(setHeight / 2);
                targetHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop, setWidth, height);
                sourceHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop + height, setWidth, setHeight - height);
            }
            else if (sender == Segment8Image)
            {
                int height = (int)(setHeight * 3 / 4);
                targetHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop, setWidth, height);
                sourceHost.SetBounds(targetHost.SavedLeft, targetHost.SavedTop + height, setWidth, setHeight - height);
            }

            // The selector is hidden after every split, which also clears both hosts.
            Hide();
        }
    }
}
