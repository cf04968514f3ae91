/*
 * Shows a borderless, topmost window that carries a found target's image at its screen position
 * and blinks it by stepping its opacity. ShowIt builds and shows the window, and the fade timer
 * then cycles the opacity. Deactivation, or a mouse press on the panel, closes it.
 */
using RenneVo.Core.Hilighting;
using RenneVo.Core.Scripting.Utilities;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core.FindIts
{
    public partial class FindItResultOverlayForm : Form
    {
        private int stall = 0;
        private bool fadeIn = false;
        /// <summary>
        /// Colour that ShowIt passes to Hilighter.Create for the match rectangle.
        /// </summary>
        public static Color FindItColor = Color.FromArgb(153, 51, 255);

        public FindItResultOverlayForm()
        {
            InitializeComponent();
            TopMost = true;
        }

        public static void ShowIt(Rectangle screenLocation, Image targetImage, Rectangle targetRectangle, Point targetClick, Rectangle searchRectangle)
        {
            FindItResultOverlayForm drFindItResultOverlayForm = new FindItResultOverlayForm();

            drFindItResultOverlayForm.BackgroundImage = targetImage;
            // The image is drawn unscaled only when the match has the image's own size; otherwise
            // it is stretched.
            drFindItResultOverlayForm.BackgroundImageLayout = (screenLocation.Size == targetImage.Size)
                ? ImageLayout.None
                : ImageLayout.Stretch;

            drFindItResultOverlayForm.timerFade.Start();
            // MinimumSize and Size both take the image size, so the form is exactly image-sized at
            // the match location.
            drFindItResultOverlayForm.MinimumSize = targetImage.Size;
            drFindItResultOverlayForm.Size = targetImage.Size;
            drFindItResultOverlayForm.Location = screenLocation.Location;

            // Changed this so the hilight of the searchrectangle was not fading
            Hilighter.Create(new[] { searchRectangle }, Color.Green, true, 0);
            Hilighter.Create(new[] { screenLocation }, FindItResultOverlayForm.FindItColor, true, 0);
            drFindItResultOverlayForm.Show();

        }


        /// <summary>
        /// Set after each pause ends, so each opacity level starts only one new pause; it is
        /// cleared on every step.
        /// </summary>
        bool returnedFromStall = true;
        private void timerFade_Tick(object sender, EventArgs e)
        {
            // While a pause counts down, opacity is left unchanged for that tick.
            if (stall > 0)
            {
                stall--;
                returnedFromStall = true;
                return;
            }
            else if (Opacity == 1 && returnedFromStall)
            {
                stall = 10;
                fadeIn = false;
            }
            else if (Opacity == 0 && returnedFromStall)
            {
                stall = 10;
                fadeIn = true;
            }
            else if(Opacity == .5 && returnedFromStall)
            {
                stall = 10;

            }
            returnedFromStall = false;
            // Starting at opacity 1, the sequence is 1, 0.5, 0, 0.5, 1 and so on, with ten idle
            // ticks after each step; the direction flips only at 0 and 1.
            Opacity = (fadeIn) ? Opacity + .5 : Opacity - .5;

        }


        private void FindItResultOverlayForm_Deactivate(object sender, EventArgs e)
        {
            // Closing happens in timerClose's first tick, 50 ms later, rather than in this
            // handler.
            timerClose.Start();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            Close();
        }

        private void panelTransparent1_MouseDown(object sender, MouseEventArgs e)
        {
            Close();
        }
    }
}
