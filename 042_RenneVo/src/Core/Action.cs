/*
 * Wraps a C# action script. The Script base holds the code, and a successful Validate creates the
 * first exported type as an ActionRuntime; most properties read through that runtime and fall back
 * to empty or null values when none exists. Actions load from and save to XML with XmlSerializer,
 * and loading rewrites older interface names in the code. Compile first unpacks embedded objects
 * into a per-user folder named from the namespace and class parsed out of the code, and registers
 * the DLLs there that load as onboard references. GetAlert and IsAlertPossible match mapping URIs
 * or RegWin keys against the keys declared through the runtime's StartBy interfaces.
 */
using RenneVo.Extensibility;
using RenneVo.Scripting.Actions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

using ActiproSoftware.SyntaxEditor;
using RenneVo.Scripting;
using RenneVo.Logging;
using static RenneVo.Core.Utility;
using RenneVo.Core.Scripting;

namespace RenneVo.Core
{
    #region Action
    public class Action : RenneVo.Core.Scripting.Script
    {
        #region Enums
        /// <summary>
        /// Defines the type of the Action
        /// </summary>
        public enum ActionType
        {
            /// <summary>
            /// Type reports this when no runtime has been created, that is, before a successful
            /// Validate or after a failed one.
            /// </summary>
            Unknown,

            /// <summary>
            /// Basic RX-Action
            /// </summary>
            Standard,

            Mapping,
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// Instance of the script's ActionRuntime subclass. Validate sets it and clears it again
        /// when validation fails; while it is null, Caption, Description, ID and Publisher return
        /// empty strings and Key returns null.
        /// </summary>
        private ActionRuntime _runtime;
        private bool _isBlocks;
        private DateTime _lastSave;
        /// <summary>
        /// Folder the embedded objects were last unpacked into. It is set only at the end of a full
        /// UnpackEmbeddedFolder pass, so the early returns leave the previous value, which is null
        /// at first.
        /// </summary>
        private string _embeddedFolderPath;
        /// <summary>
        /// Group 1 takes the namespace name after "namespace" up to the opening brace, and group 2
        /// the text after a "class " keyword up to the colon before "ActionRuntime"; singleline
        /// mode lets the match span lines. For "namespace Acme {" followed later by "public class
        /// Foo: ActionRuntime", the groups are "Acme" and "Foo".
        /// </summary>
        private readonly Regex CodeParserRegex = new Regex(@"(?s)namespace\s*(.*?)\s*\.*{.*(?<=class \s*)(.*)\s*:\s*ActionRuntime");
        #endregion

        #region Public Properties

        public ActionRuntime Runtime
        {
            get { return _runtime; }
        }

        /// <summary>
        /// Returns the caption, so an action without a runtime prints as an empty string.
        /// </summary>
        public override string ToString()
        {
            return Caption;
        }

        /// <summary>
        /// Reads the qualified class name straight from the source text, so it needs no compiled
        /// runtime; returns null when the pattern doesn't match, otherwise for example "Acme.Foo".
        /// </summary>
        public string ParseCodeForID()
        {
            Match m = CodeParserRegex.Match(Code);
            if (!m.Success)
            {
                return null;
            }
            return m.Groups[1] + "." + m.Groups[2];
        }

        /// <summary>
        /// Offers one "New Action" C# template whose code text comes from
        /// ActionTemplateSelectorForm.CurrentTemplate; each literal carries a placeholder name, a
        /// default value and a prompt text.
        /// </summary>
        public override ScriptCodeTemplate[] GetCreationTemplates()
        {
            ScriptCodeTemplate template = new ScriptCodeTemplate("New Action", "csharp", null);
            template.Declarations.Add(new CodeSnippetLiteral("namespace", "Namespace", "Enter a namespace.  Ex: YourCompany"));
            template.Declarations.Add(new CodeSnippetLiteral("className", "Action1", "Enter a name for your action."));
            template.Declarations.Add(new CodeSnippetLiteral("caption", "Action 1", "Enter a short caption for your action that will be displayed in Commander."));
            template.Declarations.Add(new CodeSnippetLiteral("description", "Description", "Enter a description for your action that will be displayed in Commander."));
            template.Declarations.Add(new CodeSnippetLiteral("publisher", "My Company", "Enter your company name."));

            template.CodeText = ActionTemplateSelectorForm.CurrentTemplate;
            return new ScriptCodeTemplate[] { template };
        }

