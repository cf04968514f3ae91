namespace RenneVo.TesseractWrapper.Managed
{
    /// <summary>
    /// Chooses the zoom that brings text of the measured height to a 10 pt font at the 300 DPI the
    /// processed images are stamped with.
    /// </summary>
    public static class FontSizeConverter
    {
        private const float TARGET_DPI = 300f;
        private const float TARGET_POINT_SIZE = 10f;

        public static float GetZoomFactor(int charHeight, float dpi)
        {
            if (charHeight <= 0 || dpi <= 0)
                return 1.0f;
            float targetHeight = TARGET_POINT_SIZE * dpi / 72f;
            return TARGET_DPI / dpi * targetHeight / charHeight;
        }
    }
}
