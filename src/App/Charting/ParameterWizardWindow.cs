/*
 * A dialog where the user picks one parameter for each wizard group. The groups come from
 * GroupFactory and are preselected from the selections stored on the current tune. OK collects the
 * characteristics for every picked parameter and stores the picks back on the tune. It asks for
 * confirmation when any group has no pick, then closes with DialogResult true and
 * CharacteristicsToWrite filled. Save and Load keep selections as JSON through DictionaryFile,
 * while Cancel and Escape close with DialogResult false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using App.Charting;

namespace App.Charting
{
    public sealed partial class ParameterWizardWindow : Window, INotifyPropertyChanged
    {
        private WizardGroup selectedGroup;
        private ObservableCollection<WizardGroup> wizardGroups;
        private List<Characteristic2> characteristicsToWrite;

        public event PropertyChangedEventHandler PropertyChanged;

        public ParameterWizardWindow()
        {
            InitializeComponent();
            // With the window as its own DataContext, XAML bindings resolve against WizardGroups
            // and SelectedWizardGroup, and the property-changed events keep them current.
            DataContext = this;
            WizardGroups = GroupFactory.GetWizardGroups();
            ApplySelections(WizardGroups, MainWindow2.GetTune().GetWizardSelections());
        }

        public ObservableCollection<WizardGroup> WizardGroups
        {
            get { return this.wizardGroups; }
            set { this.wizardGroups = value; this.OnPropertyChanged(nameof(WizardGroups)); }
        }

        /// <summary>
        /// Stays null until OK completes, so callers should read it only after the dialog returns
        /// true.
        /// </summary>
        public List<Characteristic2> CharacteristicsToWrite
        {
            get { return this.characteristicsToWrite; }
            private set { this.characteristicsToWrite = value; }
        }

        public WizardGroup SelectedWizardGroup { get => this.selectedGroup; set { this.selectedGroup = value; this.OnPropertyChanged(nameof(SelectedWizardGroup)); } }

        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only groups whose GroupName is a key are touched; if the stored name matches no
        /// parameter, FirstOrDefault yields null and clears that group's pick. For example,
        /// selections {"Fuel": "A"} against a Fuel group without parameter A leave Fuel unselected,
        /// while groups missing from the dictionary keep their pick.
        /// </summary>
        private void ApplySelections(ObservableCollection<WizardGroup> groups, Dictionary<string, string> selections)
        {
            foreach (WizardGroup group in groups)
            {
                if (!selections.TryGetValue(group.GroupName, out string parameterName))
                {
                    continue;
                }
                group.SelectedParameter = group.WizardParameters.FirstOrDefault(parameter => parameter.Name == parameterName);
            }
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            string message;
            // Characteristics are gathered before any prompt; a blank parameter name adds none.
            List<Characteristic2> characteristics = new List<Characteristic2>();
            foreach (WizardGroup group in WizardGroups)
            {
                if (group.SelectedParameter == null)
                {
                    continue;
                }
                if (!string.IsNullOrWhiteSpace(group.SelectedParameter.Name))
                {
                    characteristics.AddRange(AlgorithmRegistry.GetPidsForParameter(group.SelectedParameter.Name));
                }
            }
            // Every group's selection is written to the tune before the prompt, with an empty
            // string for no pick, so these remain stored even if the user answers No.
            if (WizardGroups.Any(group => group.SelectedParameter == null))
            {
                message = "The following items have not been selected :" + Environment.NewLine + Environment.NewLine;
                foreach (WizardGroup group in WizardGroups)
                {
                    MainWindow2.GetTune().SetWizardSelection(group.GroupName, group.SelectedParameter == null ? string.Empty : group.SelectedParameter.Name);
                    if (group.SelectedParameter != null && !string.IsNullOrWhiteSpace(group.SelectedParameter.Name))
                    {
                        message += group.GroupName + " > " + group.SelectedParameter.Name + Environment.NewLine;
                    }
                }

                message += Environment.NewLine + "If you proceed with these selections, the results will probably be invalid. Are you sure you want to proceed?";
                message += Environment.NewLine + "Press Yes to proceed with the open invalid choices" + Environment.NewLine;
                message += Environment.NewLine + "Press No to go back and check your choices.";

                // No keeps the dialog open for more changes; Yes falls through to close it with
                // the collected characteristics.
                if (MessageBox.Show(message, "Wizard Incomplete", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.No)
                {
                    return;
                }
            }
            else
            {
                // When every group has a pick, the selections are saved and the dialog closes with
                // the characteristics to write, as the Yes path through the prompt does.
                foreach (WizardGroup group in WizardGroups)
                {
                    MainWindow2.GetTune().SetWizardSelection(group.GroupName, group.SelectedParameter == null ? string.Empty : group.SelectedParameter.Name);
                }
            }
            // Set only on this path, so Cancel and Escape leave it null.
            CharacteristicsToWrite = characteristics;
            this.DialogResult = true;
            this.Close();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Escape behaves like Cancel.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.DialogResult = false;
                this.Close();
            }
        }

        private void OnSaveClick(object sender, RoutedEventArgs e)
        {
            // Group names must be unique here, because ToDictionary throws on a repeated key;
            // groups without a pick are stored with a null name.
            Dictionary<string, string> selections = WizardGroups.ToDictionary(c => c.GroupName, c => c.SelectedParameter?.Name);

            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = "JSON files(*.json) | *.json" };
            // Closing the file dialog without choosing a file leaves everything unchanged.
            if (dialog.ShowDialog() != true) return;

            try
            {
                DictionaryFile.SaveWizardOptionsFile(dialog.FileName, selections);
                MessageBox.Show("Wizard options saved successfully.", "Wizard Options", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to save wizard options.", "Wizard Options", MessageBoxButton.OK, MessageBoxImage.Error);
                ErrorLog.ErrorLogger.ReportBug(ex);
            }
        }
        private void OnLoadClick(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "JSON files(*.json) | *.json" };
            if (dialog.ShowDialog() != true) return;

            try
            {
                var loadedOptions = DictionaryFile.LoadWizardOptionsFile(dialog.FileName);
                // A null or empty result counts as a failure and leaves the current picks as they
                // are.
                if (loadedOptions != null && loadedOptions.Any())
                {
                    // The loaded selections go through the same path as the constructor, so groups
                    // missing from the file keep their current pick.
                    ApplySelections(WizardGroups, loadedOptions);
                    MessageBox.Show("Wizard options loaded successfully.", "Wizard Options", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Failed to load wizard options.", "Wizard Options", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to load wizard options.", "Wizard Options", MessageBoxButton.OK, MessageBoxImage.Error);
                ErrorLog.ErrorLogger.ReportBug(ex);
            }
        }
    }
}
