// Typed access to Properties/Resources.resx (the skin images, icons and the compact-mode document).
namespace RenneVo.AssetProviderBasic.Properties
{
    using System.Drawing;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("RenneVo.AssetProviderBasic.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static byte[] CompactMode { get { return (byte[])ResourceManager.GetObject("CompactMode"); } }
        internal static Icon CommanderIcon { get { return (Icon)ResourceManager.GetObject("CommanderIcon"); } }
        internal static Icon SnaggleIcon { get { return (Icon)ResourceManager.GetObject("SnaggleIcon"); } }
        internal static Bitmap CommanderHelpAbout { get { return (Bitmap)ResourceManager.GetObject("CommanderHelpAbout"); } }
        internal static Bitmap ActionBanner { get { return (Bitmap)ResourceManager.GetObject("ActionBanner"); } }
        internal static Bitmap ActionBannerSpacer { get { return (Bitmap)ResourceManager.GetObject("ActionBannerSpacer"); } }
        internal static Bitmap MagicButtonBanner { get { return (Bitmap)ResourceManager.GetObject("MagicButtonBanner"); } }
        internal static Bitmap MagicButtonBannerSpacer { get { return (Bitmap)ResourceManager.GetObject("MagicButtonBannerSpacer"); } }
        internal static Bitmap MagicButtonRight { get { return (Bitmap)ResourceManager.GetObject("MagicButtonRight"); } }
        internal static Bitmap MagicButtonRightBlank { get { return (Bitmap)ResourceManager.GetObject("MagicButtonRightBlank"); } }
        internal static Bitmap MagicButtonTitlebar { get { return (Bitmap)ResourceManager.GetObject("MagicButtonTitlebar"); } }
        internal static Bitmap MagicButtonTitlebarBlank { get { return (Bitmap)ResourceManager.GetObject("MagicButtonTitlebarBlank"); } }
        internal static Bitmap MagicButtonTop { get { return (Bitmap)ResourceManager.GetObject("MagicButtonTop"); } }
        internal static Bitmap MagicButtonTopBlank { get { return (Bitmap)ResourceManager.GetObject("MagicButtonTopBlank"); } }
        internal static Bitmap OnlineBanner { get { return (Bitmap)ResourceManager.GetObject("OnlineBanner"); } }
        internal static Bitmap OnlineBannerSpacer { get { return (Bitmap)ResourceManager.GetObject("OnlineBannerSpacer"); } }
        internal static Bitmap AppspaceBanner { get { return (Bitmap)ResourceManager.GetObject("AppspaceBanner"); } }
        internal static Bitmap AppspaceBannerSpacer { get { return (Bitmap)ResourceManager.GetObject("AppspaceBannerSpacer"); } }
    }
}
