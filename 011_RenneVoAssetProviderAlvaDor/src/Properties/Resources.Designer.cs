// Strongly typed access to Properties/Resources.resx (the skinning images, icons and the compact-mode page).
namespace RenneVo.AssetProviderAlvaDor.Properties
{
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("RenneVo.AssetProviderAlvaDor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static byte[] CompactMode
        {
            get { return (byte[])ResourceManager.GetObject("CompactMode"); }
        }

        internal static System.Drawing.Icon CommanderIcon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("CommanderIcon"); }
        }

        internal static System.Drawing.Icon SnaggleIcon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("SnaggleIcon"); }
        }

        internal static System.Drawing.Bitmap CommanderHelpAbout
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CommanderHelpAbout"); }
        }

        internal static System.Drawing.Bitmap ActionBanner
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ActionBanner"); }
        }

        internal static System.Drawing.Bitmap ActionBannerSpacer
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ActionBannerSpacer"); }
        }

        internal static System.Drawing.Bitmap MagicButtonBanner
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MagicButtonBanner"); }
        }

        internal static System.Drawing.Bitmap MagicButtonBannerSpacer
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MagicButtonBannerSpacer"); }
        }

        internal static System.Drawing.Bitmap MagicButtonRight
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MagicButtonRight"); }
        }

        internal static System.Drawing.Bitmap MagicButtonRightBlank
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MagicButtonRightBlank"); }
        }

        internal static System.Drawing.Bitmap MagicButtonTitlebar
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MagicButtonTitlebar"); }
        }

        internal static System.Drawing.Bitmap MagicButtonTitlebarBlank
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MagicButtonTitlebarBlank"); }
        }

        internal static System.Drawing.Bitmap MagicButtonTop
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MagicButtonTop"); }
        }

        internal static System.Drawing.Bitmap MagicButtonTopBlank
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MagicButtonTopBlank"); }
        }

        internal static System.Drawing.Bitmap OnlineBanner
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OnlineBanner"); }
        }

        internal static System.Drawing.Bitmap OnlineBannerSpacer
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OnlineBannerSpacer"); }
        }

        internal static System.Drawing.Bitmap AppspaceBanner
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppspaceBanner"); }
        }

        internal static System.Drawing.Bitmap AppspaceBannerSpacer
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppspaceBannerSpacer"); }
        }
    }
}
