/*
 * A user control that pairs a color selector with a list of names, so that one color can be tied
 * to one chosen name. The constructor sets the selector's theme and fills the list from the owning
 * list control's selected names. SelectColorAndName pushes a color and name into both controls and
 * the public fields, and TryCommitSelection reads the current choice back into those fields. The
 * confirm button hands this view back to its owner for removal.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace App.Charting
{
    public sealed partial class ColorChoiceView : UserControl
    {
        public Color chosenColor;
        public string chosenName;
        private SelectionListControl owner;

        public ColorChoiceView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run before colorSelector and choiceBox are touched, since it
        /// creates them; owner must be non-null because its names fill the list.
        /// </summary>
        public ColorChoiceView(SelectionListControl owner, UiHelper.ColorKind kind, List<string> items)
        {
            this.owner = owner;
            this.InitializeComponent();
            this.colorSelector.SetTheme(kind);
            this.choiceBox.ItemsSource = owner.GetSelectedNames();
        }

        /// <summary>
        /// The fields are set here as well as the controls, so they already match what is shown
        /// before any commit; the name is highlighted only if it is among the list's current items.
        /// </summary>
        public void SelectColorAndName(Color color, string name)
        {
            this.colorSelector.SelectedColor = color;
            this.chosenColor = color;
            this.chosenName = name;
            this.choiceBox.SelectedItem = this.chosenName;
        }

        public void SetItems(List<string> items)
        {
            this.choiceBox.ItemsSource = items;
        }

        private void OnConfirmClick(object sender, RoutedEventArgs e)
        {
            // The owner decides what removal means; this view only passes itself along.
            this.owner.RemoveItem(this);
        }

        private void OnChoiceChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Returns false and leaves both fields unchanged when no name is selected; otherwise it
        /// copies the selected name and the selector's current color together.
        /// </summary>
        public bool TryCommitSelection()
        {
            if (this.choiceBox.SelectedItem == null)
            {
                return false;
            }

            this.chosenName = this.choiceBox.SelectedItem.ToString();
            this.chosenColor = this.colorSelector.SelectedColor;
            return true;
        }
    }
}
