namespace App.Charting
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using IxroTec.Models.CanConfiguration;
    using IxroTec.Models.CanConfiguration.Enums;

    public sealed partial class CanMessageEditDialog : Window, INotifyPropertyChanged
    {
        private const uint MaxExtendedId = 536870911u;
        private const int MaxNameLength = 32;

        private readonly CanMessage originalMessage = null;
        private readonly List<string> existingIds = null;
        private readonly string originalId = null;
        private CanMessage canMessage = null;
        private bool isEditable = false ;
        private bool isSizeConfigurable = false ;
        private bool isLambdaInputAvailable = false ;
        private bool isFrequencyConfigurable = false ;

        /// <summary>
        /// Edits a copy of the message, or a new one when none is given; OK validates it and
        /// copies it back onto the original.
        /// </summary>
        public CanMessageEditDialog(List<string> existingIds, bool isLambdaInputAvailable, CanMessage message, bool isEditable)
        {
            this.existingIds = existingIds ?? new List<string>();
            this.isLambdaInputAvailable = isLambdaInputAvailable;
            originalMessage = message;
            originalId = message?.ID;
            CanMessage = new CanMessage();
            if (message != null)
            {
                CopyMessage(message, CanMessage);
            }
            else
            {
                CanMessage.Type = MessageType.Standard;
                CanMessage.Length = CanMessage.Lengths.First();
                CanMessage.Frequency = CanMessage.Frequencies.First();
            }
            IsEditable = isEditable;
            InitializeComponent();
            DataContext = this;
            OnTypeSelectionChanged(null, null);
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool IsEditable
        {
            get
            {
                return isEditable;
            }
            set
            {
                isEditable = value;
                OnPropertyChanged(Localizer.vqk(2071433219));
            }
        }

        public bool IsSizeConfigurable
        {
            get
            {
                return isSizeConfigurable;
            }
            set
            {
                isSizeConfigurable = value;
                OnPropertyChanged(Localizer.vqk(2071433264));
            }
        }

        public bool IsFrequencyConfigurable
        {
            get
            {
                return isFrequencyConfigurable;
            }
            set
            {
                isFrequencyConfigurable = value;
                OnPropertyChanged(Localizer.vqk(2071433689));
            }
        }

        public CanMessage CanMessage
        {
            get
            {
                return canMessage;
            }
            set
            {
                canMessage = value;
                OnPropertyChanged(Localizer.vqk(2071433723));
            }
        }

        private void OnOkClick(object? sender, RoutedEventArgs e)
        {
            if (!ValidateInput())
            {
                return;
            }
            DialogResult = true;
            if (CanMessage.Type == MessageType.LambdaInput)
            {
                CanMessage.Length = 0;
                CanMessage.Frequency = 0;
            }
            else if (CanMessage.Type == MessageType.Input)
            {
                CanMessage.Frequency = 0;
            }
            if (originalMessage != null)
            {
                CopyMessage(CanMessage, originalMessage);
            }
            Close();
        }

        private bool ValidateInput()
        {
            List<string> errors = new List<string>();
            Regex namePattern = new Regex(Localizer.vqk(2071433704));
            if (!string.IsNullOrWhiteSpace(CanMessage.ID) && CanMessage.ID != originalId && existingIds.Contains(CanMessage.ID))
            {
                errors.Add(Localizer.vqk(2071433619) + CanMessage.ID + Localizer.vqk(2071433602));
            }
            if (string.IsNullOrWhiteSpace(CanMessage.ID))
            {
                errors.Add(Localizer.vqk(2071433642));
            }
            try
            {
                if (Convert.ToUInt32(CanMessage.ID, 16) > MaxExtendedId)
                {
                    errors.Add(Localizer.vqk(2071433556)
                        + MaxExtendedId.ToString(CultureInfo.CurrentCulture)
                        + Localizer.vqk(2071092412)
                        + MaxExtendedId.ToString(Localizer.vqk(2071170417))
                        + Localizer.vqk(2071433588));
                }
            }
            catch
            {
                errors.Add(Localizer.vqk(2071433501));
            }
            if (string.IsNullOrWhiteSpace(CanMessage.Name))
            {
                errors.Add(Localizer.vqk(2071433476));
            }
            if (!string.IsNullOrWhiteSpace(CanMessage.Name) && !namePattern.IsMatch(CanMessage.Name))
            {
                errors.Add(Localizer.vqk(2071433508));
            }
            if (CanMessage.Name != null && CanMessage.Name.Length > MaxNameLength)
            {
                errors.Add(Localizer.vqk(2071436936) + MaxNameLength + Localizer.vqk(2071436966));
            }
            if (CanMessage.Type != MessageType.LambdaInput && (CanMessage.Length == 0 || !CanMessage.Lengths.Contains(CanMessage.Length)))
            {
                errors.Add(Localizer.vqk(2071436885));
            }
            if (!isLambdaInputAvailable && CanMessage.Type == MessageType.LambdaInput)
            {
                errors.Add(Localizer.vqk(2071436907));
            }
            if (CanMessage.Type != MessageType.LambdaInput && CanMessage.Type != MessageType.Input
                && (CanMessage.Frequency == 0 || !CanMessage.Frequencies.Contains(CanMessage.Frequency)))
            {
                errors.Add(Localizer.vqk(2071436838));
            }
            if (errors.Any())
            {
                MessageBox.Show(string.Join(Environment.NewLine, errors), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            return true;
        }

        private void CopyMessage(CanMessage source, CanMessage target)
        {
            target.ID = source.ID;
            target.Name = source.Name;
            target.Length = source.Length;
            target.Type = source.Type;
            target.Frequency = source.Frequency;
        }

        private void OnCancelClick(object? sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OnTypeSelectionChanged(object? sender, SelectionChangedEventArgs e)
        {
            switch (CanMessage.Type)
            {
                default:
                    IsSizeConfigurable = true;
                    IsFrequencyConfigurable = true;
                    break;
                case MessageType.LambdaInput:
                    IsSizeConfigurable = false;
                    IsFrequencyConfigurable = false;
                    break;
                case MessageType.Input:
                    IsSizeConfigurable = true;
                    IsFrequencyConfigurable = false;
                    break;
            }
        }
    }
}
