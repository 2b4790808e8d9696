/*
 * Lets the user build a list of chart parameters, each tied to a tune characteristic with a label,
 * unit and decimal count, then preview the list or confirm it. The list box selection drives a
 * single editor panel: SwitchToItem first writes the panel's controls back into the current item,
 * then loads the newly chosen one, so edits reach an item only when the user switches, applies or
 * confirms. Characteristics picked in ExpressionDialog arrive through the OnCharacteristicsChosen
 * callback, which either fills the current item or appends new ones. Apply and OK both require
 * every item to have a characteristic, and OK also stores the items as predefined layout
 * parameters.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Text;
using System.Web;
using System;

namespace App.Charting;

public sealed partial class LayoutParameterWindow : Window {
    /// <summary>
    /// Set true only by OK; Cancel and Escape set it false.
    /// </summary>
    public bool Accepted;
    /// <summary>
    /// Raised by SwitchToItem while it fills the editor controls, so a TrySwitchToItem triggered
    /// during that fill returns without switching.
    /// </summary>
    private bool suppressSelection = false;
    /// <summary>
    /// Item whose values the editor panel shows; while it is null, nothing is written back on the
    /// next switch.
    /// </summary>
    private LayoutItem2 currentItem = null;
    public ObservableCollection<LayoutItem2> Items = [];
    /// <summary>
    /// Mirrors the list box selection, kept up to date by ParameterList_SelectionChanged from the
    /// added and removed items of each event.
    /// </summary>
    public List<LayoutItem2> SelectedItems = [];
    private string defaultItemName = Localizer.GetString(2071407065);
    /// <summary>
    /// Set by CharacteristicButton_Click so the next chosen characteristics fill the current item
    /// instead of appending a new one; OnCharacteristicsChosen clears it.
    /// </summary>
    private bool assignToCurrent = false;
    private Tune tune = null;
    /// <summary>
    /// Opens with one item bound to the named characteristic. The item must become current before
    /// ApplyCharacteristic runs, because that method returns early while currentItem is null; a
    /// blank name leaves the list empty.
    /// </summary>
    public LayoutParameterWindow(string multiString) {
        InitializeComponent();
        tune = MainWindow2.GetTune();
        //file loading
        if (!string.IsNullOrWhiteSpace(multiString)) {
            Items.Add(new LayoutItem2(defaultItemName));
            SwitchToItem(Items[0]);
            ApplyCharacteristic(multiString, null);
            ParameterList.SelectedItem = Items[0];
        }
        ParameterList.ItemsSource = Items;
        UpdateEditability();
    }

    public LayoutParameterWindow(ParameterGridControl profile = null) {
        InitializeComponent();
        tune = MainWindow2.GetTune();
        if (profile != null) {
            //profile loading
            Items = new ObservableCollection<LayoutItem2>(profile.gridItems);
            OkButton.Content = Localizer.GetString(2071407042);
        } else {
            OkButton.Content = Localizer.GetString(2071407089);
        }

        ParameterList.ItemsSource = Items;
        UpdateEditability();
    }

    private void DecimalsBox_TextChanged(object sender, TextChangedEventArgs e) {
        DecimalFormatter.FilterInput((TextBox)sender, e);
    }

    /// <summary>
    /// Only disables editing, for predefined layout tabs; nothing here re-enables the buttons.
    /// </summary>
    private void UpdateEditability() {
        if (MainWindow2.GetLayout().GetCurrentTab().IsLayoutPredefined) {
            EditButtons.IsEnabled = false;
            CharacteristicButton.IsEnabled = false;
        }
    }

    /// <summary>
    /// With a null target, fills the editor controls from the characteristic and records its name
    /// on currentItem; if the name is not found, the button, unit list and decimals are cleared but
    /// the label keeps its text. With a target, writes name, label, unit symbol and decimals
    /// straight into that item without touching the controls. Both paths return early while
    /// currentItem is null.
    /// </summary>
    private void ApplyCharacteristic(string characteristicName, LayoutItem2 target) {
        if (currentItem == null) {
            return;
        }

        Characteristic2 characteristic = tune.FindCharacteristic(characteristicName);
        if (target == null) {
            if (characteristic != null) {
                LabelBox.Text = characteristic.DisplayName;
                CharacteristicButton.Content = characteristic.DisplayName;
                currentItem.characteristicName = characteristicName;
                // The unit list holds every unit compatible with the characteristic's resolved
                // unit, with that unit preselected by its symbol.
                UnitDefinition unit = UnitConverter.ResolveUnit(characteristic.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
                List<string> units = UnitConverter.GetCompatibleUnits(unit);
                UnitBox.ItemsSource = units;
                UnitBox.SelectedItem = unit.GetSymbol();
                DecimalsBox.Text = characteristic.GetDecimals().ToString();
                return;
            }
            CharacteristicButton.Content = string.Empty;
            UnitBox.ItemsSource = null;
            DecimalsBox.Text = string.Empty;
            return;
        }

        if (characteristic != null) {
            target.itemName = characteristic.DisplayName;
            target.characteristicName = characteristicName;
            UnitDefinition targetUnit = UnitConverter.ResolveUnit(characteristic.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
            target.targetUnitStr = targetUnit.GetSymbol();
            target.decimals = characteristic.GetDecimals();
        }
    }

    private void CharacteristicButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        assignToCurrent = true;
        bool? result = new ExpressionDialog(DialogMode.CharacteristicSelection, true, false, OnCharacteristicsChosen, Localizer.GetString(2071407077)).ShowDialog();
        // Clears the flag when the dialog returns false, so a later Add click appends a new item.
        if (!result == true) {
            assignToCurrent = false;
        }
    }

    private void AddButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        bool? result = new ExpressionDialog(DialogMode.CharacteristicSelection, true, false, OnCharacteristicsChosen, Localizer.GetString(2071407077)).ShowDialog();
    }

    /// <summary>
    /// Returns null when any item lacks a characteristic, which ApplyButton_Click answers with a
    /// beep.
    /// </summary>
    public IChartHost BuildLayoutResult() {
        if (!AllItemsNamed()) {
            return null; //passes back a null profile
        }

        return new ParameterGridControl(this);
    }

    #region Load

    /**
     * @param characteristics List<string>
     */
    private void OnCharacteristicsChosen(List<string> characteristics) {
        // Without assignToCurrent a new item is appended and selected; selecting it raises
        // SelectionChanged, which makes it currentItem before the first characteristic is applied
        // to the panel.
        if (!assignToCurrent) {
            LayoutItem2 newItem = new(defaultItemName);
            Items.Add(newItem);
            ParameterList.SelectedItem = newItem;
        } else {
            assignToCurrent = false;
        }

        // Index 0 is read without a check, so the callback expects at least one name. The
        // following SwitchToItem gets the item it already holds, so it only writes the freshly
        // filled controls into that item.
        ApplyCharacteristic(characteristics[0], null);
        SwitchToItem(currentItem);

        // Each further name becomes its own item, filled directly; choosing three characteristics
        // therefore fills the current item with the first and appends two more items.
        if (characteristics.Count > 1) {
            for (int index = 1; index < characteristics.Count; index++) {
                LayoutItem2 item = new LayoutItem2();
                ApplyCharacteristic(characteristics[index], item);
                Items.Add(item);
            }
        }
    }

    #endregion
    
    #region Save

    #endregion

    #region General Methods

    #region Bottom

    private void SavePredefinedParameters() {
        // For a Dynamic layout group nothing is stored.
        if (MainWindow2.GetLayout().GetGroupType() == LayoutGroupKind.Dynamic) {
            return;
        }

        foreach (LayoutItem2 item in Items) {
            PredefinedLayoutParameter parameter = new PredefinedLayoutParameter {
                LayoutGroupType = MainWindow2.GetLayout().GetGroupType(),
                TabName = MainWindow2.GetLayout().GetCurrentTab().Name,
                ParameterName = item.characteristicName,
                UnitSymbol = item.targetUnitStr,
                Decimals = item.decimals,
                Label = item.itemName
            };
            // Each item is added or updated under the current group type and tab name; the config
            // file is written once, after the loop.
            MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(parameter, false);
        }
        MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
    }

    #endregion

    #region Center

    #region List
    
    private void ParameterList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        // set currently selected itemm setting
        // if we dont do this, all changes that are done to the item controller lower on click, 
        // even if the wrong item was selected on start
        if (e.AddedItems.Count == 1) {
            // A single added item is copied out of the untyped AddedItems list and made current;
            // additions of several items at once leave the panel on its present item.
            var added = new LayoutItem2[1];
            e.AddedItems.CopyTo(added, 0);
            TrySwitchToItem(added[0]);
        }

        if (e.AddedItems.Count > 0) {
            foreach (object selected in e.AddedItems) {
                SelectedItems.Add((LayoutItem2)selected);
            }
        }

        if (e.RemovedItems.Count > 0) {
            foreach (object selected in e.RemovedItems) {
                SelectedItems.Remove((LayoutItem2)selected);
            }

            // When a deselection leaves exactly one item, the panel follows it: selecting A and B
            // and then deselecting B switches to A.
            if (SelectedItems.Count == 1) {
                TrySwitchToItem(SelectedItems.FirstOrDefault());
            }
        }
    }

    #endregion
    
    #region Right

    /**
     * save current configuration 
     * @param item is the newly selected item
     */
    private void TrySwitchToItem(LayoutItem2 item) {
        if (suppressSelection) {
            return;
        }
        
        // Failures while switching are logged here instead of propagating out of the selection
        // event handler.
        try {
            if (item == null) {
                return;
            }

            SwitchToItem(item);
        } catch (Exception ex) {
            ErrorLog.ErrorLogger.Log(ex, Localizer.GetString(2071406855));
        }
    }
    #endregion
    #endregion

    #endregion

    #region Old
    
    private void RemoveButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        // Refuses when one item or fewer exist, nothing is selected, or every item is selected, so
        // at least one item remains.
        if (Items.Count <= 1 || SelectedItems.Count == 0 || Items.All(item => SelectedItems.Contains(item))) {
            return;
        }

        Items = new ObservableCollection<LayoutItem2>(Items.Except(SelectedItems));
        ParameterList.ItemsSource = Items;
        SelectedItems = new List<LayoutItem2>();
        // Cleared before switching so the panel's values are not written back into a removed item,
        // and so SwitchToItem treats the first remaining item as a different one and loads it.
        currentItem = null;

        if (Items.Count != 0) {
            LayoutItem2 first = Items.FirstOrDefault();
            TrySwitchToItem(first);
            ParameterList.SelectedItem = first;
        }
    }
    
    private void DuplicateButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        if (SelectedItems.Count != 0) {
            foreach (LayoutItem2 present in SelectedItems) {
                // Copies come from LayoutItem2's copy constructor and are appended at the end, in
                // selection order.
                Items.Add(new LayoutItem2(present));
            }
        }
    }
    
    /// <summary>
    /// Removes the selected items and reinserts each at its old index minus one, in ascending index
    /// order. With A,B,C,D and B,C selected, the list becomes A,D, then B,A,D, then B,C,A,D.
    /// Nothing moves if a selected item is already first.
    /// </summary>
    private void MoveUpButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        if (SelectedItems.Count == 0) {
            return;
        }

        List<Tuple<int, LayoutItem2>> positions = new(); //int = index of parameter
        int count = Items.Count();
        foreach (LayoutItem2 present in SelectedItems) {
            positions.Add(Tuple.Create(Items.IndexOf(present), present));
        }

        int lowest = positions.Min(entry => entry.Item1);
        if (lowest == 0) {
            return;
        }

        // Items now refers to a new collection, which is why the list box is pointed at it again
        // at the end.
        Items = new ObservableCollection<LayoutItem2>(Items.Except(SelectedItems));

        positions = positions.OrderBy(entry => entry.Item1).ToList();
        foreach (var present in positions) {
            if (present.Item1 > 0) {
                Items.Insert(present.Item1 - 1, present.Item2);
            }
        }

        ParameterList.ItemsSource = Items;
    }
    
    /// <summary>
    /// Removes the selected items and reinserts each at its old index plus one. With A,B,C,D and B
    /// selected, the list becomes A,C,D and then A,C,B,D. Nothing moves if a selected item is
    /// already last.
    /// </summary>
    private void MoveDownButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        if (SelectedItems.Count == 0) {
            return;
        }

        List<Tuple<int, LayoutItem2>> positions = new();
        int count = Items.Count();
        foreach (LayoutItem2 present in SelectedItems) {
            positions.Add(Tuple.Create(Items.IndexOf(present), present));
        }

        int highest = positions.Max(entry => entry.Item1);
        if (highest == count - 1) {
            return;
        }

        Items = new ObservableCollection<LayoutItem2>(Items.Except(SelectedItems));

        positions = positions.OrderBy(entry => entry.Item1).ToList();
        foreach (var present in positions) {
            if (present.Item1 >= 0 && present.Item1 < (count - 1)) {
                Items.Insert(present.Item1 + 1, present.Item2);
            }
        }

        ParameterList.ItemsSource = Items;
    }

    /// <summary>
    /// Escape closes like Cancel and also reports a false DialogResult.
    /// </summary>
    private void Window_KeyUp(object sender, KeyEventArgs e) {
        if (e.Key == Key.Escape) {
            MainWindow2.GetContentView().ClosePreview();
            this.Accepted = false;
            DialogResult = false;
            Close();
        }
    }

    /**
     * @param newParamRef
     */
    private void SwitchToItem(LayoutItem2 item) {
        // Writes the panel back into the outgoing item first. A missing unit selection clears its
        // unit and unit list; decimals change only when the text parses, so "3" stores 3 while an
        // empty box keeps the previous value.
        if (currentItem != null) {
            currentItem.itemName = LabelBox.Text;
            if (UnitBox.SelectedItem != null) {
                currentItem.targetUnitStr = UnitBox.SelectedItem.ToString();
                currentItem.possibleUnits =
                    new(UnitBox.ItemsSource as List<string>); //overkill, but hey dont have to worry about mutliple list assignment
            } else {
                currentItem.targetUnitStr = string.Empty;
                currentItem.possibleUnits = new List<string>();
            }

            if (int.TryParse(DecimalsBox.Text, out int decimals)) {
                currentItem.decimals = decimals;
            }
        }

        // Loading happens only for a different item, so passing currentItem just saves the panel,
        // and passing null hides the details panel.
        if (currentItem != item) {
            currentItem = item;
            if (item == null) {
                DetailsCanvas.Visibility = Visibility.Hidden;
                return;
            }
            DetailsCanvas.Visibility = Visibility.Visible;
            try {
                suppressSelection = true; //avoid executing on selection change event
                // ApplyCharacteristic refills the unit list before the stored unit symbol is
                // reselected, and the stored label and decimals then overwrite the values it
                // copied from the characteristic.
                ApplyCharacteristic(item.characteristicName, null);
                LabelBox.Text = item.itemName;
                UnitBox.SelectedItem = item.targetUnitStr;
                DecimalsBox.Text = currentItem.decimals.ToString();
            } finally {
                suppressSelection = false;
            }
        }
    }

    /* true if there is no element with no selected parameter */
    public bool AllItemsNamed() {
        // Passing the current item saves pending panel edits without reloading. An empty list
        // counts as fully named.
        SwitchToItem(currentItem);
        foreach (LayoutItem2 present in Items) {
            if (string.IsNullOrEmpty(present.characteristicName)) {
                return false;
            }
        }

        return true;
    }

    private void ApplyButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        IChartHost profile = this.BuildLayoutResult();
        if (profile == null) {
            System.Media.SystemSounds.Beep.Play();
            return;
        }
        
        // Preview only; the window stays open and Accepted is unchanged.
        MainWindow2.GetContentView().ShowPreview(profile);
    }


    /// <summary>
    /// Closes without saving and without setting DialogResult.
    /// </summary>
    private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        MainWindow2.GetContentView().ClosePreview();
        Accepted = false;
        Close();
    }

    private void OkButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        // Shows a message and keeps the window open while any item lacks a characteristic;
        // otherwise the preview closes before the items are saved as predefined parameters.
        if (!AllItemsNamed()) {
            MessageBox.Show(Localizer.GetString(2071407022));
            return;
        }
        MainWindow2.GetContentView().ClosePreview();
        this.Accepted = true;
        SavePredefinedParameters();
        Close();
    }

    #endregion
}
