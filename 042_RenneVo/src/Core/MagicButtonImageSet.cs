/*
 * Holds four bitmaps for a button's normal, pressed, hovered and excited states.
 */
namespace RenneVo.Core
{
    using System.Drawing;

    public class MagicButtonImageSet
    {
        public readonly Bitmap Normal;
        public readonly Bitmap Pressed;
        public readonly Bitmap Hovered;
        public readonly Bitmap Excited;

        /// <summary>
        /// Derives all four states from one bitmap through the current asset provider; the other
        /// constructor takes them ready-made.
        /// </summary>
        internal MagicButtonImageSet(Bitmap original)
        {
            AssetManager.Current.Provider.RenderButtonStates(original, out Normal, out Pressed, out Hovered, out Excited);
        }

        internal MagicButtonImageSet(Bitmap normal, Bitmap pressed, Bitmap hovered, Bitmap excited)
        {
            this.Normal = normal;
            this.Pressed = pressed;
            this.Hovered = hovered;
            this.Excited = excited;
        }
    }
}
