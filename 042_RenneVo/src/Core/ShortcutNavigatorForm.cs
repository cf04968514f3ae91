/*
 * Shows a tool window listing the shortcut events of the given RegWin windows and highlights on
 * screen the location of whichever row is selected. PromptToNavigate creates the form, and setting
 * RegWins fills the grid in screen reading order and highlights the first entry. When the form
 * loses focus it hides at once and closes one second later through a timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.ComponentModel;
using RenneVo.Core.Hilighting;
using System.Drawing;

namespace RenneVo.Core
{
    public class ShortcutNavigatorForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private GridEX gridEvents;
        private Timer timerCloseLater;

        private HilightManager _hilightManager = new HilightManager( System.Drawing.Color.Green, true, 10000 );

        public ShortcutNavigatorForm()
        {
            
            InitializeComponent();
        }

        /// <summary>
        /// Orders events top-to-bottom, then left-to-right, by their NodeLink rectangles. Null
        /// events sort first, and events without a NodeLink sort before those with one. Example:
        /// rectangles at (X=50,Y=10) and (X=20,Y=10) share a row, so the first returns 1 and
        /// follows the second.
        /// </summary>
        private static int CompareLCD(RwEvent e1, RwEvent e2)
        {
            if( e1 == null )
            {
                if( e2 == null )
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if( e2 == null )
            {
                return 1;
            }

            if( e1 == e2 )
            {
                return 0;
            }

            NodeLink n1 = e1.GetNodeLink();
            NodeLink n2 = e2.GetNodeLink();
            if( n1 == null || n2 == null )
            {
                // Yields -1 when only n1 is null, 1 when only n2 is null, and 0 when both are.
                return ( n1 == null ? 0 : 1 ) - ( n2 == null ? 0 : 1 );
            }

            Rectangle r1 = n1.Location;
            Rectangle r2 = n2.Location;

            // items lower on the screen sort after higher ones.
            if( r1.Y > r2.Y )
            {
                return 1;
            }

            // if the items are horizontal, put them left-to-right.
            if( r1.Y == r2.Y )
            {
                if( r1.X > r2.X )
                {
                    return 1;
                }
                else if( r1.X == r2.X )
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            // Reached only when r1.Y is smaller, so the first item sits higher and sorts first.
            return -1;
        }

        public static void PromptToNavigate( RegWin[] regWins )
        {
            // The object initializer runs the RegWins setter, filling the grid before the form is
            // shown.
            Animate.ShowRight( new ShortcutNavigatorForm( ) { RegWins = regWins }, 20 );
        }

        protected RegWin[] RegWins
        {
            set
            {
                // Copied into a list so it can be sorted before binding.
                List<RwEvent> eventList = new List<RwEvent>();
                foreach( RwEvent ev in RwEventMonitor.GetShortcutsForRegWins( value ) )
                {
                    eventList.Add( ev );
                }

                eventList.Sort( CompareLCD );

                gridEvents.DataSource = new BindingList<RwEvent>( eventList );

                if( eventList.Count > 0 )
                {
                    // hilight 1st one.

                    Hilight( eventList[ 0 ] );
                }

            }
        }


        private void gridEvents_SelectionChanged( object sender, EventArgs e )
        {
            // Returns null when no row is current, and that case is skipped.
            GridEXRow r = gridEvents.GetRow( );
            if( r == null )
            {
                return;
            }

            RwEvent ev = (RwEvent) r.DataRow;

            Hilight( ev );
        }

        private void gridEvents_MouseClick( object sender, MouseEventArgs e )
        {
        }

        private void Hilight( RwEvent ev )
        {
            NodeLink nl = ev.GetNodeLink( );

            // Events without a screen location are listed but cannot be highlighted.
            if( nl == null )
            {
                return;
            }

            _hilightManager.Hilight( nl.Location );
        }

        private void ShortcutNavigatorForm_Deactivate( object sender, EventArgs e )
        {
            // Hiding first removes the window at once, while closing waits for the 1000 ms
            // timerCloseLater tick.
            Hide( );
            CloseLater( );
        }

        private void CloseLater( )
        {
            timerCloseLater.Start( );
        }

        private void timerCloseLater_Tick( object sender, EventArgs e )
        {
            timerCloseLater.Stop( );
            Close( );
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridEvents_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShortcutNavigatorForm));
            this.label1 = new System.Windows.Forms.Label();
            this.gridEvents = new Janus.Windows.GridEX.GridEX();
            this.timerCloseLater = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(8, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(485, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = " You can select each item below to hilight its associated Shortcut.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridEvents
            // 
            this.gridEvents.CellToolTip = Janus.Windows.GridEX.CellToolTip.Validation;
            this.gridEvents.ColumnAutoResize = true;
            gridEvents_DesignTimeLayout.LayoutString = resources.GetString("gridEvents_DesignTimeLayout.LayoutString");
            this.gridEvents.DesignTimeLayout = gridEvents_DesignTimeLayout;
            this.gridEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridEvents.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
            this.gridEvents.GroupByBoxVisible = false;
            this.gridEvents.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.gridEvents.Location = new System.Drawing.Point(8, 31);
            this.gridEvents.Name = "gridEvents";
            this.gridEvents.Size = new System.Drawing.Size(485, 138);
            this.gridEvents.TabIndex = 5;
            this.gridEvents.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.gridEvents.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEvents.SelectionChanged += new System.EventHandler(this.gridEvents_SelectionChanged);
            this.gridEvents.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridEvents_MouseClick);
            // 
            // timerCloseLater
            // 
            this.timerCloseLater.Interval = 1000;
            this.timerCloseLater.Tick += new System.EventHandler(this.timerCloseLater_Tick);
            // 
            // ShortcutNavigatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(501, 177);
            this.Controls.Add(this.gridEvents);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ShortcutNavigatorForm";
            this.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.ShowInTaskbar = false;
            this.Text = "Shortcut Navigator";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.ShortcutNavigatorForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
