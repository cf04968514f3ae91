/*
 * Global compact-mode flag that Init seeds from the startup option.
 */
namespace RenneVo.Core
{
    public static class CompactMode
    {
        public static bool On { get; set; }

        public static void Init()
        {
            On = CommanderOptions.Current.CompactModeOnStartup;
        }
    }
}
