/*
 * Holds three interface pieces. The first is a one-way converter that reports whether a bound
 * value is non-null. The second is an empty placeholder control. The third is a panel that hosts
 * either a parameter browser or a channel settings control on its canvas, or hides itself. The
 * panel creates these children on demand, remembers its current mode, and forwards resize and
 * commit calls to whichever child fits that mode.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace App.Charting
{
    public sealed partial class NullCheckConverter : IValueConverter
    {
        /// <summary>The conversion runs one way only.</summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => System.Windows.Data.Binding.DoNothing;

        /// <summary>
        /// Returns false for a null value and true for anything else, whatever the target type,
        /// parameter or culture; bound to IsEnabled, for example, a null selection disables the
        /// element.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object result = true;
            try
            {
                if (value == null)
                {
                    return false;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }
    }
    public sealed partial class PlaceholderView : UserControl
    {
        public PlaceholderView()
        {
            InitializeComponent();
        }
    }
    public sealed partial class StatePanel : UserControl
    {
        /// <summary>
        /// Last mode passed to ApplyMode; Resize reads it to choose which child to lay out.
        /// </summary>
        private PanelMode mode;
        /// <summary>
        /// Both children stay null until ApplyMode first asks for their mode.
        /// </summary>
        private ParameterBrowser browser;
        private ChannelSettingsControl channelSettings;

        public StatePanel()
        {
            this.InitializeComponent();
        }

        public PanelMode GetMode()
        {
            return this.mode;
        }

        private void SetMode(PanelMode newMode)
        {
            this.mode = newMode;
        }

        public void ApplyMode(PanelMode newMode)
        {
            this.SetMode(newMode);
            // Both children are collapsed first so that only the one matching the new mode ends up
            // visible.
            if (this.channelSettings != null)
            {
                this.channelSettings.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (this.browser != null)
            {
                this.browser.Visibility = System.Windows.Visibility.Collapsed;
            }
            switch (newMode)
            {
                case PanelMode.Hidden:
                    this.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case PanelMode.Parameters:
                    this.Visibility = System.Windows.Visibility.Visible;
                    // The browser is built and added to the canvas once; later visits reload it
                    // with the current tune instead of rebuilding it.
                    if (this.browser == null)
                    {
                        this.browser = new ParameterBrowser(DialogMode.Normal, false, true);
                        this.canvas.Children.Add(this.browser);
                    }
                    else
                    {
                        this.browser.LoadSourceAsMeasurement(MainWindow2.GetTune(), DialogMode.Normal, false);
                    }

                    this.browser.Visibility = System.Windows.Visibility.Visible;
                    break;
                case PanelMode.Channels:
                    this.Visibility = System.Windows.Visibility.Visible;
                    // A new channel settings control is made on each visit, so the old one is
                    // taken off the canvas first to keep only one there.
                    if (this.channelSettings != null)
                    {
                        this.canvas.Children.Remove(this.channelSettings);
                    }
                    this.channelSettings = new ChannelSettingsControl();
                    this.canvas.Children.Add(this.channelSettings);
                    this.channelSettings.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Reloads only when a channel settings control has been created; otherwise nothing
        /// happens.
        /// </summary>
        public void CommitEdit()
        {
            if (this.channelSettings != null)
            {
                this.channelSettings.Reload();
            }
        }

        /// <summary>
        /// A width outside MinWidth to MaxWidth is ignored entirely, with no change to height
        /// either; with MinWidth 200, a width of 150 leaves the panel as it is. Height is not
        /// range-checked. In Hidden mode only the panel itself is resized.
        /// </summary>
        public void Resize(double width, double height)
        {
            if (width < this.MinWidth || width > this.MaxWidth)
            {
                return;
            }

            this.Width = width;
            this.Height = height;
            switch (this.GetMode())
            {
                case PanelMode.Channels:
                    if (this.channelSettings != null)
                    {
                        this.channelSettings.ResizeLayout(width, height);
                    }
                    break;
                case PanelMode.Parameters:
                    if (this.browser != null)
                    {
                        this.browser.LayoutContent(0d, 0d, width, height);
                    }
                    break;
            }
        }
    }
}