        public bool IsBlocks
        {
            get { return _isBlocks; }
            set { _isBlocks = value; }
        }
        /// <summary>
        /// Caption, Description and ID fall back to an empty string when no runtime exists.
        /// </summary>
        public string Caption
        {
            get { return _runtime != null ? _runtime.Caption : ""; }
        }

        public string Description
        {
            get { return _runtime != null ? _runtime.Description : ""; }
        }

        /// <summary>
        /// Only the runtime type's simple name, without the namespace that ParseCodeForID includes.
        /// </summary>
        public string ID
        {
            get { return _runtime != null ? _runtime.GetType().Name : ""; }
        }

        /// <summary>
        /// Each StartBy property exposes the runtime through one start interface, or null when
        /// there is no runtime or it doesn't implement that interface; GetAlert and IsAlertPossible
        /// test these for null to decide which trigger keys apply.
        /// </summary>
        public RenneVo.Scripting.Actions.IStartByButtonOnRegWinFound StartByButtonOnRegWinFound
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByButtonOnRegWinFound)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByButtonOnRegWinFound);
                }
                return null;
            }
        }

        public RenneVo.Scripting.Actions.IStartByRegWin StartByRegWin
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByRegWin)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByRegWin);
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the embedded objects
        /// </summary>
        public EmbeddedObject[] EmbeddedObjects
        {
            get
            {
                return _embeddedObjects;
            }
            // The setter accepts any array, including null, which UnpackEmbeddedFolder treats as
            // nothing to unpack.
            set { _embeddedObjects = value; }
        }

        public RenneVo.Scripting.Actions.IStartByTest StartByTest
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByTest)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByTest);
                }
                return null;
            }
        }

        public RenneVo.Scripting.Actions.IStartByButtonOnMappingFound StartByButtonOnMappingFound
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByButtonOnMappingFound)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByButtonOnMappingFound);
                }
                return null;
            }
        }

        public RenneVo.Scripting.Actions.IStartByMapping StartByMapping
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByMapping)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByMapping);
                }
                return null;
            }
        }

        public RenneVo.Scripting.Actions.IStartBySnaggle StartBySnaggle
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartBySnaggle)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartBySnaggle);
                }
                return null;
            }
        }

        public RenneVo.Scripting.Actions.IStartByUser StartByUser
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByUser)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByUser);
                }
                return null;
            }
        }

        /// <summary>
        /// Named StartByBot but exposes the runtime as IStartByCloud.
        /// </summary>
        public RenneVo.Scripting.Actions.IStartByCloud StartByBot
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByCloud)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByCloud);
                }
                return null;
            }
        }

        public RenneVo.Scripting.Actions.IStartByAlvaDor StartByAlvaDor
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByAlvaDor)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByAlvaDor);
                }
                return null;
            }
        }

        public RenneVo.Scripting.Actions.IStartByAlvaDorButton StartByAlvaDorButton
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByAlvaDorButton)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByAlvaDorButton);
                }
                return null;
            }
        }

        public RenneVo.Scripting.Actions.IStartByCommandLine StartByCommandLine
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByCommandLine)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByCommandLine);
                }
                return null;
            }
        }

        public RenneVo.Scripting.Actions.IStartByFile StartByFile
        {
            get
            {
                if (Runtime == null)
                {
                    return null;
                }
                if (Runtime is RenneVo.Scripting.Actions.IStartByFile)
                {
                    return (Runtime as RenneVo.Scripting.Actions.IStartByFile);
                }
                return null;
            }
        }

        /// <summary>
        /// HasParameters, HasMenuExtensions and HasXModelPrompter are false when the runtime is
        /// null, because an "is" test fails on null.
        /// </summary>
        public bool HasParameters
        {
            get
            {
                return _runtime is RenneVo.Scripting.Actions.IHasParameters;
            }
        }

        public bool HasMenuExtensions
        {
            get
            {
                return _runtime is RenneVo.Scripting.Actions.IHasMenuExtensions;
            }
        }

        public bool HasXModelPrompter
        {
            get
            {
                return _runtime is RenneVo.Scripting.Actions.IHasXModelPrompter;
            }
        }

        /// <summary>
        /// Gets or Sets the URL where the Action is located.
        /// </summary>
        [XmlIgnore]
        public string URL { get; set; }

        public string Publisher
        {
            get
            {
                return (Runtime != null) ? Runtime.Publisher : "";
            }
        }

        /// <summary>
        /// HideActionWindow and SkipActionSounds default to false without a runtime; SnaggleManager
        /// copies both into its execution parameters.
        /// </summary>
        public bool HideActionWindow
        {
            get { return Runtime != null ? Runtime.HideActionWindow : false; }
        }

        public bool SkipActionSounds
        {
            get { return Runtime != null ? Runtime.SkipActionSounds : false; }
        }

        public string HelpURL
        {
            get { return (Runtime != null) ? Runtime.HelpURL : ""; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads an Action from a file.
        /// </summary>
        /// <param name="fileName">The path to the Action file.  Ex. C:\Programs\Actions\Download.act</param>
        /// <returns>Returns the loaded Action.</returns>
        public static Action LoadFromFile(string fileName)
        {
            // The reader is closed in the finally block whether deserialization succeeds or
            // throws; the exception still reaches the caller.
            TextReader reader = new StreamReader(fileName);
            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(Action));
                Action r = (Action)deserializer.Deserialize(reader);
                // URL is marked XmlIgnore, so it is never stored in the file and has to be filled
                // in from the path the action was loaded from.
                r.URL = fileName;
                // Rewrites old interface names in the code before anything compiles it.
                r.ResolveCompatibilityIssues();

                return r;
            }
            catch (Exception x)
            {
                throw x;
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Serialized along with the action, so a loaded action carries the time it was last saved.
        /// </summary>
        public DateTime LastSave
        {
            get { return _lastSave; }
            set { _lastSave = value; }
        }

        /// <summary>
        /// LastSave is stamped before serializing so the saved file carries the new time. A
        /// message box appears when creating the writer or the serializer fails, or when
        /// serializing fails.
        /// </summary>
        public void SaveLocally(string fileName)
        {
            try
            {
                TextWriter writer = new StreamWriter(fileName);
                // Serializes with the runtime type of this object, so a subclass writes its own
                // extra members, while LoadFromFile always deserializes as Action.
                XmlSerializer serializer = new XmlSerializer(GetType());
                try
                {
                    LastSave = DateTime.Now;
                    serializer.Serialize(writer, this);
                }
                catch (Exception x)
                {
                    MessageBox.Show("Cannot save Action.... " + x.Message);
                }
                finally
                {
                    writer.Close();
                }
            }
            catch
            {
                MessageBox.Show("Cannot save Action.... it may be read-only or locked by another process.");
            }
        }

        /// <summary>
        /// Plain substring replacements in the source. "IStartByButtonOnRegWinFound" becomes
        /// "IStartByRegWin", "IStartByButtonOnMappingFound" becomes "IStartByMapping", and any
        /// identifier containing "StartByFileDrop" gets "StartByFile" in its place. Running it
        /// again changes nothing, since none of the results contain the old names.
        /// </summary>
        public void ResolveCompatibilityIssues()
        {
            Code = Code.Replace("StartByButtonOnRegWinFound", "StartByRegWin");
            Code = Code.Replace("StartByButtonOnMappingFound", "StartByMapping");
            Code = Code.Replace("StartByFileDrop", "StartByFile");
        }
        #endregion

        #region Public Read-Only Properties
        /// <summary>
        /// Standard whenever a runtime exists, otherwise Unknown.
        /// </summary>
        public ActionType Type
        {
            get
            {
                if (_runtime == null)
                {
                    return ActionType.Unknown;
                }
                return ActionType.Standard;
            }
        }

        

        /// <summary>
        /// Appends the WinForms, drawing, HTTP, data, compression and other framework assemblies to
        /// the base list; names already in the base list are not removed as duplicates.
        /// </summary>
        protected override string[] DefaultSystemReferences
        {
            get
            {
                List<string> references = new List<string>();
                references.AddRange(base.DefaultSystemReferences);
                references.AddRange(new string[] {
                    "System.Windows.Forms.dll",
                    "System.Drawing.dll",
                    "Accessibility.dll",
                    "System.Net.Http.dll",
                    "System.Web.Extensions.dll",
                    "System.Core.dll",
                    "Microsoft.VisualBasic.dll",
                    "Microsoft.CSharp.dll",
                    "System.Data.dll",
                    "System.IO.Compression.FileSystem.dll"
                });
                return references.ToArray();
            }
        }

        public string EmbeddedFolderPath
        {
            get { return _embeddedFolderPath; }
        }
        #endregion

        /// <summary>
        /// Both Compile overloads unpack embedded objects first, so OnboardReferences and
        /// EmbeddedFolderPath are current before the base compile runs.
        /// </summary>
        public override bool Compile()
        {
            UnpackEmbeddedFolder();
            return base.Compile();
        }

        public override bool Compile(out ScriptError[] errors)
        {
            UnpackEmbeddedFolder();
            return base.Compile(out errors);
        }

        /// <summary>
        /// Unpacks each embedded object under LocalUserAppDataPath into a folder named
        /// "&lt;namespace.class&gt;-&lt;timestamp&gt;". An earlier folder whose manifest.xml
        /// matches the current stamp is reused; a stale one gets an "Abandoned" marker file and is
        /// deleted by the cleanup pass of a later call rather than now. The name comes from
        /// ParseCodeForID rather than ID because ID needs a runtime, which exists only after
        /// validation. Without embedded objects, or when no class is parsed, the method returns at
        /// once and OnboardReferences is left untouched.
        /// </summary>
        public void UnpackEmbeddedFolder()
        {
            if (EmbeddedObjects == null || EmbeddedObjects.Length == 0)
            {
                return;
            }
            string id = ParseCodeForID();
            if (id == null)
            {
                return;
            }
            string folderPath = Path.Combine(Application.LocalUserAppDataPath, id);
            string oldFolder = null;
            // Scans earlier unpack folders for this id. Marked folders are removed, and the last
            // unmarked one in enumeration order becomes the candidate for reuse.
            foreach (string folder in Directory.GetDirectories(Application.LocalUserAppDataPath, id + "-*"))
            {
                if (File.Exists(Path.Combine(folder, "Abandoned")))
                {
                    //Delete blown away old folders
                    try
                    {
                        // Other files are deleted before the marker and the directory last, so if
                        // a file deletion throws before the marker is reached, the marker stays
                        // and the folder is retried on the next call; errors are swallowed.
                        string abandonedMarker = null;
                        foreach (string file in Directory.GetFiles(folder))
                        {
                            if (Path.GetFileName(file) == "Abandoned")
                            {
                                abandonedMarker = file;
                                continue;
                            }
                            File.Delete(file);
                        }
                        if (abandonedMarker != null)
                        {
                            File.Delete(abandonedMarker);
                        }
                        Directory.Delete(folder);
                    }
                    catch (Exception)
                    {
                    }

                }
                else
                {
                    oldFolder = folder;
                }
            }
            // The stamp is the concatenated hash codes of every embedded object's Stamp in array
            // order, compared as text with the manifest. For example, hash codes 12 and -7 give
            // "12-7"; reordering or adding objects, or changing an object's Stamp, changes the
            // string.
            string stamp = "";
            foreach (EmbeddedObject eo in EmbeddedObjects)
            {
                stamp += eo.Stamp.GetHashCode();
            }

            // With no earlier folder, the contents are always unpacked fresh.
            bool needsUpdate = true;
            if (oldFolder != null)
            {
                string oldManifest = "";
                // A missing manifest reads as an empty string, which never equals a stamp built
                // from at least one object, so the folder is replaced.
                if (File.Exists(Path.Combine(oldFolder, "manifest.xml")))
                {
                    oldManifest = File.ReadAllText(Path.Combine(oldFolder, "manifest.xml"));
                }
                needsUpdate = oldManifest != stamp;
                if (needsUpdate)
                {
                    // Only marks the stale folder; the cleanup loop above deletes it during a
                    // later call.
                    File.WriteAllText(Path.Combine(oldFolder, "Abandoned"), "Abandoned");
                }
            }




            
            if (needsUpdate)
            {
                // The suffix is the current local time as month, day, two-digit year, 12-hour
                // hour, minutes, seconds and up to two fractional-second digits (FF drops trailing
                // zeros), giving each unpack its own folder.
                folderPath = folderPath + "-" + DateTime.Now.ToString("MMddyyhhmmssFF");

                //need timestamp for full path
                Directory.CreateDirectory(folderPath);

                // Written before the objects so that a later call can compare its stamp against
                // this folder.
                File.WriteAllText(Path.Combine(folderPath, "manifest.xml"), stamp);
                foreach (EmbeddedObject eo in EmbeddedObjects)
                {
                    // Embedded IDs may contain subfolders. GetPathInFolder returns null for an ID
                    // that is empty or that resolves outside the new folder, and such objects are
                    // logged and skipped.
                    string targetPath = GetPathInFolder(folderPath, eo.ID);
                    if (targetPath == null)
                    {
                        Logger.Log("Compiler", "Embedded object '" + eo.ID + "' does not resolve to a file inside the embedded folder and was not unpacked.");
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                    Stream objStream = eo.GetStream();
                    FileStream outputStream = new FileStream(targetPath, FileMode.Create, FileAccess.Write);
                    // Copies one byte at a time, for objStream.Length bytes starting at the
                    // stream's current position.
                    for (int i = 0; i < objStream.Length; i++)
                    {
                        byte b = (byte)objStream.ReadByte();
                        outputStream.WriteByte(b);
                    }
                    outputStream.Flush();
                    outputStream.Close();
                    objStream.Close();
                    outputStream.Dispose();
                    objStream.Dispose();
                    File.SetCreationTime(targetPath, eo.Stamp);
                }
            }
            else
            {
                // The manifest matched, so the earlier folder is reused without touching its
                // files.
                folderPath = oldFolder;
            }

            //check for .dll files and if they are in the folder, assume they must be attached when compiling
            List<string> validatedReferences = new List<string>();
            // Each DLL in the top level of the folder is loaded with Assembly.LoadFrom as a check.
            // Only those that load become references; load failures are logged together with any
            // inner exception message.
            foreach (string dllFile in Directory.GetFiles(folderPath, "*.dll"))
            {
                try
                {
                    Assembly.LoadFrom(dllFile);
                    validatedReferences.Add(dllFile);
                }
                catch (Exception ex)
                {
                    Logger.Log("Compiler", ex.Message);
                    if (ex.InnerException != null)
                    {
                        Logger.Log("Compiler", ex.InnerException.Message);
                    }
                }
            }
            // Replaces OnboardReferences entirely, so references from an earlier unpack don't
            // linger.
            OnboardReferences = validatedReferences.ToArray();
            _embeddedFolderPath = folderPath;
            
        }

        /// <summary>
        /// Resolves name against folder and returns the full path only if it lies strictly inside
        /// folder, comparing without regard to case. With folder "C:\pack", "lib\a.dll" gives
        /// "C:\pack\lib\a.dll"; "..\a.dll" resolves to "C:\a.dll" and is rejected, and ".\"
        /// resolves to "C:\pack\", which equals the base and is rejected. The trailing separator on
        /// basePath keeps a sibling such as "C:\package" from passing the prefix test.
        /// </summary>
        private static string GetPathInFolder(string folder, string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return null;
            }
            string basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(folder, name));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) || fullPath.Length == basePath.Length)
            {
                return null;
            }
            return fullPath;
        }

        public override bool Validate(Assembly asm, out ScriptError[] errors)
        {
            Type type = asm.GetExportedTypes()[0];
            if (type.IsSubclassOf(typeof(ActionRuntime)))
            {
                _runtime = (ActionRuntime)asm.CreateInstance(type.FullName);
                errors = new ScriptError[0];

                if (_runtime != null)
                {
                    TextIsEncrypted = !String.IsNullOrEmpty(_runtime.PasswordForEdit);
                }
                

                return true;
            }
            else
            {
                ScriptError error = new ScriptError("RXA5003",
                    "Action must be derived from ActionRuntime and the first type defined in script.", 1, 1, false);
                errors = new ScriptError[] { error };
                _runtime = null;
                return false;
            }
        }

        public override string Template
        {
            get { return ""; }
        }

        /// <summary>
        /// The resource name is "RenneVo.Core.Action." plus fileName; for example, "a.cs" reads
        /// "RenneVo.Core.Action.a.cs".
        /// </summary>
        public static string GetEmbeddedCodeTemplate(string fileName)
        {
            string templateResource = "RenneVo.Core.Action." + fileName;
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream stream = thisExe.GetManifestResourceStream(templateResource);
            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Starts as an empty array, so a new action has no objects rather than null.
        /// </summary>
        EmbeddedObject[] _embeddedObjects = new EmbeddedObject[0];

        /// <summary>
        /// Unlike Caption and the other text properties, Key is null rather than empty when there
        /// is no runtime.
        /// </summary>
        public string Key
        {
            get
            {
                if (_runtime == null)
                {
                    return null;
                }
                return _runtime.Key;
            }
        }

        /// <summary>
        /// An embedded object named "action.ico" in any letter case comes before the runtime's
        /// Icon, which in turn comes before ActionRuntime.DefaultIcon.
        /// </summary>
        public Icon GetIcon()
        {
            foreach (EmbeddedObject eo in EmbeddedObjects)
            {
                if (eo.ID.ToLower() == "action.ico")
                {
                    return new Icon(eo.GetStream());
                }
            }
            if (Runtime != null && Runtime.Icon != null)
            {
                return Runtime.Icon;
            }
            return ActionRuntime.DefaultIcon;
        }

        /// <summary>
        /// Returns an alert for the first required mapping key that matches the mapping's URI and
        /// whose configured button is shown, or null. StartByMapping is checked in preference to
        /// StartByButtonOnMappingFound; when both are implemented, only the first one's keys are
        /// used.
        /// </summary>
        public ActionAlert GetAlert(Mapping mapping)
        {
            if (StartByMapping != null)
            {
                foreach (string mappingKey in StartByMapping.RequiredMappings)
                {
                    if (CompareURI(mapping.URI, mappingKey, true))
                    {
                        ButtonContext bc = new ButtonContextMapping(mapping, Caption, this);
                        // If the runtime's ConfigureButton throws, the button is still shown, with
                        // the exception message as its caption and nothing highlighted, so the
                        // failure becomes visible instead of hiding the button.
                        try
                        {
                            Runtime.ConfigureButton(bc);
                        }
                        catch (Exception e)
                        {
                            bc.Caption = e.Message;
                            bc.Show = true;
                            bc.HilightIDs = new string[0];
                        }
                        // A hidden button doesn't end the search; the remaining keys are tried,
                        // each with a fresh context.
                        if (bc.Show)
                        {
                            return new ActionAlert(this, bc, mapping);
                        }
                    }
                }
            }
            else if (StartByButtonOnMappingFound != null)
            {

                foreach (string mappingKey in StartByButtonOnMappingFound.RequiredMappings)
                {
                    if (CompareURI(mapping.URI, mappingKey, true))
                    {
                        ButtonContext bc = new ButtonContextMapping(mapping, Caption, this);
                        try
                        {
                            Runtime.ConfigureButton(bc);
                        }
                        catch (Exception e)
                        {
                            bc.Caption = e.Message;
                            bc.Show = true;
                            bc.HilightIDs = new string[0];
                        }
                        if (bc.Show)
                        {
                            return new ActionAlert(this, bc, mapping);
                        }
                    }
                }
            }
            return null;
        }

        public string ActionPackKey { get; set; }
        /// <summary>
        /// Uses the required keys of StartByButtonOnRegWinFound when that interface is present,
        /// otherwise those of StartByRegWin, never both; the rest mirrors the mapping overload.
        /// </summary>
        public ActionAlert GetAlert(RegWin rw)
        {
            if (StartByButtonOnRegWinFound != null || StartByRegWin != null)
            {
                IEnumerable<string> regWins = StartByButtonOnRegWinFound != null ? StartByButtonOnRegWinFound.RequiredRegWins : StartByRegWin.RequiredRegWins;
                foreach (string rwKey in regWins)
                {
                    if (CompareURI(rw.Key, rwKey, true))
                    {
                        ButtonContext bc = new ButtonContextRegWin(rw, Caption, this);
                        try
                        {
                            Runtime.ConfigureButton(bc);
                        }
                        catch (Exception e)
                        {
                            bc.Caption = e.Message;
                            bc.Show = true;
                            bc.HilightIDs = new string[0];
                        }
                        if (bc.Show)
                        {
                            return new ActionAlert(this, bc, rw);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Checks only whether some required key matches, without calling ConfigureButton, so true
        /// doesn't mean GetAlert will return an alert. All four interfaces are tried, and mapping
        /// keys are compared against every mapping of the RegWin.
        /// </summary>
        public bool IsAlertPossible(RegWin rw)
        {
            if (StartByRegWin != null)
            {
                foreach (string rwKey in StartByRegWin.RequiredRegWins)
                {
                    if (CompareURI(rw.Key, rwKey, true))
                    {
                        return true;
                    }
                }
            }
            if (StartByButtonOnRegWinFound != null)
            {
                foreach (string rwKey in StartByButtonOnRegWinFound.RequiredRegWins)
                {
                    if (CompareURI(rw.Key, rwKey, true))
                    {
                        return true;
                    }
                }
            }
            if (StartByMapping != null)
            {
                foreach (Mapping mapping in rw.Mappings)
                {
                    foreach (string mappingKey in StartByMapping.RequiredMappings)
                    {
                        if (CompareURI(mapping.URI, mappingKey, true))
                        {
                            return true;
                        }
                    }
                }
            }
            if (StartByButtonOnMappingFound != null)
            {
                foreach (Mapping mapping in rw.Mappings)
                {
                    foreach (string mappingKey in StartByButtonOnMappingFound.RequiredMappings)
                    {
                        if (CompareURI(mapping.URI, mappingKey, true))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }

    #endregion
}
