namespace App.Charting
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Shapes;

    public sealed partial class PathButton : UserControl, IComponentConnector
    {
#if DECOMPILED_CONNECT
        internal PathButton root;
        internal Grid contentGrid;
        internal Path iconPath;
        private bool contentLoaded = false ;
#endif
        public event RoutedEventHandler? Click;

        public PathButton()
        {
            InitializeComponent();
        }

        private void OnMouseLeftButtonDown(object? sender, MouseButtonEventArgs e)
        {
            contentGrid.CaptureMouse();
            e.Handled = true;
        }

        private void OnMouseLeftButtonUp(object? sender, MouseButtonEventArgs e)
        {
            bool wasCaptured = contentGrid.IsMouseCaptured;
            contentGrid.ReleaseMouseCapture();
            e.Handled = true;
            if (wasCaptured && contentGrid.IsMouseOver)
            {
                Click?.Invoke(this, new RoutedEventArgs());
            }
        }

#if DECOMPILED_CONNECT
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            Uri resourceLocator = new Uri(Localizer.vqk(2071441140), UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    root = (PathButton)target;
                    break;
                case 2:
                    contentGrid = (Grid)target;
                    contentGrid.MouseLeftButtonDown += OnMouseLeftButtonDown;
                    contentGrid.MouseLeftButtonUp += OnMouseLeftButtonUp;
                    break;
                case 3:
                    iconPath = (Path)target;
                    break;
                default:
                    contentLoaded = true;
                    break;
            }
        }
#endif
    }
}
