/*
 * A pair of small "<" and ">" buttons that turn clicks into BackRequested or NextRequested events
 * for a host to handle; the host enables or disables each button through BackEnabled and
 * NextEnabled.
 */
using System;
using System.Windows.Forms;

namespace RenneVo.DMS.ServiceClient.Forms
{
    public partial class BackPrevControl : UserControl
    {
        public BackPrevControl()
        {
            InitializeComponent();
        }

        public bool BackEnabled
        {
            get { return btnBack.Enabled; }
            set { btnBack.Enabled = value; }
        }

        public bool NextEnabled
        {
            get { return btnNext.Enabled; }
            set { btnNext.Enabled = value; }
        }

        /// <summary>
        /// Both buttons share this handler, and the sender decides which event is raised.
        /// </summary>
        private void ButtonClick(object sender, EventArgs e)
        {
            if (sender == btnBack && this.BackRequested != null) this.BackRequested(this, EventArgs.Empty);
            else if(this.NextRequested != null) this.NextRequested(this,EventArgs.Empty);
        }

        public event EventHandler BackRequested;
        public event EventHandler NextRequested;
    }
}
