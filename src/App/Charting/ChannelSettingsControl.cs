using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace App.Charting
{
    public sealed partial class ChannelSettingsControl : UserControl, IComponentConnector
    {
        Window pickerWindow;

#if DECOMPILED_CONNECT
        StackPanel RootPanel;

        TextBlock CountText;

        TextBlock LoadText;

        ListView ChannelList;

        Button AddButton;

        bool contentLoaded;
#endif

        public ChannelSettingsControl()
        {
            InitializeComponent();
            LoadChannels();
        }

        GridViewColumnHeader lastHeaderClicked;

        ListSortDirection lastDirection;

        ParameterBrowser parameterBrowser;

        void OnNumericTextChanged(object sender, TextChangedEventArgs e)
        {
            DecimalFormatter.bbfk((TextBox)sender, e);
        }

        public void Reload()
        {
            LoadChannels();
        }

        void LoadChannels()
        {
            channelRows.Clear();
            ChannelList.ItemsSource = null;
            foreach (KeyValuePair<string, LoggingChannel> item in MainWindow2.GetLayout().loggingChannelManager.mandatoryChannels)
            {
                AddChannelRow(item.Value, false);
            }

            foreach (KeyValuePair<string, LoggingChannel> item in MainWindow2.GetLayout().loggingChannelManager.optionalChannels)
            {
                AddChannelRow(item.Value, removable: true);
            }

            ChannelList.ItemsSource = channelRows;
            UpdateCounts();
            ((CollectionView)CollectionViewSource.GetDefaultView(ChannelList.ItemsSource)).SortDescriptions.Add(new SortDescription(Localizer.vqk(2070991957), ListSortDirection.Ascending));
        }

        void UpdateCounts()
        {
            CountText.Text = $"{Localizer.vqk(2071440176)}{channelRows.Count}";
            int num = MainWindow2.GetLayout().loggingChannelManager.CountChannels(MainWindow2.GetTune());
            if (num > 5000)
            {
                LoadText.Text = $"{Localizer.vqk(2071439574)}{num}{Localizer.vqk(2071439601)}{5000}";
                LoadText.Foreground = Brushes.Red;
                LoadText.FontWeight = FontWeights.Bold;
            }
            else
            {
                LoadText.Text = $"{Localizer.vqk(2071439574)}{num}";
                LoadText.Foreground = Brushes.White;
                LoadText.FontWeight = FontWeights.Regular;
            }
        }

        void AddChannelRow(LoggingChannel channel, bool removable)
        {
            MeasurementInfo measurement = MainWindow2.GetTune().blrf(channel.loggedChannelName);
            if (measurement == null)
            {
                return;
            }

            ChannelRow row = new ChannelRow(channel, measurement, removable);
            channelRows.Add(row);
            UpdateCounts();
        }

        void OnChannelsSelected(List<string> names)
        {
            foreach (var item in names)
            {
                string text = item;
                using (var enumerator = channelRows.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current.measurementName == text)
                        {
                            MessageBox.Show(Localizer.vqk(2071439585));
                            return;
                        }
                    }
                }

                LoggingChannel channel = new LoggingChannel(text, 50);
                AddChannelRow(channel, removable: true);
                MainWindow2.GetLayout().loggingChannelManager.optionalChannels.Add(channel.loggedChannelName, channel);
                MainWindow2.GetInstance().RefreshLoggingChannels();
            }

            if (pickerWindow != null)
            {
                pickerWindow.Close();
                pickerWindow = null;
            }

            LoadChannels();
        }

        void OnAddClicked(object sender, RoutedEventArgs e)
        {
            var dialog = new ExpressionDialog(DialogMode.MultiSelect, true, false, OnChannelsSelected, Localizer.vqk(2071437709));
            dialog.ShowDialog();
        }

        public void ResizeLayout(double width, double height)
        {
            Width = width;
            Height = height;
            if (height > 200.0 && width > 200.0)
            {
                ChannelList.Width = width - 20.0;
                ChannelList.Height = height - 95.0;
            }
        }

        void OnIntervalClicked(object sender, RoutedEventArgs e)
        {
            List<ChannelRow> list = ChannelList.SelectedItems.Cast<ChannelRow>().ToList();
            if (list == null || list.Count == 0)
            {
                return;
            }

            try
            {
                foreach (ChannelRow row in list)
                {
                    int num = int.Parse((string)((MenuItem)e.Source).Tag);
                    row.bgfl(num);
                    LoggingChannel channel = MainWindow2.GetLayout().loggingChannelManager.oeb(row.measurementName);
                    if (channel != null)
                    {
                        channel.loggingIntervalMs = num;
                    }
                }

                MainWindow2.GetInstance().RefreshLoggingChannels();
            }
            catch (Exception)
            {
            }

            UpdateCounts();
        }

        void OnInterpolateClicked(object sender, RoutedEventArgs e)
        {
            List<ChannelRow> list = ChannelList.SelectedItems.Cast<ChannelRow>().ToList();
            if (list == null || list.Count == 0)
            {
                return;
            }

            foreach (ChannelRow row in list)
            {
                if (!row.IsInterpolateEnabled)
                {
                    continue;
                }

                row.bgfl(!row.interpolateMeasurement);
                LoggingChannel channel = MainWindow2.GetLayout().loggingChannelManager.oeb(row.measurementName);
                if (channel != null)
                {
                    channel.interpolateChannel = row.interpolateMeasurement;
                }
            }

            MainWindow2.GetInstance().RefreshLoggingChannels();
            UpdateCounts();
        }

        void OnRemoveClicked(object sender, RoutedEventArgs e)
        {
            List<ChannelRow> list = ChannelList.SelectedItems.Cast<ChannelRow>().ToList();
            if (list == null || list.Count == 0)
            {
                return;
            }

            bool flag = false;
            foreach (ChannelRow item in list)
            {
                if (item.isRemovable)
                {
                    MainWindow2.GetLayout().loggingChannelManager.optionalChannels.Remove(item.measurementName);
                    channelRows.Remove(item);
                    CountText.Text = $"{Localizer.vqk(2071440176)}{channelRows.Count}";
                    flag = true;
                }
            }

            if (flag)
            {
                MainWindow2.GetInstance().RefreshLoggingChannels();
            }

            UpdateCounts();
        }

        void OnColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;
            if (header != null && header.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                if (object.ReferenceEquals(header, lastHeaderClicked))
                {
                    direction = (lastDirection == ListSortDirection.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                }

                System.Windows.Data.Binding binding = header.Column.DisplayMemberBinding as System.Windows.Data.Binding;
                string text = string.Empty;
                text = header.Column.Header.ToString().ToLower().Equals(Localizer.vqk(2071439542)) ? Localizer.vqk(2071439929) : (binding?.Path.Path ?? (header.Column.Header as string));
                SortBy(text, direction);
                lastHeaderClicked = header;
                lastDirection = direction;
            }
        }

        void SortBy(string propertyName, ListSortDirection direction)
        {
            ICollectionView defaultView = CollectionViewSource.GetDefaultView(ChannelList.ItemsSource);
            defaultView.SortDescriptions.Clear();
            defaultView.SortDescriptions.Add(new SortDescription(propertyName, direction));
            defaultView.Refresh();
        }

