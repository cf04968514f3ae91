// Stand-in for the Hardcodet WPF tray icon (Hardcodet.Wpf.TaskbarNotification: TaskbarIcon, BalloonIcon). The
// notification area belongs to the Windows desktop, a host these machines lack: the icon keeps what it is given
// (icon, context menu, visibility) and shows nothing.
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://www.hardcodet.net/taskbar", "Hardcodet.Wpf.TaskbarNotification")]

namespace Hardcodet.Wpf.TaskbarNotification
{
    /// <summary>The symbol a balloon tip shows.</summary>
    public enum BalloonIcon
    {
        None,
        Info,
        Warning,
        Error
    }

    /// <summary>A tray icon declared in XAML; ContextMenu and Visibility come from FrameworkElement.</summary>
    public class TaskbarIcon : FrameworkElement
    {
        public static readonly DependencyProperty IconSourceProperty =
            DependencyProperty.Register(nameof(IconSource), typeof(ImageSource), typeof(TaskbarIcon));

        /// <summary>The icon shown in the tray.</summary>
        public System.Drawing.Icon Icon { get; set; }

        /// <summary>The icon as a WPF image source (set from XAML).</summary>
        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        /// <summary>Shows a balloon tip over the icon (nothing to show on a host without a tray).</summary>
        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
        }
    }
}
