/*
 * Shows a modal yes/no confirmation whose text is chosen from the CalibrationMode passed to the
 * constructor, and reports the choice through DialogResult. The window is its own DataContext, so
 * its properties raise PropertyChanged for the view. Setting SaveMyAnswer to true also turns the
 * No button off. Confirming with SaveMyAnswer set stops the user preferences from asking again for
 * that mode and saves the preferences file.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace App.Charting
{
    public sealed partial class ConfirmationDialog : Window, INotifyPropertyChanged
    {
        private bool saveMyAnswer = false;

        /// <summary>
        /// Setting this to true sets IsNoButtonEnabled to false, and setting it to false turns No
        /// back on. A saved answer can therefore only be confirmed through Yes, which is the only
        /// handler that writes preferences.
        /// </summary>
        public bool SaveMyAnswer 
        { 
            get 
            { 
                return this.saveMyAnswer; 
            } 
            set
            {
                this.saveMyAnswer = value;
                this.IsNoButtonEnabled = !this.saveMyAnswer;
                OnPropertyChanged(Localizer.vqk(2071451471));
            }
        }

       private bool isNoButtonEnabled = false;

        public bool IsNoButtonEnabled
        {
            get
            {
                return this.isNoButtonEnabled;
            }
            set
            {
                this.isNoButtonEnabled = value;
                OnPropertyChanged(Localizer.vqk(2071451506));
            }
        }



        private string message;
        public string Message 
        { 
            get
            {
                return this.message;
            } 
            set
            {
                this.message = value;
                OnPropertyChanged(Localizer.vqk(2071177656));
            }  
        
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// The null check lets this run safely when nothing has subscribed yet.
        /// </summary>
        protected void OnPropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        private CalibrationMode saveWriteTypeSelection;

        public ConfirmationDialog(CalibrationMode saveWriteType)
        {
            // Assigned before InitializeComponent, so bindings created while the XAML loads
            // already resolve against this window's own properties.
            this.DataContext = this;
            InitializeComponent();

            this.saveWriteTypeSelection = saveWriteType;
            // Only ReadCalibration and WriteEntire get text, each as two localized lines joined by
            // a newline. Any other mode assigns Message to itself, so it stays null.
            this.Message = saveWriteType switch
            {
                CalibrationMode.ReadCalibration => Localizer.vqk(2071451646) + Environment.NewLine + Localizer.vqk(2071451181),
                CalibrationMode.WriteEntire => Localizer.vqk(2071451270) + Environment.NewLine + Localizer.vqk(2071451181),
                _ => Message,
            };
            // The backing field starts false, so No becomes enabled only here, matching
            // SaveMyAnswer's initial false.
            this.IsNoButtonEnabled = true;
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            if (this.SaveMyAnswer == true)
            {
                // A mode other than the two handled changes no preference, but the file is still
                // saved below.
                switch (this.saveWriteTypeSelection)
                {
                    case CalibrationMode.ReadCalibration:
                        MainWindow2.GetUserPreferences().SetAskingToReadCalibration(false, true);
                        break;
                    case CalibrationMode.WriteEntire:
                        MainWindow2.GetUserPreferences().SetAskingToWriteEntire(false, true);
                        break;
                }

                MainWindow2.GetUserPreferences().SavePreferencesFile();
            }

            // Setting DialogResult closes a window shown with ShowDialog and makes that call
            // return true.
            this.DialogResult = true;
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
