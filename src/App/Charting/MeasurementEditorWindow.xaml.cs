/*
 * Edits the set of virtual measurements held in the application catalog. On open, each catalog
 * entry is wrapped in a LayoutItem and placed in an observable collection. Add, Remove, cleanup
 * and Import change only that collection and the ClonedVirtualMeasurement objects it holds.
 * Expression text grows by appending a name picked in an ExpressionDialog, with an optional unit
 * chosen in UnitPickerWindow. Save and Export both run GetValidationErrors first. Only
 * ApplyChanges, reached from a valid Save, rebuilds the catalog dictionary and passes the result
 * on to the other MainWindow2 services.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Markup;

namespace App.Charting
{
    public sealed partial class MeasurementEditorWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for SelectedVirtualMeasurement; InsertExpressionText dereferences it, so a
        /// text insertion needs an item to be selected.
        /// </summary>
        private LayoutItem selectedVirtualMeasurement;

        /// <summary>
        /// Backing field for the list shown in the window; cleanup swaps it for a new collection
        /// instead of removing items in place.
        /// </summary>
        private ObservableCollection<LayoutItem> allVirtualMeasurements;

        /// <summary>
        /// If set, this window is closed before each expression insertion.
        /// </summary>
        private Window childWindow;

        /// <summary>
        /// Set only after a successful ApplyChanges in OnSaveClick, before Close, so OnClosing can
        /// tell a saved close from any other close.
        /// </summary>
        private bool isSaved;

        /// <summary>
        /// With nothing selected the null-conditional falls through to true, so the button stays
        /// enabled; OnRemoveClick then passes null to Remove, which finds nothing and leaves the
        /// list unchanged.
        /// </summary>
        public bool IsDeleteButtonEnabled => this.SelectedVirtualMeasurement?.VirtualMeasurementCanBeDeleted ?? true;

        public LayoutItem SelectedVirtualMeasurement
        {
            get => selectedVirtualMeasurement; 
            // Raises two change notifications in a fixed order and does not compare with the old
            // value, so reassigning the same item still notifies.
            set
            {
                selectedVirtualMeasurement = value;
                OnPropertyChanged(Localizer.vqk(2071442590));
                OnPropertyChanged(Localizer.vqk(2071434916));
            }
        }
        
        public ObservableCollection<LayoutItem> AllVirtualMeasurements
        {
            get => allVirtualMeasurements;
            set
            {
                // Going through this setter, rather than writing the field, is what lets bindings
                // pick up a wholly new collection such as the one built by cleanup.
                allVirtualMeasurements = value; 
                OnPropertyChanged(Localizer.vqk(2071442623));
            }
        }

        public MeasurementEditorWindow()
        {
            InitializeComponent();
            // The DataContext is set after InitializeComponent, and the list is loaded through the
            // property setter so the notification reaches the bindings already in place.
            DataContext = this;
            AllVirtualMeasurements = LoadVirtualMeasurements();
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Appends rather than inserts: the insert position is the current text length. For
        /// example, text "a" with name "X" and no unit becomes "a" plus the prefix, "X" and the
        /// suffix; a given unit adds a separator and the unit before the suffix.
        /// </summary>
        public void InsertExpressionText(string name, string unit)
        {
            if (childWindow != null)
                childWindow.Close();
            int length = 0;
            // A null expression is replaced by an empty string first, so Insert runs at position 0
            // instead of failing on null.
            if (this.SelectedVirtualMeasurement.ClonedVirtualMeasurement.originalExpressionString != null)
                length = this.SelectedVirtualMeasurement.ClonedVirtualMeasurement.originalExpressionString.Length;
            else
                this.SelectedVirtualMeasurement.ClonedVirtualMeasurement.originalExpressionString = string.Empty;
            if (string.IsNullOrEmpty(unit))
                this.SelectedVirtualMeasurement.ClonedVirtualMeasurement.originalExpressionString = this.SelectedVirtualMeasurement.ClonedVirtualMeasurement.originalExpressionString.Insert(length, Localizer.vqk(2071012430) + name + Localizer.vqk(2071153081));
            else
                this.SelectedVirtualMeasurement.ClonedVirtualMeasurement.originalExpressionString = this.SelectedVirtualMeasurement.ClonedVirtualMeasurement.originalExpressionString.Insert(length, Localizer.vqk(2071012430) + name + Localizer.vqk(2071175793) + unit + Localizer.vqk(2071153081));
        }

        public void EditMeasurementUnit(List<string> selectedItems)
        {
            // Acts only when exactly one name is picked; zero or several picks are ignored.
            if (selectedItems.Count != 1)
                return;
            MeasurementInfo measurement = MainWindow2.GetTune().blrf(selectedItems[0]);
            // A name that blrf cannot resolve is dropped silently.
            if (measurement == null)
                return;
            UnitDefinition baseUnit = UnitConverter.abpj(measurement.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
            List<string> units = UnitConverter.abpj(baseUnit.__n1ebdec4178d269971a41c35e());
            // When abpj returns no alternative units, the measurement's own unit is inserted
            // without asking.
            if (units.Count == 0)
            {
                this.InsertExpressionText(selectedItems[0], measurement.Unit);
            }
            else
            {
                UnitPickerWindow unitPicker = new UnitPickerWindow(baseUnit.__n1ebdec4178d269971a41c35e(), units);
                unitPicker.Owner = (Window) MainWindow2.GetInstance();
                // A cancelled or closed picker returns false or null, and GetValueOrDefault turns
                // both into "insert nothing".
                if (unitPicker.ShowDialog().GetValueOrDefault())
                    this.InsertExpressionText(selectedItems[0], unitPicker.SelectedUnit);
            }
        }

        private void OnEditExpressionClick(object sender, RoutedEventArgs e)
        {
            // The dialog invokes EditMeasurementUnit on each selection, through the dispatcher.
            ExpressionDialog expressionDialog = new ExpressionDialog(DialogMode.wordEquationsIA, false, false, new Action<List<string>>(this.EditMeasurementUnit), Localizer.vqk(2071437709));
            // ShowDialog blocks this handler until the dialog closes, but the WPF modal loop keeps
            // the dispatcher running, so the queued EditMeasurementUnit calls run while the dialog
            // is still open and can append several names.
            expressionDialog.ShowDialog();
        }

        private void OnAddClick(object sender, RoutedEventArgs e)
        {
            VirtualMeasurement newMeasurement = new VirtualMeasurement()
            {
                virtualMeasurementName = Localizer.vqk(2071442520),
                virtualMeasurementDisplayName = Localizer.vqk(2071442500),
            };

            // New items get false for both flags, while loaded items get true as the third
            // argument.
            LayoutItem newVM = new LayoutItem(newMeasurement, false, false);
            this.AllVirtualMeasurements.Add(newVM);
            // Selecting the new item at once makes it the target of the next expression insertion.
            this.SelectedVirtualMeasurement = newVM;
        }

        private void OnRemoveClick(object sender, RoutedEventArgs e) => this.AllVirtualMeasurements.Remove(this.SelectedVirtualMeasurement);

        /// <summary>
        /// Builds one LayoutItem per catalog entry, in the dictionary's enumeration order, and
        /// passes the layout check zhn on the entry's key as the second argument.
        /// </summary>
        private ObservableCollection<LayoutItem> LoadVirtualMeasurements()
        {
            ObservableCollection<LayoutItem> observableCollection = new ObservableCollection<LayoutItem>();
            foreach (KeyValuePair<string, VirtualMeasurement> keyValuePair in MainWindow2.GetCatalog().akrg())
            {
                bool isUsedInTheLayout = MainWindow2.GetLayout().zhn(keyValuePair.Key);
                LayoutItem virtualMeasurement = new LayoutItem(keyValuePair.Value, isUsedInTheLayout, true);
                observableCollection.Add(virtualMeasurement);
            }
            return observableCollection;
        }

        /// <summary>
        /// An empty or null list returns no errors. Otherwise there are three counts: items with
        /// IsActual set, reactive items whose name is shared with another reactive item, and items
        /// that are neither. For example, three reactive items named "P", "P" and "Q" give a
        /// duplicate count of 2, because every member of a shared-name group is counted, not the
        /// groups.
        /// </summary>
        private List<string> GetValidationErrors()
        {
            List<string> errors = new List<string>();
            if (this.AllVirtualMeasurements == null || !this.AllVirtualMeasurements.Any<LayoutItem>())
                return new List<string>();
            List<VirtualMeasurement> list = this.AllVirtualMeasurements.Select<LayoutItem, VirtualMeasurement>(o => o.ClonedVirtualMeasurement).ToList<VirtualMeasurement>();
            int num1 = list.Count<VirtualMeasurement>(o => o.IsActual);
            int num2 = list.Where<VirtualMeasurement>(o => o.IsReactive).GroupBy<VirtualMeasurement, string>(o => o.virtualMeasurementName).Where<IGrouping<string, VirtualMeasurement>>(o => o.Count<VirtualMeasurement>() > 1).SelectMany<IGrouping<string, VirtualMeasurement>, VirtualMeasurement>(o => o).Count<VirtualMeasurement>();
            int num3 = list.Count<VirtualMeasurement>(o => !o.IsActual && !o.IsReactive);
            // The plural suffix is added only when the count differs from 1.
            if (num1 > 0)
                errors.Add($"{num1}{Localizer.vqk(2071407142)}{(num1 == 1 ? string.Empty : Localizer.vqk(2071111788))}{Localizer.vqk(2071407356)}");
            if (num2 > 0)
                errors.Add($"{num2}{Localizer.vqk(2071407342)}{(num2 == 1 ? string.Empty : Localizer.vqk(2071111788))}{Localizer.vqk(2071407572)}");
            if (num3 > 0)
                errors.Add($"{num3}{Localizer.vqk(2071407586)}{(num3 == 1 ? string.Empty : Localizer.vqk(2071111788))}{Localizer.vqk(2071407356)}");
            return errors;
        }

        /// <summary>
        /// Any list that passes validation holds only reactive items that are not actual, with
        /// distinct names, so the Add into the cleared dictionary cannot hit a duplicate key.
        /// </summary>
        private void ApplyChanges()
        {
            MainWindow2.GetCatalog().akrg().Clear();
            foreach (VirtualMeasurement clonedVirtualMeasurement in this.AllVirtualMeasurements.Select<LayoutItem, VirtualMeasurement>(o => o.ClonedVirtualMeasurement))
            {
                clonedVirtualMeasurement.anez(clonedVirtualMeasurement.originalExpressionString, clonedVirtualMeasurement.virtualMeasurementName, clonedVirtualMeasurement.virtualMeasurementDisplayName, clonedVirtualMeasurement.virtualMeasurementNotes);
                MainWindow2.GetCatalog().akrg().Add(clonedVirtualMeasurement.virtualMeasurementName, clonedVirtualMeasurement);
            }
            // These follow-up calls run only after the catalog is fully rebuilt, so each of them
            // sees the new contents.
            MainWindow2.GetCatalog().akrg((string) null, (Dictionary<string, VirtualMeasurement>) null);
            MainWindow2.GetDataLogger().agsk(MainWindow2.GetCatalog().akrg().Values.ToArray<VirtualMeasurement>());
            MainWindow2.GetDashboard().zdz((Tune) null);
        }

        private void OnSaveClick(object sender, RoutedEventArgs e)
        {
            List<string> errors = this.GetValidationErrors();
            // On errors the header and one error per line are shown, and the window stays open
            // with nothing applied.
            if (errors.Any<string>())
            {
                string str = Localizer.vqk(2071408080);
                foreach (string text in errors)
                    str = str + Environment.NewLine + text;
                MessageBox.Show(str, Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                this.ApplyChanges();
                // The flag is set before Close, because Close raises the Closing event
                // synchronously and OnClosing reads the flag.
                this.isSaved = true;
                this.Close();
            }
        }

        private void OnCancelClick(object sender, RoutedEventArgs e) => this.Close();

        /// <summary>
        /// Drops the items that can be deleted (no layout uses them), after a Yes confirmation; an
        /// empty list skips the prompt.
        /// </summary>
        private void OnCleanupMDIDatabaseClick(object sender, RoutedEventArgs e)
        {
            // Short-circuit order matters: an empty list returns before the prompt is shown, and
            // only an explicit No stops the cleanup.
            if (!this.AllVirtualMeasurements.Any<LayoutItem>() || MessageBox.Show(Localizer.vqk(2071407511), Localizer.vqk(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                return;
            this.AllVirtualMeasurements = new ObservableCollection<LayoutItem>(this.AllVirtualMeasurements.Where<LayoutItem>(o => !o.VirtualMeasurementCanBeDeleted));
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Before a save this returns without touching e.Cancel; after a save it sets Cancel to
            // false, so the close started by OnSaveClick goes ahead.
            if (!this.isSaved)
                return;
            e.Cancel = false;
        }

        private void OnExportClick(object sender, RoutedEventArgs e)
        {
            if (!this.AllVirtualMeasurements.Any<LayoutItem>())
            {
                MessageBox.Show(Localizer.vqk(2071407438), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                string message;
                List<string> errors = this.GetValidationErrors();
                // Export uses the same validation and message layout as Save, so only a list that
                // could be saved can be exported.
                if (errors.Any<string>())
                {
                    message = Localizer.vqk(2071408080);
                    foreach (string item in errors)
                        message = message + Environment.NewLine + item;
                    MessageBox.Show(message, Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = Localizer.vqk(2070956126);
                    if (!saveFileDialog.ShowDialog().GetValueOrDefault())
                        return;
                    try
                    {
                        Dictionary<string, VirtualMeasurement> measurements = new Dictionary<string, VirtualMeasurement>();
                        foreach (VirtualMeasurement measurement in this.AllVirtualMeasurements.Select<LayoutItem, VirtualMeasurement>(o => o.ClonedVirtualMeasurement))
                        {
                            // Calls anez on each clone just as ApplyChanges does, but the result
                            // goes only into a local dictionary and the catalog is left alone.
                            measurement.anez(measurement.originalExpressionString, measurement.virtualMeasurementName, measurement.virtualMeasurementDisplayName, measurement.virtualMeasurementNotes);
                            // TryAdd keeps the first item with a given name and skips later ones
                            // instead of throwing.
                            measurements.TryAdd(measurement.virtualMeasurementName, measurement);
                        }
                        string json = JsonSerializer.Serialize<Dictionary<string, VirtualMeasurement>>(measurements, JsonOptions.bbah);
                        System.IO.File.WriteAllText(saveFileDialog.FileName, json);
                        MessageBox.Show(Localizer.vqk(2071450307), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Localizer.vqk(2071407462), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Hand);
                        ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex);
                    }
                }
            }
        }

        private void OnImportClick(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = Localizer.vqk(2070956126)
            };
            if (!openFileDialog.ShowDialog().GetValueOrDefault())
                return;
            try
            {
                // Import reads with the same file filter and JsonOptions.bbah used by Export.
                Dictionary<string, VirtualMeasurement> dictionary = JsonSerializer.Deserialize<Dictionary<string, VirtualMeasurement>>(System.IO.File.ReadAllText(openFileDialog.FileName), JsonOptions.bbah);
                // A null or empty result adds nothing, yet the success message below is still
                // shown.
                if (dictionary != null && dictionary.Any<KeyValuePair<string, VirtualMeasurement>>())
                {
                    foreach (KeyValuePair<string, VirtualMeasurement> keyValuePair in dictionary)
                    {
                        keyValuePair.Value.anez(keyValuePair.Value.originalExpressionString, keyValuePair.Value.virtualMeasurementName, keyValuePair.Value.virtualMeasurementDisplayName, keyValuePair.Value.virtualMeasurementNotes);
                        // Imported items are appended to the existing list, and their names come
                        // from each value rather than from the dictionary key. A name clash with
                        // an existing reactive item is reported only by validation at Save or
                        // Export.
                        this.AllVirtualMeasurements.Add(new LayoutItem(keyValuePair.Value, false, false));
                    }
                }
                MessageBox.Show(Localizer.vqk(2071450181), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Localizer.vqk(2071406846), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Hand);
                ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex);
            }
        }

        /// <summary>
        /// Escape closes the window without saving, the same as Cancel.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape)
                return;
            this.Close();
        }
    }
}
