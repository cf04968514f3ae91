using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// Where the screen a nav leads to opens.
    /// </summary>
    public enum NavWindow
    {
        SameScreen,
        NewWindowModal,
        NewWindowNonModal
    }

    /// <summary>
    /// A clickable area of a simulated screen that leads to another .ScreenSim file.
    /// </summary>
    public class ScreenItemNav : ScreenItem
    {
        private string _targetFile;
        private NavWindow _window;

        public ScreenItemNav() : base(AccessibleRole.PushButton)
        {
        }

        [Category("Navigation")]
        [Description("The screen simulation (.ScreenSim) that a click opens; a relative path is taken from the folder of the current file.")]
        public string TargetFile
        {
            get { return _targetFile; }
            set { _targetFile = value; FirePropertyChanged("TargetFile"); }
        }

        [Category("Navigation")]
        [Description("Where the target screen opens.")]
        public NavWindow Window
        {
            get { return _window; }
            set { _window = value; FirePropertyChanged("Window"); }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override Color Color
        {
            get { return Color.Red; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override EventHandler ItemClickHandler
        {
            get { return Navigate; }
        }

        void Navigate(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TargetFile) || ScreenLoader.Current == null)
                return;
            string file = TargetFile;
            if (!Path.IsPathRooted(file) && ControllerForm.CurrentFolder != null)
                file = Path.Combine(ControllerForm.CurrentFolder, file);
            switch (Window)
            {
                case NavWindow.NewWindowModal:
                    ScreenLoader.Current.LoadNewWindowModal(file);
                    break;
                case NavWindow.NewWindowNonModal:
                    ScreenLoader.Current.LoadNewWindowNonModal(file);
                    break;
                default:
                    ScreenLoader.Current.LoadSameScreen(file);
                    break;
            }
        }
    }
}
