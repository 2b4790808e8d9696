/*
 * Shows a notification text in a WPF window and keeps two rotation transforms, InnerRotation and
 * OuterRotation, swinging in step. Once the window loads, Swing animates both transforms to a
 * random angle, and each finished animation starts the next one. A three-second timer started in
 * the constructor moves the angles from a negative range to a positive one, and the timer is then
 * stopped once. NotificationText raises PropertyChanged so the window's own bindings pick up
 * changes. Closing sets a flag that ends the loop, stops the timer and removes the animations.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace App.Charting
{
    public sealed partial class NotificationSpinner : System.Windows.Window, 
    System.ComponentModel.INotifyPropertyChanged
    {
        
        /// <summary>
        /// One Random instance serves every swing.
        /// </summary>
        private Random random = new Random();

        private string notificationText;
        /// <summary>
        /// Set by the timer tick; Swing reads it to choose the angle range.
        /// </summary>
        private bool timerElapsed;
        /// <summary>
        /// Makes Swing stop the timer only on the first swing after the tick.
        /// </summary>
        private bool stopTimerOnNextSwing = true;
        /// <summary>
        /// Set in OnClosed and checked before starting another swing.
        /// </summary>
        private bool closed;
        private System.Windows.Threading.DispatcherTimer timer;

        public NotificationSpinner(string text)
        {
            this.InitializeComponent();
            this.DataContext = this; // 強制讓內部的 NotificationText 綁定生效
            this.Loaded += new System.Windows.RoutedEventHandler(OnLoaded);
            NotificationText = text; // 強制觸發內部屬性通知
            // The timer starts here, before Loaded fires, so the three seconds count from
            // construction rather than from display.
            StartTimer();
        }
        
        public string NotificationText
        {
            get
            {
                return this.notificationText;
            }
            set
            {
                this.notificationText = value;
                this.OnPropertyChanged("NotificationText");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the handler into a local keeps it from becoming null between the check and
            // the call if the last subscriber detaches.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void StartTimer()
        {
            this.timer = new System.Windows.Threading.DispatcherTimer();
            this.timer.Interval = System.TimeSpan.FromSeconds(3);
            this.timer.Tick += new System.EventHandler(this.OnTimerTick);
            this.timer.Start();
        }

        private void OnTimerTick(object sender, System.EventArgs e)
        {
            this.timerElapsed = true;
        }

        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Swing();
        }

        private void Swing()
        {
            int minAngle = -110;
            int maxAngle = 0;
            // Random.Next excludes its upper bound, so before the tick the angle is -110 to -1,
            // and afterwards it is 45 to 109.
            if (this.timerElapsed)
            {
                minAngle = 45;
                maxAngle = 110;
                if (this.stopTimerOnNextSwing)
                {
                    this.timer.Stop();
                    this.stopTimerOnNextSwing = false;
                }
            }
            double angle = this.random.Next(minAngle, maxAngle);
            System.Windows.Media.Animation.DoubleAnimation story = new System.Windows.Media.Animation.DoubleAnimation();
            // With only To set, each swing starts from the current animated angle, so the motion
            // stays continuous.
            story.To = new double?(angle);
            story.Duration = System.TimeSpan.FromMilliseconds(500);
            story.EasingFunction = new System.Windows.Media.Animation.SineEase();
            System.Windows.Media.Animation.DoubleAnimation animation = story;
            // Each completed animation starts the next swing, so the loop runs for as long as the
            // window lives and ends when it is closed.
            animation.Completed += new System.EventHandler(this.OnAnimationCompleted);
            // Both transforms get the same animation, so they rotate together.
            this.InnerRotation.BeginAnimation(System.Windows.Media.RotateTransform.AngleProperty, animation);
            this.OuterRotation.BeginAnimation(System.Windows.Media.RotateTransform.AngleProperty, animation);
        }

        private void OnAnimationCompleted(object sender, System.EventArgs e)
        {
            if (!this.closed)
            {
                this.Swing();
            }
        }

        protected override void OnClosed(System.EventArgs e)
        {
            this.closed = true;
            this.timer.Stop();
            // Passing null removes the animation, and the angle falls back to its base value.
            this.InnerRotation.BeginAnimation(System.Windows.Media.RotateTransform.AngleProperty, null);
            this.OuterRotation.BeginAnimation(System.Windows.Media.RotateTransform.AngleProperty, null);
            base.OnClosed(e);
        }
    }
}
