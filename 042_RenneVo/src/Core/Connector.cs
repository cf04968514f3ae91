/*
 * Wraps a script-defined connector: its compiled ConnectorRuntime instance, ID, description and
 * wizard bookkeeping. It also moves the connector to and from XML files and strings with
 * XmlSerializer. Validate takes the compiled assembly's first exported type, requires it to derive
 * from ConnectorRuntime and pass the optional name validator, then creates it and assigns Runtime,
 * whose setter copies ID and Description from the instance. Parameters, capability text and
 * parameter use are read through that runtime, and give null, false or "Unknown" while it is
 * unset. Runtime is marked XmlIgnore, so a deserialized connector has its stored ID and
 * Description but no runtime until Validate runs.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using RenneVo.Scripting;
using RenneVo.Scripting.Connectors;
using RenneVo.Core.Scripting;

namespace RenneVo.Core
{
    public class Connector : Script, System.IComparable
    {
        /// <summary>
        /// Returns false to reject a name; Validate calls it with the first exported type's class
        /// name, and when no validator is set every name is accepted.
        /// </summary>
        public delegate bool NameValidatorDelegate(Connector c, string name);

        /// <summary>
        /// Null until Validate succeeds or Runtime is assigned; each runtime-backed member checks
        /// for null before using it.
        /// </summary>
        ConnectorRuntime _runtime;
        NameValidatorDelegate _nameValidator;
        string _id;
        string _wizardData = null;
        /// <summary>
        /// Stored hash that WizardStatus compares with GetUniqueHash of the current code.
        /// </summary>
        int _wizardHashCode;
        /// <summary>
        /// Cache for Template, filled on the first read and reused after that.
        /// </summary>
        string _template;
        string _description;

        [XmlIgnore]
        public ConnectorRuntime Runtime
        {
            get
            {
                return _runtime;
            }
            // A non-null runtime overwrites ID and Description with its own values; assigning null
            // leaves both as they were, so a failed Validate keeps the previous ID.
            set
            {
                _runtime = value;

                if (_runtime != null)
                {
                    ID = _runtime.GetID();
                    Description = _runtime.GetDescription();
                }
            }
        }

        /// <summary>
        /// Open and deserialization errors both reach the caller unchanged, unlike
        /// DeserializeFromFile; the finally closes the reader either way.
        /// </summary>
        public static Connector LoadFromFile(String fileName)
        {
            TextReader txr = new StreamReader(fileName);

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(Connector));
                return (Connector)xs.Deserialize(txr);
            }
            finally
            {
                txr.Close();
            }
        }

        public void SetNameValidator(NameValidatorDelegate validator)
        {
            _nameValidator = validator;
        }

        bool IsNameValid(string name)
        {
            if (_nameValidator == null) return true;
            return _nameValidator(this, name);
        }

        public bool FromWizard
        {
            get
            {
                return (WizardData != null);
            }
        }

        public override string ToString()
        {
            return ID;
        }

        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string WizardData
        {
            get
            {
                return _wizardData;
            }
            set
            {
                _wizardData = value;
            }
        }

        public int WizardHashCode
        {
            get
            {
                return _wizardHashCode;
            }
            set
            {
                _wizardHashCode = value;
            }
        }

        /// <summary>
        /// A file that cannot be opened throws FileLoadException, but a deserialization failure
        /// shows a message box and returns null, so callers must check for null.
        /// </summary>
        public static Connector DeserializeFromFile(String fileName)
        {
            TextReader txr;

            try
            {
                txr = new StreamReader(fileName);
            }
            catch (Exception ex)
            {
                // The new exception carries the caught exception's InnerException rather than the
                // caught exception itself.
                throw new FileLoadException("Cannot load a file", ex.InnerException);
            }

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(Connector));
                return (Connector)xs.Deserialize(txr);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Registered Window load failure... deserialization has failed\n\n" + ex.InnerException);
                return null;
            }
            finally
            {
                txr.Close();
            }
        }

        /// <summary>
        /// Returns the instance itself, so binding to this property yields the Connector object
        /// rather than one of its fields.
        /// </summary>
        public Connector ValueForCombo
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Example: code that was only re-indented or had spaces removed hashes the same as before
        /// and reports Full Wizard Edit; any other change in the code reports Partial Wizard Edit.
        /// </summary>
        public string WizardStatus
        {
            get
            {
                if (WizardData == null) return "No Wizard Edit";

                if (GetUniqueHash() == WizardHashCode) return "Full Wizard Edit";

                return "Partial Wizard Edit";
            }
        }

        /// <summary>
        /// The file is opened, and truncated, before serialization starts. Serializer errors reach
        /// the caller, as a failure can leave the file empty or partly written.
        /// </summary>
        public static void SerializeIntoFile(String fileName, Connector Connector)
        {
            TextWriter txw = new StreamWriter(fileName);
            XmlSerializer xs;

            try
            {
                xs = new XmlSerializer(typeof(Connector));
            }
            catch (Exception)
            {
                // Closes the writer before rethrowing, so the file handle is released when the
                // serializer cannot be built.
                txw.Close();
                throw;
            }

            try
            {
                xs.Serialize(txw, Connector);
            }
            catch (Exception)
            {
                // a bad connector's error reaches the caller; the file it leaves is not a saved connector
                throw;
            }
            finally
            {
                txw.Close();
            }
        }

        /// <summary>
        /// The base list comes first, followed by the three extra assemblies.
        /// </summary>
        protected override string[] DefaultSystemReferences
        {
            get
            {
                List<string> list = new List<string>();
                list.AddRange(base.DefaultSystemReferences);
                list.AddRange(new string[] { "System.Windows.Forms.dll", "System.Drawing.dll", "Accessibility.dll" });
                return list.ToArray();
            }
        }

        /// <summary>
        /// Only the first exported type is examined. Either branch sets errors, and on failure it
        /// also sets Runtime to null.
        /// </summary>
        public override bool Validate(Assembly asm, out ScriptError[] errors)
        {
            Type type = asm.GetExportedTypes()[0];
            ScriptError scripterror;

            if (type.IsSubclassOf(typeof(ConnectorRuntime)))
            {
                // The name is checked before anything is created, so a rejected name leaves no
                // instance behind.
                if (!IsNameValid(type.Name))
                {
                    scripterror = new ScriptError("RXC5001", "Duplicate connector name.  A connector by this name already exists in appspace.", 1, 1, false);
                    errors = new ScriptError[] { scripterror };
                    Runtime = null;
                    return false;
                }

                // CreateInstance uses the type's parameterless constructor; assigning Runtime then
                // copies the runtime's ID and Description.
                Runtime = (ConnectorRuntime)asm.CreateInstance(type.FullName);
                errors = new ScriptError[0];
                return true;
            }

            scripterror = new ScriptError("RXC5002", "Connector must be derived from ConnectorRuntime and the first type defined in script.", 1, 1, false);
            errors = new ScriptError[] { scripterror };
            Runtime = null;
            return false;
        }

        [XmlIgnore]
        public override string Template
        {
            // Read from the embedded resource once, then served from _template.
            get
            {
                if (_template != null) return _template;

                StreamReader r = null;
                r = new StreamReader(ResourceManager.GetStream("ConnectorTemplate.cs"));

                _template = r.ReadToEnd();

                return _template;
            }
        }

        public ConnectorParameter[] ConfirmParameters(ConnectorParameter[] parameters)
        {
            // With no runtime, the fallback GetDefaultParameters returns null; the runtime
            // confirms the parameters only when it offers defaults.
            if (_runtime == null || _runtime.GetDefaultParameters() == null)
            {
                return GetDefaultParameters();
            }
            return _runtime.ConfirmParameters(parameters);
        }

        public bool UsesParameters
        {
            get
            {
                // True only for a runtime whose default parameter array exists and has at least
                // one entry.
                if (_runtime == null || _runtime.GetDefaultParameters() == null) return false;
                ConnectorParameter[] parameters = _runtime.GetDefaultParameters();
                return (parameters != null && parameters.Length != 0);
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public string Capability
        {
            get
            {
                // Extract and paste support give "Extract/Paste", extract alone gives "Extract",
                // and any other runtime gives "Paste".
                if (Runtime == null) return "Unknown";

                if (Runtime.IsExtractSupported() && Runtime.IsPasteSupported()) return "Extract/Paste";
                if (Runtime.IsExtractSupported()) return "Extract";

                return "Paste";

            }
        }

        /// <summary>
        /// Orders connectors by ID with string comparison; the cast requires obj to be a Connector.
        /// </summary>
        public int CompareTo(object obj)
        {
            return ID.CompareTo(((Connector)obj).ID);
        }

        public ConnectorParameter[] GetDefaultParameters()
        {
            if (_runtime != null)
            {
                return _runtime.GetDefaultParameters();
            }
            return null;
        }

        /// <summary>
        /// Example: "int x = 1;" and "int  x=1;" both become "intx=1;" before hashing, so
        /// whitespace-only edits keep the same hash.
        /// </summary>
        public int GetUniqueHash()
        {
            return Code.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace(" ", "").GetHashCode();
        }

        /// <summary>
        /// Any failure, including malformed XML or a null string that StringReader rejects, is
        /// rethrown as a plain Exception whose message embeds the original exception text.
        /// </summary>
        public static Connector DeserializeFromString(string xmlConnectorString)
        {
            XmlSerializer xs = new XmlSerializer(typeof(Connector));
            StringReader txr = null;

            try
            {
                txr = new StringReader(xmlConnectorString);
                return (Connector)xs.Deserialize(txr);
            }
            catch (Exception ex)
            {
                throw new Exception("Serization Manager exception - unable to serialize Connector Exception reported: " + ex);
            }
            finally
            {
                if (txr != null) txr.Close();
            }
        }

    } //end of Connector class    
}