#if DECOMPILED_CONNECT
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        [DebuggerNonUserCode]
        internal Delegate CreateHandlerDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (!contentLoaded)
            {
                contentLoaded = true;
                Uri resourceLocator = new Uri(Localizer.vqk(2071439449), UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    RootPanel = (StackPanel)target;
                    return;
                case 2:
                    CountText = (TextBlock)target;
                    return;
                case 3:
                    LoadText = (TextBlock)target;
                    return;
                case 4:
                    ChannelList = (ListView)target;
                    return;
                case 5:
                    ((MenuItem)target).Click += OnIntervalClicked;
                    return;
                case 6:
                    ((MenuItem)target).Click += OnIntervalClicked;
                    return;
                case 7:
                    ((MenuItem)target).Click += OnIntervalClicked;
                    return;
                case 8:
                    ((MenuItem)target).Click += OnIntervalClicked;
                    return;
                case 9:
                    ((MenuItem)target).Click += OnIntervalClicked;
                    return;
                case 10:
                    ((MenuItem)target).Click += OnIntervalClicked;
                    return;
                case 11:
                    ((MenuItem)target).Click += OnIntervalClicked;
                    return;
                case 12:
                    ((MenuItem)target).Click += OnInterpolateClicked;
                    return;
                case 13:
                    ((MenuItem)target).Click += OnRemoveClicked;
                    return;
                case 14:
                    AddButton = (Button)target;
                    AddButton.Click += OnAddClicked;
                    return;
            }

            contentLoaded = true;
        }
#endif
    }
}
