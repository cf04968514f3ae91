/*
 * Describes an inclusive box of RGB values; a color matches only when each channel lies within its
 * own min and max, and unset bounds default to zero, matching only black.
 */
namespace RenneVo.TesseractWrapper.Managed
{
    public class ColorRange
    {
        public int RedMin;
        public int RedMax;
        public int GreenMin;
        public int GreenMax;
        public int BlueMin;
        public int BlueMax;

        public ColorRange()
        {

        }

        ~ColorRange()
        {

        }

        /// <summary>
        /// Bounds are inclusive, so red 10 passes RedMin 10 and RedMax 10, while any channel whose
        /// Min exceeds its Max rejects every color.
        /// </summary>
        public bool IsInRange(int red, int green, int blue)
        {
            if ((RedMin <= red && red <= RedMax)
                &&(GreenMin <= green && green <= GreenMax)
                && (BlueMin<= blue && blue <= BlueMax))
            {
                return true;
            }
            else
                return false;
        }
    }
}
