/*
 * Shows a warning message in a window that the user dismisses with a mouse click or the Escape
 * key, with ReadDtcsOnClosing recording which one was used. IsBorderVisible is set to true just
 * before either dismissal. Every close request passes through OnClosing. The first request is held
 * back while a one-second storyboard resizes the window to the constructor's size, slides it to
 * the anchor point and fades it. The storyboard's Completed handler then calls Close again, and
 * the isClosingAnimationStarted flag lets that second request through.
 */
namespace App.Charting;

/// <summary>
/// Interaktionslogik für "Fehlermeldungsfenster"
/// </summary>
public sealed partial class WarningDialog : System.Windows.Window, System.ComponentModel.INotifyPropertyChanged
{
    #region STATE

    private string warningMessage;

    private bool isBorderVisible;

    /// <summary>
    /// Tells the caller how the dialog was dismissed: true after a mouse click and false after
    /// Escape. Only those two handlers set it, so it stays false otherwise.
    /// </summary>
    private bool readDtcsOnClosing;

    /// <summary>
    /// Guards OnClosing so that the first close request starts the animation and the second one,
    /// from the animation's Completed handler, goes through.
    /// </summary>
    private bool isClosingAnimationStarted;

    /// <summary>
    /// The point the window moves to while closing, taken from the constructor's anchorPosition.
    /// </summary>
    private System.Windows.Point closingPosition;

    private readonly double closingWidth;

    private readonly double closingHeight;

    private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

    #endregion STATE

    #region CTORS

    public WarningDialog(string message, System.Windows.Point anchorPosition, double width, double height)
    {
        InitializeComponent();

        DataContext = this;
        
        WarningMessage = message;

        closingPosition = anchorPosition;
        
        closingWidth = width;

        closingHeight = height;
    }
    #endregion CTORS


    #region PROPERTIES

    public string WarningMessage
    {
        get
        {
            return warningMessage;
        }
        private set
        {
            warningMessage = value;

            OnPropertyChanged(nameof(WarningMessage));
        }
    }

    public bool IsBorderVisible
    {
        get
        {
            return isBorderVisible;
        }
        private set
        {
            isBorderVisible = value;

            OnPropertyChanged(nameof(IsBorderVisible));
        }
    }

    public bool ReadDtcsOnClosing
    {
        get 
        { 
            return readDtcsOnClosing; 
        }
        set 
        {
            readDtcsOnClosing = value;
            
            OnPropertyChanged(nameof(ReadDtcsOnClosing));
        }
    }
    #endregion PROPERTIES

    #region PROPERTY_CHANGED

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            System.ComponentModel.PropertyChangedEventHandler handlers = propertyChanged;
            System.ComponentModel.PropertyChangedEventHandler orig;

            do
            {
                orig = handlers;
                var desired = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(orig, value);

                handlers = System.Threading.Interlocked.CompareExchange(ref propertyChanged, desired, orig);

            }
            while (handlers != orig);
        }
        remove
        {
            System.ComponentModel.PropertyChangedEventHandler handlers = propertyChanged;
            System.ComponentModel.PropertyChangedEventHandler orig;

            do
            {
                orig = handlers;
                var desired = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(orig, value);

                handlers = System.Threading.Interlocked.CompareExchange(ref propertyChanged, desired, orig);

            }
            while (handlers != orig);
        }
    }

    protected void OnPropertyChanged(string propName)
    {
        var handler = 
            propertyChanged;
        
        if (handler is null) 
            return;
        
        handler(this, new System.ComponentModel.PropertyChangedEventArgs(propName));
    }
    #endregion PROPERTY_CHANGED

    #region EVENT_HANDLERS

    /// <summary>
    /// Releasing any mouse button anywhere on the window dismisses it.
    /// </summary>
    private void OnWindowMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        IsBorderVisible = true;

        ReadDtcsOnClosing = true;
        
        Close();
    }

    private void OnWindowKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
    {
        // Other keys are ignored; only Escape dismisses the window.
        if (e.Key != System.Windows.Input.Key.Escape)
            return;
        
        ReadDtcsOnClosing = false;

        IsBorderVisible = true;

        Close();
    }

    /// <summary>
    /// CenterAndResizeWindow applies the size change at once; only Left, Top and Opacity animate.
    /// Each animation sets only its end value, so it starts from the property's value at Begin, and
    /// opacity ends at 0.1, not 0.
    /// </summary>
    public void AnimateToPosition(System.Windows.Point targetPosition, double targetWidth, double targetHeight, double durationMs)
    {
        var storyboard = new System.Windows.Media.Animation.Storyboard();

        CenterAndResizeWindow(this, targetWidth, targetHeight);

        var leftAnimation = new System.Windows.Media.Animation.DoubleAnimation
        {
            To = targetPosition.X,
            Duration = System.TimeSpan.FromMilliseconds(durationMs)
        };
        
        System.Windows.Media.Animation.Storyboard.SetTarget(leftAnimation, this);

        System.Windows.Media.Animation.Storyboard.SetTargetProperty(leftAnimation, new System.Windows.PropertyPath(LeftProperty));


        var topAnimation = new System.Windows.Media.Animation.DoubleAnimation
        {
            To = targetPosition.Y,
            Duration = System.TimeSpan.FromMilliseconds(durationMs)
        };
        
        System.Windows.Media.Animation.Storyboard.SetTarget(topAnimation, this);

        System.Windows.Media.Animation.Storyboard.SetTargetProperty(topAnimation, new System.Windows.PropertyPath(TopProperty));


        var opacityAnimation = new System.Windows.Media.Animation.DoubleAnimation(0.1, System.TimeSpan.FromMilliseconds(durationMs));

        System.Windows.Media.Animation.Storyboard.SetTarget(opacityAnimation, this);

        System.Windows.Media.Animation.Storyboard.SetTargetProperty(opacityAnimation, new System.Windows.PropertyPath(OpacityProperty));

        storyboard.Children.Add(leftAnimation);
        
        storyboard.Children.Add(topAnimation);
        
        storyboard.Children.Add(opacityAnimation);

        // Completed fires after all three children finish. Its handler calls Close again, which
        // OnClosing now lets proceed.
        storyboard.Completed += OnCloseAnimationCompleted;

        storyboard.Begin();
    }

    /// <summary>
    /// Keeps the window centred while resizing by shifting it by half the size change. Example: a
    /// width change from 300 to 100 gives deltaX = -100, so Left grows by 100 and the centre stays
    /// in place.
    /// </summary>
    public void CenterAndResizeWindow(System.Windows.Window window, double newWidth, double newHeight)
    {
        var width = window.Width;

        var height = window.Height;

        var deltaX = ((newWidth - width) / 2);

        var deltaY = (newHeight - height) / 2;

        window.Left -= deltaX;

        window.Top -= deltaY;

        window.Width = newWidth;

        window.Height = newHeight;
    }
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        // The animation has already run, so this close request is not cancelled.
        if (isClosingAnimationStarted) 
            return;
        
        // Cancelling here keeps the window open while the animation plays.
        e.Cancel = true;

        isClosingAnimationStarted = true;

        AnimateToPosition(closingPosition, closingWidth, closingHeight, 1000d);
    }
    
    private void OnCloseAnimationCompleted(object sender, System.EventArgs e)
    {
        Close();
    }
    #endregion EVENT_HANDLERS
}
