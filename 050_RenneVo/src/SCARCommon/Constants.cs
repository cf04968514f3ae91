/*
 * Holds two fixed strings: an application-data subfolder path and a log-file base name.
 */
namespace RenneVo.SCARCommon
{
    public class Constants
    {
        public const string APPDATA_LOCATION = @"\RatchetSoft\RenneVo Desktop Integration\SCAR";
        public const string LOGFILENAME = "SCARService";
    }
}
