/*
 * Hosts a selection control whose items come from an enum-keyed dictionary and whose current key
 * is held in a dependency property. The control makes itself its own DataContext so its markup can
 * bind to these properties. Inner selection changes reach OnComboSelectionChanged, which re-raises
 * them as the bubbling SelectionChanged routed event. The CLR setters also raise PropertyChanged.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace App.Charting;

public sealed partial class SelectorPanel : UserControl, INotifyPropertyChanged
{
	/// <summary>
	/// 綁定數據 (Key -> Value 的字典)
	/// </summary>
	public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(Localizer.vqk(2071430175), typeof(Dictionary<Enum, string>), typeof(SelectorPanel), new PropertyMetadata((PropertyChangedCallback)null));

	/// <summary>
	/// 當前選中的 Key
	/// </summary>
	public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register(Localizer.vqk(2071430157), typeof(object), typeof(SelectorPanel), new PropertyMetadata((object)null));

	/// <summary>
	/// 公開一個 Selection Changed 路由事件
	/// </summary>
	public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(Localizer.vqk(2071430193), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectorPanel));

	// 綁定數據 (Key -> Value 的字典)
	public Dictionary<Enum, string> ItemsSource
	{
		get
		{
			return (Dictionary<Enum, string>)GetValue(ItemsSourceProperty);
		}
		set
		{
			SetValue(ItemsSourceProperty, value);
			// Uses the same key that registered ItemsSource, so listeners see the registered name.
			// Only assignments through this setter notify, because bindings and styles call
			// SetValue directly.
			RaisePropertyChanged(Localizer.vqk(2071430175));
		}
	}

	// 當前選中的 Key
	public object SelectedValue
	{
		set
		{
			SetValue(SelectedValueProperty, value);
			// Like ItemsSource, this notifies only for assignments made through the CLR setter.
			RaisePropertyChanged(Localizer.vqk(2071430157));
		}
		get
		{
			return GetValue(SelectedValueProperty);
		}
	}

	// 公開一個 Selection Changed 路由事件
	public event RoutedEventHandler SelectionChanged
	{
		add
		{
			AddHandler(SelectionChangedEvent, value);
		}
		remove
		{
			RemoveHandler(SelectionChangedEvent, value);
		}
	}

	// INotifyPropertyChanged
	private PropertyChangedEventHandler propertyChangedHandler;
	public event PropertyChangedEventHandler PropertyChanged
	{
		add
		{
			// Subscribes without a lock. A handler is combined onto a snapshot and published with
			// CompareExchange. If another thread changed the field in the meantime, the returned
			// value differs from the snapshot, and the loop retries with it.
			PropertyChangedEventHandler propertyChangedEventHandler = propertyChangedHandler;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
				propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
			}
			while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
		}
		remove
		{
			// Same retry loop as add, using Delegate.Remove; removing a handler that was never
			// added leaves the list unchanged.
			PropertyChangedEventHandler propertyChangedEventHandler = propertyChangedHandler;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
				propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
			}
			while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
		}
	}

	private void RaisePropertyChanged(string propertyName)
	{
		// The local copy keeps a concurrent unsubscribe between the null check and the call from
		// producing a null invocation.
		System.ComponentModel.PropertyChangedEventHandler propertyChanged = propertyChangedHandler;
		if (propertyChanged != null)
		{
			propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public SelectorPanel()
	{
		// Set before InitializeComponent so that bindings created while the markup loads resolve
		// against this control; an outer DataContext therefore does not flow into it.
		base.DataContext = this;
		InitializeComponent();
	}

	private void RaiseSelectionChanged()
	{
		// Bubbling lets ancestors handle SelectionChanged without holding a reference to this
		// instance.
		RaiseEvent(new RoutedEventArgs(SelectionChangedEvent));
	}

	private void OnComboSelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		// Nothing from e is forwarded, so listeners must read the control's properties themselves.
		RaiseSelectionChanged();
	}
}
