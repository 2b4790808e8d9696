using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Extensions.Logging;

namespace App.Charting
{
    /// <summary>
    /// The widget factory and the small helpers the views share: fonts, markers, finding the host
    /// frame of a widget, messages and the program log. UiHelper is the same helper under its
    /// second name.
    /// </summary>
    public class FontHelper
    {
        public enum ShapeKind
        {
            Circle,
            Square,
            Triangle,
            Diamond
        }

        public enum ColorKind
        {
            Default,
            Theme2
        }

        private static readonly ILogger log = LoggerFactory.Create(builder => { }).CreateLogger("App");

        protected FontHelper()
        {
        }

        /// <summary>
        /// Creates a widget of the kind through its editor: the editor opens on the given widget's
        /// settings when one is given, or on a new one, and the confirmed result is the widget.
        /// Null when the editor is cancelled or the kind has no widget.
        /// </summary>
        public static IChartHost CreateControl(LayoutKind kind, IChartHost source, string name)
        {
            switch (kind)
            {
                case LayoutKind.Gauge:
                case LayoutKind.SegmentGauge:
                case LayoutKind.Parameter:
                    {
                        ParameterEditorWindow editor = source != null ? new ParameterEditorWindow(source) : new ParameterEditorWindow(kind, name);
                        editor.ShowDialog();
                        return editor.IsConfirmed() ? editor.BuildConfig() : null;
                    }
                case LayoutKind.Measurement:
                    {
                        ParameterLayoutWindow editor = new ParameterLayoutWindow(source as MeasurementPanel);
                        editor.ShowDialog();
                        return editor.Confirmed ? editor.BuildLayoutData() : null;
                    }
                case LayoutKind.ParameterGrid:
                    {
                        LayoutParameterWindow editor = new LayoutParameterWindow(source as ParameterGridControl);
                        editor.ShowDialog();
                        return editor.Accepted ? editor.BuildLayoutResult() : null;
                    }
                case LayoutKind.CharacteristicEditor:
                    {
                        LayoutEditorWindow editor = source == null && !string.IsNullOrEmpty(name) ? new LayoutEditorWindow(name) : new LayoutEditorWindow(source as CharacteristicEditorView);
                        editor.ShowDialog();
                        return editor.IsSaveConfirmed ? editor.CreateLayoutResult() : null;
                    }
                case LayoutKind.ChartGroup:
                    {
                        MeasurementEditorWindow2 editor = new MeasurementEditorWindow2(source as ChartGroupPanel);
                        editor.ShowDialog();
                        return editor.DialogAccepted ? editor.GetPredefinedLayoutSource() : null;
                    }
                case LayoutKind.Wizard:
                    {
                        WizardWindow editor = new WizardWindow(source as WizardControl);
                        editor.ShowDialog();
                        return editor.IsConfirmed ? editor.CreateOutput() : null;
                    }
                case LayoutKind.ParameterBrowser:
                    return new ParameterBrowser(DialogMode.All, false, false);
                case LayoutKind.Subwindow:
                    return new SubwindowCanvas(name ?? string.Empty);
                default:
                    return null;
            }
        }

        public static FontFamily GetFontFamily(string name) => new FontFamily(name);
        public static FontFamily GetFont(string name) => GetFontFamily(name);
        public static FontFamily lzv(string name) => GetFontFamily(name);

        /// <summary>A marker of the shape, filled with the brush, size units across.</summary>
        public static Shape CreateShape(ShapeKind kind, Brush fill, double size)
        {
            Shape shape;
            switch (kind)
            {
                case ShapeKind.Square:
                    shape = new Rectangle();
                    break;
                case ShapeKind.Triangle:
                    shape = new Polygon { Points = new PointCollection { new Point(size / 2, 0), new Point(size, size), new Point(0, size) } };
                    break;
                case ShapeKind.Diamond:
                    shape = new Polygon { Points = new PointCollection { new Point(size / 2, 0), new Point(size, size / 2), new Point(size / 2, size), new Point(0, size / 2) } };
                    break;
                default:
                    shape = new Ellipse();
                    break;
            }
            shape.Width = size;
            shape.Height = size;
            shape.Fill = fill;
            shape.IsHitTestVisible = false;
            return shape;
        }

        public static Shape CreateMarker(ShapeKind kind, Brush fill, double size) => CreateShape(kind, fill, size);

        /// <summary>The first menu item, at any depth, whose header is the text.</summary>
        public static MenuItem FindMenuItem(ItemCollection items, string header)
        {
            foreach (object item in items)
            {
                if (item is MenuItem menuItem)
                {
                    if (Equals(menuItem.Header as string, header))
                        return menuItem;
                    MenuItem inner = FindMenuItem(menuItem.Items, header);
                    if (inner != null)
                        return inner;
                }
            }
            return null;
        }

        /// <summary>The host frame on the canvas that holds the element, or null.</summary>
        public static ChildControlHost FindHost(DependencyObject element)
        {
            while (element != null && !(element is ChildControlHost))
                element = element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            return (ChildControlHost)element;
        }

        public static ChildControlHost GetHost(DependencyObject element) => FindHost(element);
        public static ChildControlHost GetHostControl(DependencyObject element) => FindHost(element);
        public static ChildControlHost FindHostControl(DependencyObject element) => FindHost(element);
        public static ChildControlHost GetParentControl(DependencyObject element) => FindHost(element);
        public static ChildControlHost FindParentControl(DependencyObject element) => FindHost(element);
        public static ChildControlHost FindFocusTarget(DependencyObject element) => FindHost(element);
        public static ChildControlHost FindFocusableControl(DependencyObject element) => FindHost(element);
        public static ChildControlHost bjzg(DependencyObject element) => FindHost(element);

        /// <summary>Selects the host frame on the canvas and brings it to the front.</summary>
        public static void Activate(Control host)
        {
            if (host is ChildControlHost frame)
                MainWindow2.GetContentView()?.BringToFront(frame);
        }

        public static void ActivateControl(Control host) => Activate(host);
        public static void FocusControl(Control host) => Activate(host);
        public static void SelectControl(Control host) => Activate(host);
        public static void ClearFocus(Control host) => Activate(host);
        public static void bjzh(Control host) => Activate(host);

        public static void Sleep(int milliseconds) => Thread.Sleep(milliseconds);
        public static void Wait(long milliseconds) => Thread.Sleep(TimeSpan.FromMilliseconds(milliseconds));

        public static void ShowMessage(DependencyObject owner, string text) => Show(owner, text, MessageBoxImage.None);
        public static void ShowInfo(DependencyObject owner, string text) => Show(owner, text, MessageBoxImage.Information);
        public static void ShowWarning(DependencyObject owner, string text) => Show(owner, text, MessageBoxImage.Warning);
        public static void ShowError(DependencyObject owner, string text) => Show(owner, text, MessageBoxImage.Error);
        public static void lzx(DependencyObject owner, string text) => ShowInfo(owner, text);
        public static void lzw(DependencyObject owner, string text) => ShowWarning(owner, text);
        public static void lzv(DependencyObject owner, string text) => ShowError(owner, text);

        private static void Show(DependencyObject element, string text, MessageBoxImage image)
        {
            Window owner = element as Window ?? (element != null ? Window.GetWindow(element) : null);
            if (owner != null)
                MessageBox.Show(owner, text, owner.Title, MessageBoxButton.OK, image);
            else
                MessageBox.Show(text, string.Empty, MessageBoxButton.OK, image);
        }

        public static void Log(LogLevel level, string text) => log.Log(level, text);
        public static void lzv(LogLevel level, string text) => Log(level, text);
    }
}
