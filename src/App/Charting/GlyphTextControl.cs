using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace App.Charting
{
	/// <summary>
	/// Draws Text as a single glyph run into a DrawingImage, optionally wrapping lines to the
	/// control's current width.
	/// </summary>
	public sealed partial class GlyphTextControl : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector
	{
		public string Text = string.Empty;

		/// <summary>
		/// The text shown; Redraw draws it anew.
		/// </summary>
		internal string beal
		{
			get { return Text; }
			set { Text = value; }
		}

		public bool IsMultiline = false;

		public int TextSize = 10;

		public int LineSpacing = 0;

		public int CharSpacing = 0;

		public new Brush Foreground = Brushes.Black;

		private FontFamily fontFamily = null;

		private FontStyle fontStyle;

		private FontWeight fontWeight;

		private GlyphTypeface glyphTypeface = null;

#if DECOMPILED_CONNECT
		internal global::System.Windows.Controls.Image image;

		internal global::System.Windows.Media.DrawingImage drawingImage;

		private bool contentLoaded;
#endif

		public GlyphTextControl()
		{
			SetFontStyle(FontStyles.Normal);
			SetFontWeight(FontWeights.Normal);
			InitializeComponent();
		}

		public GlyphTextControl(string content, bool isMultipleLines, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, int fontSize, int spacingLine, int spacingChar, Brush fontBrush)
		{
			Text = content;
			IsMultiline = isMultipleLines;
			this.fontFamily = fontFamily;
			this.fontStyle = fontStyle;
			this.fontWeight = fontWeight;
			TextSize = fontSize;
			LineSpacing = spacingLine;
			CharSpacing = spacingChar;
			Foreground = fontBrush;
			InitializeComponent();
			Redraw();
		}

		public FontFamily GetFontFamily()
		{
			return fontFamily;
		}

		public void SetFontFamily(FontFamily value)
		{
			fontFamily = value;
			UpdateGlyphTypeface();
		}

		public FontStyle GetFontStyle()
		{
			return fontStyle;
		}

		/// <summary>
		/// Each font setter refreshes the cached glyph typeface so the next redraw uses the new
		/// face.
		/// </summary>
		public void SetFontStyle(FontStyle value)
		{
			fontStyle = value;
			UpdateGlyphTypeface();
		}

		public FontWeight GetFontWeight()
		{
			return fontWeight;
		}

		public void SetFontWeight(FontWeight value)
		{
			fontWeight = value;
			UpdateGlyphTypeface();
		}

		/// <summary>
		/// Returns null when no glyph typeface can be found for the font or when there are no
		/// glyphs, leaving the image empty. Trailing whitespace is trimmed first.
		/// </summary>
		private Drawing BuildDrawing()
		{
			if (glyphTypeface == null)
			{
				UpdateGlyphTypeface();
				if (glyphTypeface == null)
				{
					return null;
				}
			}
			DrawingGroup drawingGroup = new DrawingGroup();
			using (DrawingContext drawingContext = drawingGroup.Open())
			{
				string text = Text.TrimEnd();
				GlyphRun glyphRun = BuildGlyphRun(text);
				if (glyphRun == null)
				{
					return null;
				}
				drawingContext.DrawGlyphRun(Foreground, glyphRun);
				return drawingGroup;
			}
		}

		private GlyphRun BuildGlyphRun(string text)
		{
			Point origin = new Point(0.0, 0.0);
			// Line step in pixels: glyph height times size plus 1 plus LineSpacing, truncated;
			// height 1.2 at size 10 with spacing 2 gives 15.
			int num = (int)(glyphTypeface.Height * (double)TextSize + 1.0 + (double)LineSpacing);
			System.Collections.Generic.List<ushort> list = new System.Collections.Generic.List<ushort>();
			System.Collections.Generic.List<double> list2 = new System.Collections.Generic.List<double>();
			System.Collections.Generic.List<Point> list3 = new System.Collections.Generic.List<Point>();
			string[] array;
			if (IsMultiline)
			{
				System.Collections.Generic.List<string> list4 = new System.Collections.Generic.List<string>();
				int num2 = 0;
				int num3 = -1;
				for (int i = 0; i < text.Length; i++)
				{
					// A line break ends the line there; the break (\r\n as one) is dropped.
					if (text[i] == '\n' || text[i] == '\r')
					{
						list4.Add(text.Substring(0, i));
						text = text.Substring((text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n') ? (i + 2) : (i + 1));
						i = -1;
						num2 = 0;
						num3 = -1;
						continue;
					}
					if (text[i] == ' ')
					{
						num3 = i;
					}
					ushort num4 = glyphTypeface.CharacterToGlyphMap[text[i]];
					// Each advance is truncated to whole pixels before CharSpacing is added,
					// matching the layout pass below so wrap widths and drawn positions agree.
					num2 += (int)(glyphTypeface.AdvanceWidths[num4] * (double)TextSize) + CharSpacing;
					if (!(num2 > base.ActualWidth))
					{
						continue;
					}
					// With no space seen, the line breaks before the overflowing character (after
					// at least one character), which starts the next line; a space at a break is
					// dropped.
					int skip = 1;
					if (num3 < 0)
					{
						num3 = Math.Max(i, 1);
						skip = 0;
					}
					list4.Add(text.Substring(0, num3));
					text = text.Substring(num3 + skip);
					// Restarts the scan on the remaining text; i becomes 0 after the loop
					// increment.
					i = -1;
					num2 = 0;
					num3 = -1;
				}
				list4.Add(text);
				array = list4.ToArray();
			}
			else
			{
				array = new string[] { text };
			}
			double num5 = origin.Y;
			string[] array2 = array;
			foreach (string text2 in array2)
			{
				double num6 = origin.X;
				for (int k = 0; k < text2.Length; k++)
				{
					ushort num7 = glyphTypeface.CharacterToGlyphMap[(int)text2[k]];
					list.Add(num7);
					list2.Add(0.0);
					Point item = new Point(num6, num5);
					list3.Add(item);
					num6 += (int)(glyphTypeface.AdvanceWidths[num7] * (double)TextSize) + CharSpacing;
				}
				// Lines are stepped by subtracting the line height, so each following line sits at
				// a smaller Y than the one before.
				num5 -= (double)num;
			}
			if (list.Count == 0)
			{
				return null;
			}
			// All lines go into one run with explicit glyph offsets; advance widths are zero
			// because positions come from those offsets.
			return new GlyphRun(glyphTypeface, 0, false, TextSize, list, origin, list2, list3, null, null, null, null, null);
		}

		public void UpdateGlyphTypeface()
		{
			if (GetFontFamily() != null)
			{
				// TryGetGlyphTypeface leaves the field null when the face has no glyph typeface;
				// without a family the previous value is kept.
				new Typeface(GetFontFamily(), GetFontStyle(), GetFontWeight(), FontStretches.Normal).TryGetGlyphTypeface(out glyphTypeface);
			}
		}

		public void Redraw()
		{
			drawingImage.Drawing = BuildDrawing();
		}

		/// <summary>
		/// Redraws on resize because wrapping depends on ActualWidth.
		/// </summary>
		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			Redraw();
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
			var resourceLocator = new global::System.Uri(Localizer.GetString(2071438225), global::System.UriKind.Relative);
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
				((GlyphTextControl)target).SizeChanged += new global::System.Windows.SizeChangedEventHandler(OnSizeChanged);
				break;
			case 2:
				image = (global::System.Windows.Controls.Image)target;
				break;
			case 3:
				drawingImage = (global::System.Windows.Media.DrawingImage)target;
				break;
			default:
				contentLoaded = true;
				break;
			}
		}
#endif
	}
}
