/*
 * ValueCell is a pooled, reusable cell that shows one value in one of several display modes and
 * opens an editor for it through the main window's property panel. Instances come from Rent,
 * RentRange or CreateRange. A Set* method chooses the mode, and ApplyValue then stores and renders
 * a value. Return or ReturnRange resets cells and puts them back in a shared static queue. Edits
 * come back through OnEditorValueChanged, which applies the new value and then raises
 * OnValueChanged. Enable, Disable, Highlight and styling calls change only the visuals and the
 * enabled state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Charting
{
	public sealed partial class ValueCell : Canvas
	{
		/// <summary>
		/// Guards every read and write of the shared pool queue, since cells may be rented and
		/// returned from different threads.
		/// </summary>
		private static object poolLock = new object();

		/// <summary>
		/// Holds reset cells waiting for reuse. Return and ReturnRange never let it grow past 5000
		/// entries.
		/// </summary>
		private static Queue<ValueCell> pool = new Queue<ValueCell>();

		/// <summary>
		/// Holds the stored value. Its type depends on the mode: string, int, double, float, bool
		/// or Tuple&lt;string, string&gt;.
		/// </summary>
		private object cellValue;

		private string caption;

		private string suffix;

		public ValueCell.ValueChangedHandler OnValueChanged;

		public ValueCell.SizeChangedHandler OnSizeChanged;

		/// <summary>
		/// Decides how ApplyValue reads an incoming value and which editor HandleTap opens.
		/// </summary>
		private ValueCell.DisplayMode mode;

		/// <summary>
		/// Set by Highlight and cleared by Unhighlight and Reset, so it tracks whether the
		/// highlight brush is showing.
		/// </summary>
		private bool isPlaceholder;

		public int? RangeStart;

		public int? RangeEnd;

		private Window editorWindow;

		/// <summary>
		/// Maps numeric keys to labels for Options and Boolean modes. ApplyValue matches incoming
		/// values against these keys and labels.
		/// </summary>
		private SortedList<float, string> options;

		/// <summary>
		/// Format string used for Number rendering and for TruncatedNumber captions.
		/// </summary>
		private string format;

		/// <summary>
		/// Last text built by ApplyValue. It is passed to the editors and returned by
		/// GetDisplayText in Options mode.
		/// </summary>
		private string displayText;

		/// <summary>
		/// When true, the chevron stays hidden and HandleTap and ShowOptionsPicker do nothing.
		/// </summary>
		private bool isSmall;

		/// <summary>
		/// Remembers the non-highlight background, so Unhighlight can restore it after the
		/// highlight brush replaced it.
		/// </summary>
		private Brush backgroundBrush;

		private bool isEnabled = true;

		/// <summary>
		/// The constructor is private, so cells can only be created through Rent, RentRange or
		/// CreateRange.
		/// </summary>
		private ValueCell()
		{
			this.InitializeComponent();
		}

		public object GetValue()
		{
			return this.cellValue;
		}

		public void SetValue(object obj)
		{
			this.cellValue = obj;
		}

		public string GetCaption()
		{
			return this.caption;
		}

		private void SetCaption(string val)
		{
			this.caption = val;
		}

		public string GetSuffix()
		{
			return this.suffix;
		}

		private void SetSuffix(string val)
		{
			this.suffix = val;
		}

		public ValueCell.DisplayMode GetMode()
		{
			return this.mode;
		}

		private void SetMode(ValueCell.DisplayMode val)
		{
			this.mode = val;
		}

		public bool GetIsPlaceholder()
		{
			return this.isPlaceholder;
		}

		private void SetIsPlaceholder(bool val)
		{
			this.isPlaceholder = val;
		}

		/// <summary>
		/// Takes a pooled cell if one is queued, otherwise builds a new one. The Monitor.Enter and
		/// lockTaken pattern releases the lock only if it was actually acquired.
		/// </summary>
		public static ValueCell Rent()
		{
			object obj = poolLock;
			bool flag = false;
			ValueCell result;
			try
			{
				Monitor.Enter(obj, ref flag);
				bool flag2 = pool.Count > 0;
				if (flag2)
				{
					result = pool.Dequeue();
				}
				else
				{
					result = new ValueCell();
				}
			}
			finally
			{
				bool flag3 = flag;
				if (flag3)
				{
					Monitor.Exit(obj);
				}
			}
			return result;
		}

		/// <summary>
		/// Fills all count slots under one lock, draining the pool first and then constructing new
		/// cells. For example, with 3 pooled cells and count 5, two new cells are built.
		/// </summary>
		public static ValueCell[] RentRange(int count)
		{
			ValueCell[] array = new ValueCell[count];
			lock (poolLock)
			{
				for (int i = 0; i < count; i++)
				{
					bool flag = pool.Count > 0;
					if (flag)
					{
						array[i] = pool.Dequeue();
					}
					else
					{
						array[i] = new ValueCell();
					}
				}
			}
			return array;
		}

		/// <summary>
		/// Always constructs fresh cells and never touches the pool.
		/// </summary>
		public static ValueCell[] CreateRange(int count)
		{
			ValueCell[] array = new ValueCell[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = new ValueCell();
			}
			return array;
		}

		/// <summary>
		/// Clears handlers, range, value, caption and text, so a reused cell carries nothing from
		/// its previous owner. The mode, options and isSmall are kept.
		/// </summary>
		private void Reset()
		{
			this.OnValueChanged = null;
			this.OnSizeChanged = null;
			this.RangeStart = null;
			this.RangeEnd = null;
			this.SetIsPlaceholder(false);
			this.format = null;
			this.displayText = null;
			this.SetValue(null);
			this.SetCaption(null);
			this.SetSuffix(null);
			this.valueText.Text = string.Empty;
			this.valueText.HorizontalAlignment = HorizontalAlignment.Left;
			// Chevron visibility is decided before isEnabled is reset below, so it uses the
			// enabled state the cell had when returned.
			bool flag = this.GetMode() == ValueCell.DisplayMode.Options;
			if (flag)
			{
				bool flag2 = !this.isSmall && this.isEnabled;
				if (flag2)
				{
					this.chevronPath.Visibility = Visibility.Visible;
				}
				else
				{
					this.chevronPath.Visibility = Visibility.Collapsed;
				}
			}
			else
			{
				this.chevronPath.Visibility = Visibility.Collapsed;
			}
			this.backgroundBrush = System.Windows.Media.Brushes.Transparent;
			this.rootPanel.Background = this.backgroundBrush;
			// Enabled state and full opacity are restored after the chevron decision, undoing any
			// earlier Disable.
			this.isEnabled = true;
			this.rootPanel.Opacity = 1.0;
			base.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Resets the cell before queuing it. If the pool already holds 5000 cells, the cell is
		/// dropped instead.
		/// </summary>
		public void Return()
		{
			this.Reset();
			lock (poolLock)
			{
				bool flag = pool.Count < 5000;
				if (flag)
				{
					pool.Enqueue(this);
				}
			}
		}

		/// <summary>
		/// Returns many cells under a single lock. An empty list returns at once without taking the
		/// lock.
		/// </summary>
		public static void ReturnRange(List<ValueCell> buttons)
		{
			bool flag = buttons.Count == 0;
			if (!flag)
			{
				object obj = poolLock;
				bool flag2 = false;
				try
				{
					Monitor.Enter(obj, ref flag2);
					foreach (ValueCell cell in buttons)
					{
						// The cap is checked per cell. Cells reached after the pool hits 5000 are
						// neither reset nor queued.
						bool flag3 = pool.Count < 5000;
						if (flag3)
						{
							cell.Reset();
							pool.Enqueue(cell);
						}
					}
				}
				finally
				{
					bool flag4 = flag2;
					if (flag4)
					{
						Monitor.Exit(obj);
					}
				}
			}
		}

		/// <summary>
		/// Swaps in the highlight brush without touching backgroundBrush, so Unhighlight can
		/// restore the earlier background.
		/// </summary>
		public void Highlight()
		{
			this.SetIsPlaceholder(true);
			this.rootPanel.Background = ThemeBrushes.HighlightBrush;
		}

		public void Unhighlight()
		{
			this.SetIsPlaceholder(false);
			this.rootPanel.Background = this.backgroundBrush;
		}

		/// <summary>
		/// Only clears the stored value and switches to Text mode. The shown text stays as it was
		/// until ApplyValue runs.
		/// </summary>
		public void SetEmpty()
		{
			this.SetValue(null);
			this.SetMode(ValueCell.DisplayMode.Text);
		}

		/// <summary>
		/// Formats both bounds with the given format into caption and suffix, which are later
		/// handed to the text editor. A null bound leaves its part null.
		/// </summary>
		public void SetFormattedNumber(string format, double? val1, double? val2)
		{
			this.SetValue(null);
			this.SetMode(ValueCell.DisplayMode.Number);
			this.format = format;
			bool hasValue = val1.HasValue;
			if (hasValue)
			{
				this.SetCaption(val1.Value.ToString(format));
			}
			else
			{
				this.SetCaption(null);
			}
			bool hasValue2 = val2.HasValue;
			if (hasValue2)
			{
				this.SetSuffix(val2.Value.ToString(format));
			}
			else
			{
				this.SetSuffix(null);
			}
		}

		public void SetRawText()
		{
			this.SetValue(null);
			this.SetMode(ValueCell.DisplayMode.RawText);
		}

		/// <summary>
		/// Stores the bounds as plain integer strings. For example, (1, 10) gives caption "1" and
		/// suffix "10".
		/// </summary>
		public void SetIntRange(int? val1, int? val2)
		{
			this.SetValue(null);
			this.SetMode(ValueCell.DisplayMode.Integer);
			bool hasValue = val1.HasValue;
			if (hasValue)
			{
				int value = val1.Value;
				this.SetCaption(value.ToString());
			}
			else
			{
				this.SetCaption(null);
			}
			bool hasValue2 = val2.HasValue;
			if (hasValue2)
			{
				int value = val2.Value;
				this.SetSuffix(value.ToString());
			}
			else
			{
				this.SetSuffix(null);
			}
		}

		/// <summary>
		/// Like SetFormattedNumber, but cuts the bounds toward zero at the format's decimal count
		/// instead of letting ToString round them.
		/// </summary>
		public void SetFormattedRange(string format, double? val1, double? val2)
		{
			this.SetValue(null);
			this.SetMode(ValueCell.DisplayMode.TruncatedNumber);
			this.format = format;
			bool hasValue = val1.HasValue;
			if (hasValue)
			{
				this.SetCaption(this.TruncateToFormat(val1.Value, format));
			}
			else
			{
				this.SetCaption(null);
			}
			bool hasValue2 = val2.HasValue;
			if (hasValue2)
			{
				this.SetSuffix(this.TruncateToFormat(val2.Value, format));
			}
			else
			{
				this.SetSuffix(null);
			}
		}

		/// <summary>
		/// The decimal count is the number of characters after the first '.' in the format. A
		/// format with no '.' gives 0 decimals and scale 1.
		/// </summary>
		private string TruncateToFormat(double val, string format)
		{
			int num = 0;
			int num2 = format.IndexOf('.');
			bool flag = num2 >= 0;
			if (flag)
			{
				// For format "0.00", the '.' is at index 1 and the length is 4, so 4 - 1 - 1 = 2
				// decimals and a scale of 100.
				num = format.Length - num2 - 1;
			}
			double num3 = Math.Pow(10.0, (double)num);
			double num4 = Math.Truncate(val * num3);
			double num5 = (val < 0.0) ? -1.0 : 1.0;
			// The scaled product can land just below a whole step (0.29 * 100 gives 28.999...),
			// so the next step is taken when it divides back to exactly the same value.
			bool flag2 = (num4 + num5) / num3 == val;
			if (flag2)
			{
				num4 += num5;
			}
			// Example: -1.237 with "0.00" scales to -123.7 and truncates to -123. Then -124 / 100
			// is not -1.237, so no step is added, and the result is "-1.23".
			return (num4 / num3).ToString(format);
		}

		/// <summary>
		/// Replaces the option list by reference, so later changes to optList show up in this cell.
		/// </summary>
		public void SetOptions(SortedList<float, string> optList, bool isSmall)
		{
			this.isSmall = isSmall;
			this.SetValue(null);
			this.SetMode(ValueCell.DisplayMode.Options);
			this.options = optList;
		}

		/// <summary>
		/// Uses each array index as the key. For example, ["A","B"] becomes {0:"A", 1:"B"}, and
		/// isSmall is always false here.
		/// </summary>
		public void SetChoices(string[] optArray)
		{
			SortedList<float, string> sortedList = new SortedList<float, string>();
			for (int i = 0; i < optArray.Length; i++)
			{
				sortedList.Add((float)i, optArray[i]);
			}
			this.SetOptions(sortedList, false);
		}

		/// <summary>
		/// Builds a two-entry list where key 0 and key 1 hold the labels that the Boolean branch of
		/// ApplyValue reads as false and true.
		/// </summary>
		public void SetBoolean(bool isSmall)
		{
			this.isSmall = isSmall;
			this.SetValue(null);
			this.SetMode(ValueCell.DisplayMode.Boolean);
			this.options = new SortedList<float, string>();
			this.options.Add(0f, Localizer.vqk(2071437823));
			this.options.Add(1f, Localizer.vqk(2071437803));
		}

		public void SetPickerMode()
		{
			this.isSmall = false;
			this.SetValue(null);
			this.SetMode(ValueCell.DisplayMode.Picker);
		}

		/// <summary>
		/// Re-renders the stored value with the new format. For example, a stored 2.5 in Number
		/// mode shows "2.50" after format "0.00".
		/// </summary>
		public void ApplyFormat(string format)
		{
			this.format = format;
			this.ApplyValue(this.GetValue());
		}

		/// <summary>
		/// Returns false for null or for a value the current mode rejects. A rejected value leaves
		/// the previous value and text in place. OnEditorValueChanged relies on this result to
		/// decide whether to notify.
		/// </summary>
		public bool ApplyValue(object val)
		{
			bool flag = val == null;
			bool result;
			if (flag)
			{
				this.SetValue(null);
				this.displayText = string.Empty;
				// The label is reassigned only when its text actually differs. One localized token
				// is then replaced by another before display.
				bool flag2 = this.valueText.Text == null || this.valueText.Text.GetType() != typeof(string) || this.valueText.Text != this.displayText;
				if (flag2)
				{
					this.valueText.Text = this.displayText.Replace(Localizer.vqk(2070991274), Localizer.vqk(2070991964));
					bool flag3 = !string.IsNullOrWhiteSpace(this.valueText.Text.ToString());
					if (flag3)
					{
						this.rootPanel.ToolTip = this.valueText.Text;
					}
				}
				result = false;
			}
			else
			{
				string a = string.Empty;
				Tuple<string, string> tuple = null;
				switch (this.GetMode())
				{
				case ValueCell.DisplayMode.Text:
				{
					bool flag4 = val.GetType() == typeof(string);
					if (flag4)
					{
						this.SetValue(val);
						this.displayText = (string)val;
					}
					else
					{
						this.SetValue(val.ToString());
						this.displayText = (string)this.GetValue();
					}
					break;
				}
				case ValueCell.DisplayMode.Integer:
				{
					// Only an exact boxed int is accepted. A long or double is rejected, not
					// converted.
					bool flag5 = val.GetType() != typeof(int);
					if (flag5)
					{
						return false;
					}
					int num = (int)val;
					this.SetValue(num);
					this.displayText = num.ToString();
					break;
				}
				case ValueCell.DisplayMode.Number:
				{
					// Only an exact boxed double is accepted, so a boxed int such as 3 returns
					// false here.
					bool flag6 = val.GetType() != typeof(double);
					if (flag6)
					{
						return false;
					}
					double num2 = (double)val;
					this.SetValue(num2);
					this.displayText = num2.ToString(this.format);
					break;
				}
				// Numbers (int, float or double) are looked up as float keys, and strings are
				// looked up among the labels. For example, int 2 becomes key 2f.
				case ValueCell.DisplayMode.Options:
				{
					float? num3 = null;
					a = string.Empty;
					bool flag7 = val.GetType() == typeof(int);
					if (flag7)
					{
						num3 = new float?((float)((int)val));
					}
					bool flag8 = val.GetType() == typeof(float);
					if (flag8)
					{
						num3 = new float?((float)val);
					}
					bool flag9 = val.GetType() == typeof(double);
					if (flag9)
					{
						num3 = new float?((float)((double)val));
					}
					bool flag10 = val.GetType() == typeof(string);
					if (flag10)
					{
						a = (string)val;
					}
					// A string match stores the label itself as the value. The font weight follows
					// which of the two localized labels it is.
					bool flag11 = this.options.ContainsValue(a);
					if (flag11)
					{
						this.displayText = a;
						this.SetValue(a);
						bool flag12 = a == Localizer.vqk(2071437798);
						if (flag12)
						{
							this.valueText.FontWeight = FontWeights.DemiBold;
						}
						else
						{
							bool flag13 = a == Localizer.vqk(2071437724);
							if (flag13)
							{
								this.valueText.FontWeight = FontWeights.Normal;
							}
							else
							{
								this.valueText.FontWeight = FontWeights.Medium;
							}
						}
					}
					// A key match stores the float key and shows its label. The bold/normal
					// weights apply only when both special labels are present in the list.
					bool flag14 = num3 != null && this.options.ContainsKey(num3.Value);
					if (flag14)
					{
						this.displayText = this.options[num3.Value];
						this.SetValue(num3.Value);
						bool flag15 = this.options.ContainsValue(Localizer.vqk(2071437798)) && this.options.ContainsValue(Localizer.vqk(2071437724));
						if (flag15)
						{
							float? num4 = num3;
							float num5 = 1f;
							bool flag16 = num4.GetValueOrDefault() == num5 && num4 != null;
							if (flag16)
							{
								this.valueText.FontWeight = FontWeights.DemiBold;
							}
							else
							{
								num4 = num3;
								num5 = 0f;
								bool flag17 = num4.GetValueOrDefault() == num5 && num4 != null;
								if (flag17)
								{
									this.valueText.FontWeight = FontWeights.Normal;
								}
								else
								{
									this.valueText.FontWeight = FontWeights.Medium;
								}
							}
						}
						else
						{
							this.valueText.FontWeight = FontWeights.Medium;
						}
					}
					break;
				}
				case ValueCell.DisplayMode.Boolean:
				{
					// Accepts a bool, either of the two labels added by SetBoolean, or float 0 or
					// 1. Anything else returns false.
					bool? flag18 = null;
					bool flag19 = val.GetType() == typeof(bool);
					if (flag19)
					{
						flag18 = new bool?((bool)val);
					}
					else
					{
						bool flag20 = val.GetType() == typeof(string);
						if (flag20)
						{
							string a2 = (string)val;
							bool flag21 = a2 == Localizer.vqk(2071437803);
							if (flag21)
							{
								flag18 = new bool?(true);
							}
							else
							{
								bool flag22 = a2 == Localizer.vqk(2071437823);
								if (flag22)
								{
									flag18 = new bool?(false);
								}
							}
						}
						else
						{
							bool flag23 = val.GetType() == typeof(float);
							if (flag23)
							{
								float num6 = (float)val;
								bool flag24 = num6 == 0f;
								if (flag24)
								{
									flag18 = new bool?(false);
								}
								else
								{
									bool flag25 = num6 == 1f;
									if (flag25)
									{
										flag18 = new bool?(true);
									}
								}
							}
						}
					}
					bool flag26 = flag18 == null;
					if (flag26)
					{
						return false;
					}
					this.SetValue(flag18.Value);
					// The display text comes from bool.ToString, so it is "True" or "False", not
					// the option labels.
					this.displayText = flag18.Value.ToString();
					break;
				}
				case ValueCell.DisplayMode.Picker:
				{
					// Picker mode needs an exact Tuple<string, string>, which ApplyPair builds.
					bool flag28 = val.GetType() != typeof(Tuple<string, string>);
					if (flag28)
					{
						return false;
					}
					tuple = (Tuple<string, string>)val;
					this.SetValue(tuple);
					// When a unit is present, it is shown after the id between two localized
					// separators. Otherwise only the id is shown.
					bool flag29 = !string.IsNullOrEmpty(tuple.Item2);
					if (flag29)
					{
						this.displayText = tuple.Item1 + Localizer.vqk(2071177577) + tuple.Item2 + Localizer.vqk(2071176132);
					}
					else
					{
						this.displayText = tuple.Item1;
					}
					break;
				}
				}
				bool flag30 = this.displayText == null;
				if (flag30)
				{
					this.displayText = string.Empty;
				}
				// The tooltip mirrors the shown text, but only when that text is not blank.
				bool flag31 = this.valueText.Text == null || this.valueText.Text.GetType() != typeof(string) || this.valueText.Text != this.displayText;
				if (flag31)
				{
					this.valueText.Text = this.displayText.Replace(Localizer.vqk(2070991274), Localizer.vqk(2070991964));
					bool flag32 = !string.IsNullOrWhiteSpace(this.valueText.Text.ToString());
					if (flag32)
					{
						this.rootPanel.ToolTip = this.valueText.Text;
					}
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// The explicit tooltip is set after ApplyValue, so it replaces any tooltip that ApplyValue
		/// derived from the text.
		/// </summary>
		public bool ApplyValueWithTooltip(object val, string toolTip)
		{
			bool result = this.ApplyValue(val);
			this.rootPanel.ToolTip = toolTip;
			return result;
		}

		public object GetRawValue()
		{
			return this.GetValue();
		}

		/// <summary>
		/// Outside Options mode, a stored value is shown through its own ToString, ignoring format.
		/// For example, a stored double 3.5 gives "3.5".
		/// </summary>
		public string GetDisplayText()
		{
			bool flag = this.GetValue() != null;
			string result;
			if (flag)
			{
				bool flag2 = this.GetMode() != ValueCell.DisplayMode.Options;
				if (flag2)
				{
					result = this.GetValue().ToString();
					return result;
				}
			}
			result = this.displayText;
			return result;
		}

		/// <summary>
		/// Null brushes, a null font family, a non-positive font size or a null alignment each
		/// leave that property unchanged.
		/// </summary>
		public void ApplyStyle(Brush background, Brush foreground, System.Windows.Media.FontFamily fontFamily, double fontSize, HorizontalAlignment? horizontalAlignment, bool isScrollbarVisible)
		{
			bool flag = background != null;
			if (flag)
			{
				this.backgroundBrush = background;
				this.rootPanel.Background = background;
			}
			bool flag2 = foreground != null;
			if (flag2)
			{
				this.valueText.Foreground = foreground;
				this.chevronPath.Fill = foreground;
			}
			this.iconPath.Visibility = (isScrollbarVisible ? Visibility.Visible : Visibility.Collapsed);
			bool flag3 = fontFamily != null;
			if (flag3)
			{
				this.valueText.FontFamily = fontFamily;
			}
			bool flag4 = fontSize > 0.0;
			if (flag4)
			{
				this.valueText.FontSize = fontSize;
			}
			bool hasValue = horizontalAlignment.HasValue;
			if (hasValue)
			{
				this.valueText.HorizontalAlignment = horizontalAlignment.Value;
			}
			// Bold or normal weight is kept only in Options mode when the text is one of the two
			// special labels. Every other path ends at Medium.
			bool flag5 = this.GetMode() == ValueCell.DisplayMode.Options && this.valueText.Text != null;
			if (flag5)
			{
				bool flag6 = this.valueText.Text.ToString() == Localizer.vqk(2071437724) || this.valueText.Text.ToString() == Localizer.vqk(2071437798);
				if (flag6)
				{
					bool flag7 = this.valueText.Text.ToString() == Localizer.vqk(2071437798) || this.valueText.Text.ToString() == Localizer.vqk(2071172322);
					if (flag7)
					{
						this.valueText.FontWeight = FontWeights.DemiBold;
						return;
					}
					bool flag8 = this.valueText.Text.ToString() == Localizer.vqk(2071437724) || this.valueText.Text.ToString() == Localizer.vqk(2071179138);
					if (flag8)
					{
						this.valueText.FontWeight = FontWeights.Normal;
						return;
					}
				}
			}
			this.valueText.FontWeight = FontWeights.Medium;
		}

		/// <summary>
		/// Positions the editor at this cell's top-left point in content-view coordinates and wires
		/// OnEditorValueChanged as its callback.
		/// </summary>
		public void OpenEditor(string toolTip)
		{
			Point point = base.TranslatePoint(new Point(0.0, 0.0), MainWindow2.GetContentView());
			MainWindow2.GetContentView().PropertyPanel.PlaceEditor(point.X, point.Y, base.Width, this.OnEditorValueChanged);
			// A tooltip equal to this one localized string is treated as empty before it reaches
			// the editor.
			toolTip = ((toolTip == Localizer.vqk(2071437717)) ? string.Empty : toolTip);
			// Only TruncatedNumber, Integer and RawText open the text editor here. Other modes
			// only get the editor placed.
			bool flag = this.GetMode() == ValueCell.DisplayMode.TruncatedNumber || this.GetMode() == ValueCell.DisplayMode.Integer || this.GetMode() == ValueCell.DisplayMode.RawText;
			if (flag)
			{
				MainWindow2.GetContentView().PropertyPanel.ShowTextEditor(this.GetMode(), this.displayText, this.GetCaption(), this.GetSuffix(), toolTip);
			}
		}

		/// <summary>
		/// Does nothing when the cell is small or disabled. Otherwise it places the editor first
		/// and then opens the editor that suits the mode.
		/// </summary>
		public void HandleTap()
		{
			bool flag = this.isSmall || !this.isEnabled;
			if (!flag)
			{
				Point point = base.TranslatePoint(new Point(0.0, 0.0), MainWindow2.GetContentView());
				MainWindow2.GetContentView().PropertyPanel.PlaceEditor(point.X, point.Y, base.Width, this.OnEditorValueChanged);
				bool flag2 = this.GetMode() == ValueCell.DisplayMode.TruncatedNumber || this.GetMode() == ValueCell.DisplayMode.Integer || this.GetMode() == ValueCell.DisplayMode.RawText;
				if (flag2)
				{
					MainWindow2.GetContentView().PropertyPanel.ShowTextEditor(this.GetMode(), this.displayText, this.GetCaption(), this.GetSuffix(), this.displayText);
				}
				else
				{
					// Options and Boolean share the option-list editor, since both keep their
					// choices in options.
					bool flag3 = this.GetMode() == ValueCell.DisplayMode.Options || this.GetMode() == ValueCell.DisplayMode.Boolean;
					if (flag3)
					{
						MainWindow2.GetContentView().PropertyPanel.ShowOptionsEditor(this.displayText, this.options, base.Width);
					}
					else
					{
						bool flag4 = this.GetMode() == ValueCell.DisplayMode.Picker;
						if (flag4)
						{
							// The dialog calls ApplySelection with the chosen ids.
							new ExpressionDialog(DialogMode.SingleSelection, false, false, new Action<List<string>>(this.ApplySelection), Localizer.vqk(2071437709)).ShowDialog();
						}
					}
				}
			}
		}

		/// <summary>
		/// Any selection that is not exactly one id is ignored.
		/// </summary>
		public void ApplySelection(List<string> selectedIds)
		{
			bool flag = selectedIds.Count != 1;
			if (!flag)
			{
				bool flag2 = this.GetMode() == ValueCell.DisplayMode.Picker;
				if (flag2)
				{
					// If no unit definition is found, the id is applied with an empty unit. If the
					// definition has no alternative units, its bmng value is used without asking.
					UnitDefinition unit = MainWindow2.GetWorkspace().bmmi(selectedIds[0]);
					bool flag3 = unit == null;
					if (flag3)
					{
						this.ApplyPair(selectedIds[0], string.Empty);
					}
					else
					{
						List<string> list = UnitConverter.blxb(unit);
						bool flag4 = list.Count == 0;
						if (flag4)
						{
							this.ApplyPair(selectedIds[0], unit.bmng);
						}
						else
						{
							// The modal picker applies a unit only when ShowDialog returns true.
							// Cancelling leaves the value unchanged.
							UnitPickerWindow picker = new UnitPickerWindow(unit.bmng, list);
							picker.Owner = MainWindow2.GetInstance();
							bool value = picker.ShowDialog().GetValueOrDefault();
							if (value)
							{
								this.ApplyPair(selectedIds[0], picker.SelectedUnit);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Closes the editor window if one is set, then applies the pair. The pair is applied only
		/// in Picker mode.
		/// </summary>
		public void ApplyPair(string id, string unit)
		{
			bool flag = this.editorWindow != null;
			if (flag)
			{
				this.editorWindow.Close();
			}
			bool flag2 = this.GetMode() == ValueCell.DisplayMode.Picker;
			if (flag2)
			{
				this.ApplyValue(new Tuple<string, string>(id, unit));
			}
		}

		/// <summary>
		/// OnValueChanged fires only when ApplyValue accepts the new value. It receives the cell's
		/// own rebuilt text and stored value.
		/// </summary>
		private void OnEditorValueChanged(string text, object eventValue, ValueCell button)
		{
			bool flag = !this.ApplyValue(eventValue);
			if (!flag)
			{
				ValueCell.ValueChangedHandler handler = this.OnValueChanged;
				if (handler != null)
				{
					handler(this.displayText, this.GetValue(), this);
				}
			}
		}

		public void SetColor(System.Windows.Media.Color background)
		{
			this.SetBackground(BrushFactory.wcm(background));
		}

		private void ValueText_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			bool flag = this.OnSizeChanged == null;
			if (!flag)
			{
				this.OnSizeChanged(e.NewSize);
			}
		}

		/// <summary>
		/// Updates backgroundBrush together with the panel, so Unhighlight restores this brush.
		/// </summary>
		public void SetBackground(Brush background)
		{
			this.backgroundBrush = background;
			this.rootPanel.Background = background;
		}

		/// <summary>
		/// Uses the same chevron rule as Reset: the chevron shows only in Options mode when the
		/// cell is not small and is enabled.
		/// </summary>
		private void RootPanel_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			bool flag = this.GetMode() == ValueCell.DisplayMode.Options && !this.isSmall && this.isEnabled;
			if (flag)
			{
				this.chevronPath.Visibility = Visibility.Visible;
			}
			else
			{
				this.chevronPath.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Opens the option editor only for an enabled, non-small cell in Options mode. Activate
		/// and a chevron click both go through here.
		/// </summary>
		private void ShowOptionsPicker()
		{
			bool flag = this.isSmall || !this.isEnabled;
			if (!flag)
			{
				bool flag2 = this.GetMode() != ValueCell.DisplayMode.Options;
				if (!flag2)
				{
					Point point = base.TranslatePoint(new Point(0.0, 0.0), MainWindow2.GetContentView());
					MainWindow2.GetContentView().PropertyPanel.PlaceEditor(point.X, point.Y, base.Width, this.OnEditorValueChanged);
					MainWindow2.GetContentView().PropertyPanel.ShowOptionsEditor(this.displayText, this.options, base.Width);
				}
			}
		}

		public void Activate()
		{
			this.ShowOptionsPicker();
		}

		private void ChevronPath_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.ShowOptionsPicker();
		}

		/// <summary>
		/// A blank tooltip is stored as null, which removes it.
		/// </summary>
		internal void Enable(string toolTip)
		{
			this.isEnabled = true;
			bool flag = this.GetMode() == ValueCell.DisplayMode.Options;
			if (flag)
			{
				bool flag2 = !this.isSmall;
				if (flag2)
				{
					this.chevronPath.Visibility = Visibility.Visible;
				}
			}
			this.rootPanel.Opacity = 1.0;
			this.rootPanel.ToolTip = (string.IsNullOrWhiteSpace(toolTip) ? null : toolTip);
		}

		/// <summary>
		/// Dims the panel to 40% opacity. HandleTap and ShowOptionsPicker refuse to open editors
		/// while isEnabled is false.
		/// </summary>
		internal void Disable(string toolTip)
		{
			this.isEnabled = false;
			bool flag = this.GetMode() == ValueCell.DisplayMode.Options;
			if (flag)
			{
				this.chevronPath.Visibility = Visibility.Collapsed;
			}
			this.rootPanel.Opacity = 0.4;
			this.rootPanel.ToolTip = toolTip;
		}

		/// <summary>
		/// Receives the display text, the stored value and the cell that changed.
		/// </summary>
		public delegate void ValueChangedHandler(string sender, object value, ValueCell button);

		public delegate void SizeChangedHandler(Size size);
	}
}
