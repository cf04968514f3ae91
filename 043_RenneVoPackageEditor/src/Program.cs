using System;
using System.Windows.Forms;

namespace RenneVo.PackageEditor
{
    public static class Program
    {
        /// <summary>
        /// Started by the asset provider as RenneVo.PackageEditor.exe SEEDCREATOR|PACKAGEONLY "config path".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ParseArguments(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WizardForm());
        }

        /// <summary>
        /// The provider passes SEEDCREATOR only when its licence holds the SeedCreator component; any other mode
        /// builds packages only.
        /// </summary>
        public static void ParseArguments(string[] args)
        {
            Package.IsLicensedSeedCreator = args.Length > 0 && args[0] == "SEEDCREATOR";
            Package.CurrentConfigLocation = args.Length > 1 ? args[1] : null;
        }
    }
}
