/*
 * Turns EditableTab controls into scroll buttons for a horizontal ScrollViewer through three
 * attached bool properties. Setting one to true on an EditableTab stores that tab in a static
 * field and hooks its mouse events through Attach; when the tab loads, Attach looks up a
 * ScrollViewer near it. Pressing a button paints it with the highlight brush. Releasing it scrolls
 * 20 units left or right, or jumps to the right end, and restores the focus brush; leaving it also
 * restores the focus brush. All state is static, so every window that uses these properties shares
 * one ScrollViewer and one tab per direction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Charting;

public static partial class HorizontalScrollBehavior
{
	/// <summary>
	/// Shared by all three buttons and replaced each time any attached tab raises Loaded, so the
	/// most recently loaded tab decides which viewer every handler scrolls.
	/// </summary>
	private static ScrollViewer scrollViewer;

	/// <summary>
	/// Handlers change this tab's background rather than the sender's, and a later tab registered
	/// for the same direction replaces it.
	/// </summary>
	private static EditableTab rightButton;

	private static EditableTab leftButton;

	private static EditableTab rightEndButton;

	/// <summary>
	/// Each change callback below acts only when the new value is true on an EditableTab; setting
	/// false, or using another element type, leaves handlers and fields as they are.
	/// </summary>
	public static readonly DependencyProperty EnableHorizontalScrollToTheRightProperty = DependencyProperty.RegisterAttached(ResponseCacheTables.zeu(1151465301), typeof(bool), typeof(HorizontalScrollBehavior), new PropertyMetadata((object)false, (PropertyChangedCallback)OnEnableHorizontalScrollToTheRightChanged));

	public static readonly DependencyProperty EnableHorizontalScrollToTheLeftProperty = DependencyProperty.RegisterAttached(ResponseCacheTables.zeu(738474735), typeof(bool), typeof(HorizontalScrollBehavior), new PropertyMetadata((object)false, (PropertyChangedCallback)OnEnableHorizontalScrollToTheLeftChanged));

	public static readonly DependencyProperty EnableHorizontalScrollAllTheWayToTheRightProperty = DependencyProperty.RegisterAttached(ResponseCacheTables.zeu(60178726), typeof(bool), typeof(HorizontalScrollBehavior), new PropertyMetadata((object)false, (PropertyChangedCallback)OnEnableHorizontalScrollAllTheWayToTheRightChanged));

	public static bool GetEnableHorizontalScrollAllTheWayToTheRight(DependencyObject element)
	{
		DependencyObject target = element;
		return (bool)target.GetValue(EnableHorizontalScrollAllTheWayToTheRightProperty);
	}

	public static void SetEnableHorizontalScrollAllTheWayToTheRight(DependencyObject element, bool value)
	{
		DependencyObject dependencyObject = element;
		DependencyProperty dependencyProperty = EnableHorizontalScrollAllTheWayToTheRightProperty;
		bool enabled = value;
		dependencyObject.SetValue(dependencyProperty, enabled);
	}

	public static bool GetEnableHorizontalScrollToTheLeft(DependencyObject element)
	{
		DependencyObject target = element;
		return (bool)target.GetValue(EnableHorizontalScrollToTheLeftProperty);
	}

	public static void SetEnableHorizontalScrollToTheLeft(DependencyObject element, bool value)
	{
		DependencyObject dependencyObject = element;
		DependencyProperty dependencyProperty = EnableHorizontalScrollToTheLeftProperty;
		bool enabled = value;
		dependencyObject.SetValue(dependencyProperty, enabled);
	}

	public static bool GetEnableHorizontalScrollToTheRight(DependencyObject element)
	{
		DependencyObject target = element;
		return (bool)target.GetValue(EnableHorizontalScrollToTheRightProperty);
	}

	public static void SetEnableHorizontalScrollToTheRight(DependencyObject element, bool value)
	{
		DependencyObject dependencyObject = element;
		DependencyProperty dependencyProperty = EnableHorizontalScrollToTheRightProperty;
		bool enabled = value;
		dependencyObject.SetValue(dependencyProperty, enabled);
	}

	private static void OnEnableHorizontalScrollToTheRightChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
	{
		if (element is EditableTab button && (bool)e.NewValue)
		{
			rightButton = button;
			Attach(button, OnRightMouseDown, OnRightMouseUp, OnRightMouseLeave);
		}
	}

	private static void OnEnableHorizontalScrollToTheLeftChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
	{
		if (element is EditableTab button && (bool)e.NewValue)
		{
			leftButton = button;
			Attach(button, OnLeftMouseDown, OnLeftMouseUp, OnLeftMouseLeave);
		}
	}

	private static void OnEnableHorizontalScrollAllTheWayToTheRightChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
	{
		if (element is EditableTab button && (bool)e.NewValue)
		{
			rightEndButton = button;
			Attach(button, OnRightEndMouseDown, OnRightEndMouseUp, OnRightEndMouseLeave);
		}
	}

	/// <summary>
	/// Wires a scroll button; once it is shown, the scroll viewer is the one beside the panel
	/// that holds the button.
	/// </summary>
	private static void Attach(EditableTab button, MouseButtonEventHandler down, MouseButtonEventHandler up, MouseEventHandler leave)
	{
		// Preview events tunnel, so the tab sees the press and release before any of its content
		// does.
		button.PreviewMouseDown += down;
		button.PreviewMouseUp += up;
		button.MouseLeave += leave;
		button.Loaded += delegate
		{
			// Search order: a ScrollViewer beside the button's parent, then one beside the button,
			// then the button itself or its nearest ancestor that is one. For a tab inside a
			// StackPanel whose sibling is the ScrollViewer, the first lookup succeeds.
			scrollViewer = FindSibling<ScrollViewer>(VisualTreeHelper.GetParent(button)) ?? FindSibling<ScrollViewer>(button) ?? FindAncestor<ScrollViewer>(button);
		};
	}

	/// <summary>
	/// Checks only the tab field, so the colour resets even before any ScrollViewer has been found.
	/// </summary>
	private static void OnRightEndMouseLeave(object sender, MouseEventArgs e)
	{
		if (rightEndButton != null)
		{
			rightEndButton.Background = ThemeBrushes.FocusBrush;
			e.Handled = true;
		}
	}

	private static void OnRightEndMouseUp(object sender, MouseButtonEventArgs e)
	{
		if (rightEndButton != null && scrollViewer != null)
		{
			scrollViewer.ScrollToRightEnd();
			rightEndButton.Background = ThemeBrushes.FocusBrush;
			e.Handled = true;
		}
	}

	private static void OnRightEndMouseDown(object sender, MouseButtonEventArgs e)
	{
		// Unlike the left and right presses, this press is marked handled.
		if (rightEndButton != null && scrollViewer != null)
		{
			rightEndButton.Background = ThemeBrushes.HighlightBrush;
			e.Handled = true;
		}
	}

	private static void OnLeftMouseLeave(object sender, MouseEventArgs e)
	{
		if (leftButton != null)
		{
			leftButton.Background = ThemeBrushes.FocusBrush;
			e.Handled = true;
		}
	}

	private static void OnLeftMouseUp(object sender, MouseButtonEventArgs e)
	{
		if (leftButton != null && scrollViewer != null)
		{
			// Moves 20 units per release, so an offset of 100 becomes 80; holding the button down
			// does not repeat the scroll.
			scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - 20.0);
			leftButton.Background = ThemeBrushes.FocusBrush;
			e.Handled = true;
		}
	}

	/// <summary>
	/// Leaves e.Handled unset, so the press still reaches later handlers.
	/// </summary>
	private static void OnLeftMouseDown(object sender, MouseButtonEventArgs e)
	{
		if (leftButton != null && scrollViewer != null)
		{
			leftButton.Background = ThemeBrushes.HighlightBrush;
		}
	}

	private static void OnRightMouseLeave(object sender, MouseEventArgs e)
	{
		if (rightButton != null)
		{
			rightButton.Background = ThemeBrushes.FocusBrush;
			e.Handled = true;
		}
	}

	private static void OnRightMouseUp(object sender, MouseButtonEventArgs e)
	{
		if (rightButton != null && scrollViewer != null)
		{
			// Moves 20 units per release: an offset of 100 becomes 120.
			scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + 20.0);
			rightButton.Background = ThemeBrushes.FocusBrush;
			e.Handled = true;
		}
	}

	private static void OnRightMouseDown(object sender, MouseButtonEventArgs e)
	{
		if (rightButton != null && scrollViewer != null)
		{
			rightButton.Background = ThemeBrushes.HighlightBrush;
		}
	}

	/// <summary>
	/// Tests the element itself first, then walks up visual parents; returns null when nothing
	/// matches or element is null.
	/// </summary>
	private static T FindAncestor<T>(DependencyObject element) where T : DependencyObject
	{
		while (element != null)
		{
			if (element is T)
			{
				return (T)element;
			}
			element = VisualTreeHelper.GetParent(element);
		}
		return null;
	}

	/// <summary>
	/// Returns the first child of the element's visual parent that is a T other than the element
	/// itself, or null when the element or its parent is null or no such sibling exists.
	/// </summary>
	private static T FindSibling<T>(DependencyObject element) where T : DependencyObject
	{
		if (element == null)
		{
			return default(T);
		}
		DependencyObject parent = VisualTreeHelper.GetParent(element);
		if (parent == null)
		{
			return default(T);
		}
		int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
		for (int i = 0; i < childrenCount; i++)
		{
			DependencyObject child = VisualTreeHelper.GetChild(parent, i);
			if (child is T && (object)child != element)
			{
				return (T)child;
			}
		}
		return null;
	}
}
