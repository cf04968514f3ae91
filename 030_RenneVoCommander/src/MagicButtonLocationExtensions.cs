using RenneVo.ButtonLib;
using RenneVo.Core;

namespace RenneVo.Commander
{
    /// <summary>
    /// MagicButtonLocation.GetImageSet() as MagicButtonManager calls it: the provider's standard button images for
    /// the location's anchor (loaded by AssetManager.Init), where GetImageSet(Bitmap) renders an action's image.
    /// </summary>
    public static class MagicButtonLocationExtensions
    {
        public static MagicButtonImageSet GetImageSet(this MagicButtonLocation location)
        {
            if (location.Anchor == ButtonAnchorLocations.TopRightOuter) return AssetManager.Current.MagicButtonTopSet;
            if (location.Anchor == ButtonAnchorLocations.RightTop) return AssetManager.Current.MagicButtonRightSet;
            return AssetManager.Current.MagicButtonTitlebarSet;
        }
    }
}
