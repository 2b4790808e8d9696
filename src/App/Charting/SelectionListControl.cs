using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace App.Charting
{
	/// <summary>
	/// Editable list of colour-and-name rows kept in step with the panel children; the add button
	/// stays as the last panel child.
	/// </summary>
	public sealed partial class SelectionListControl : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector
	{
		private List<string> selectedNames;

#if DECOMPILED_CONNECT
		internal global::System.Windows.Controls.StackPanel itemsPanel;

		internal global::System.Windows.Controls.Button addButton;

		private bool contentLoaded;
#endif

		public List<ColorItem> Entries = new List<ColorItem>();

		private List<ColorChoiceView> itemViews = new List<ColorChoiceView>();

		private int maxItems = 100;

		public SelectionListControl()
		{
			InitializeComponent();
		}

		public SelectionListControl(List<ColorItem> colors)
		{
			InitializeComponent();
			SetItems(colors);
		}

		public List<string> GetSelectedNames()
		{
			return selectedNames;
		}

		public void SetItems(List<string> enumValues)
		{
			selectedNames = enumValues;
		}

		/// <summary>
		/// If names were already set, the rows are cleared before the new names are stored;
		/// otherwise each existing row has its chosen name reset and receives the new names.
		/// </summary>
		public void ApplySelectedNames(List<string> enumValues)
		{
			if (GetSelectedNames() != null)
			{
				ClearItems();
				SetItems(enumValues);
				return;
			}
			foreach (ColorChoiceView item in itemViews)
			{
				item.chosenName = string.Empty;
				item.SetItems(enumValues);
			}
			SetItems(enumValues);
		}

		public void SetMaxItems(int count)
		{
			maxItems = count;
		}

		/// <summary>
		/// Hides the add button once the row count reaches maxItems (100 by default).
		/// </summary>
		private void UpdateAddButtonVisibility()
		{
			if (itemViews.Count >= maxItems)
			{
				addButton.Visibility = Visibility.Collapsed;
			}
			else
			{
				addButton.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Inserts before the last panel child so the add button stays at the end; with rows at
		/// panel indexes 0..n-1 and the button at n, the row goes to index n. The same index in
		/// itemViews keeps both lists aligned.
		/// </summary>
		private void AddItem(ColorItem color)
		{
			int index = itemsPanel.Children.Count - 1;
			ColorChoiceView value = new ColorChoiceView(this, UiHelper.ColorKind.Default, GetSelectedNames());
			itemsPanel.Children.Insert(index, value);
			itemViews.Insert(index, value);
			if (color != null)
			{
				value.SelectColorAndName(color.Color, color.EnumValue);
			}
			UpdateAddButtonVisibility();
		}

		/// <summary>
		/// Uses the itemViews index to remove from the panel, relying on rows occupying the first
		/// panel positions in the same order.
		/// </summary>
		public void RemoveItem(ColorChoiceView customControl)
		{
			int num = itemViews.IndexOf(customControl);
			if (num >= 0)
			{
				itemsPanel.Children.RemoveAt(num);
				itemViews.RemoveAt(num);
				UpdateAddButtonVisibility();
			}
		}

		public void ClearItems()
		{
			while (itemViews.Count > 0)
			{
				RemoveItem(itemViews[0]);
			}
		}

		public void SetItems(List<ColorItem> columns)
		{
			ClearItems();
			if (columns == null)
			{
				return;
			}
			foreach (ColorItem column in columns)
			{
				AddItem(column);
			}
			UpdateAddButtonVisibility();
		}

		private void OnAddClick(object sender, RoutedEventArgs e)
		{
			AddItem((ColorItem)null);
		}

		/// <summary>
		/// Rebuilds Entries from scratch, keeping only rows whose selection commits; rows that fail
		/// are left out.
		/// </summary>
		public void CaptureEntries()
		{
			Entries = new List<ColorItem>();
			for (int i = 0; i < itemViews.Count; i++)
			{
				if (itemViews[i].TryCommitSelection())
				{
					Entries.Add(new ColorItem(itemViews[i].chosenName, itemViews[i].chosenColor));
				}
			}
		}

#if DECOMPILED_CONNECT
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
		public void InitializeComponent()
		{
			if (contentLoaded)
			{
				return;
			}
			contentLoaded = true;
			var resourceLocator = new global::System.Uri(Localizer.GetString(2071439856), global::System.UriKind.Relative);
			global::System.Windows.Application.LoadComponent((object)this, resourceLocator);
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				itemsPanel = (global::System.Windows.Controls.StackPanel)target;
				break;
			case 2:
			{
				addButton = (global::System.Windows.Controls.Button)target;
				var value = new RoutedEventHandler(OnAddClick);
				addButton.Click += value;
				break;
			}
			default:
				contentLoaded = true;
				break;
			}
		}
#endif
	}
}
