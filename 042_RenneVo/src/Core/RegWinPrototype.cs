/*
 * Wraps a template Appspace loaded from the application's templates folder and exposes its first
 * RegWin's ID and description as the template's default name and caption.
 * GetInstalledRegWinPrototypes reads the files listed in appspacetemplates.xml, in that list's
 * order. When that file is absent, it reads every *.appspacetemplate file in the folder instead.
 * Each loaded Appspace has its connector code normalised to CRLF line endings before being
 * wrapped.
 */
namespace RenneVo.Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using static RenneVo.Core.Serializers;

    public class RegWinPrototype
    {
        #region Properties

        Appspace _appspace;
        public Appspace Appspace { get { return _appspace; } }

        public RegWinPrototype(Appspace a)
        {
            _appspace = a;
        }

        /// <summary>
        /// Both flags compare the first RegWin's ID with a fixed name; the new-RegWin dialog hides
        /// wizard templates and preselects a standard one.
        /// </summary>
        public bool IsStandard { get { return this.DefaultName == "Standard"; } }
        public bool IsWizard { get { return this.DefaultName == "Wizard"; } }

        public string DefaultName { get { return _appspace.RegWins[0].ID; } }
        public string Caption { get { return _appspace.RegWins[0].Description; } }

        #endregion

        #region Object Overrides

        /// <summary>
        /// The caption is what a combo box lists for this prototype.
        /// </summary>
        public override string ToString()
        {
            return this.Caption;
        }

        #endregion

        #region Methods

        string _RegWinID;
        /// <summary>
        /// Holds the ID chosen in the new-RegWin dialog; it is separate from DefaultName and is not
        /// written back to the Appspace here.
        /// </summary>
        public virtual string RegWinID
        {
            get
            {
                return _RegWinID;
            }
            set
            {
                _RegWinID = value;
            }
        }

        #endregion

        #region Static Methods

        public static RegWinPrototype[] GetInstalledRegWinPrototypes()
        {
            string templatesFolder = Path.Combine(Application.StartupPath, "templates");

            string templatesXml = Path.Combine(templatesFolder, @"appspacetemplates.xml");
            if (File.Exists(templatesXml))
            {
                List<RegWinPrototype> prots = new List<RegWinPrototype>();

                TemplateSort sort = TemplateSort.Load(templatesXml);
                List<TemplateItem> items = sort.TemplateItems;

                foreach (TemplateItem item in items)
                {
                    string path = Path.Combine(templatesFolder, item.Name);
                    // Listed files that do not exist are skipped, and a file that throws while
                    // loading is dropped, so one bad template does not stop the rest of the list.
                    if (File.Exists(path))
                    {
                        try
                        {
                            Appspace func = AppspaceSerializer.DeserializeFromFile(path);

                            foreach (Connector m in func.Connectors)
                            {
                                // Replaces each LF not already preceded by CR with CRLF, so
                                // "a\nb\r\nc" becomes "a\r\nb\r\nc".
                                if (m.Code != null)
                                    m.Code = Regex.Replace(m.Code, @"(?<!\r)\n", "\r\n");
                            }

                            prots.Add(new RegWinPrototype(func));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return prots.ToArray();
            }
            else
            {
                List<RegWinPrototype> prots = new List<RegWinPrototype>();

                string templatesPath = Path.Combine(Application.StartupPath, "templates");


                if (!Directory.Exists(templatesPath))
                    throw new Exception("Templates folder is missing.");

                // Unlike the listed path, a file that fails to load here throws out of this
                // method, and no partial list is returned.
                string[] files = Directory.GetFiles(templatesPath, "*.appspacetemplate");
                Appspace f;

                foreach (string path in files)
                {
                    f = AppspaceSerializer.DeserializeFromFile(path);

                    foreach (Connector m in f.Connectors)
                    {
                        if (m.Code != null)
                            m.Code = Regex.Replace(m.Code, @"(?<!\r)\n", "\r\n");
                    }

                    prots.Add(
                        new RegWinPrototype(f)
                        );
                }

                return prots.ToArray();
            }
        }

        #endregion
    }
}
