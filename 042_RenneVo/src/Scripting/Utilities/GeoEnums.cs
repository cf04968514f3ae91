namespace RenneVo.Scripting.Utilities
{
    /// <summary>
    /// Status of a geocoder reply (GeoData.Status); no code sets or reads a value yet.
    /// </summary>
    public enum GeoStatusCode
    {
    }

    /// <summary>
    /// Accuracy of a geocoded address (GeoData.Accuracy); no code sets or reads a value yet.
    /// </summary>
    public enum GeoAddressAccuracy
    {
    }
}
