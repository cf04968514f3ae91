using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

namespace RenneVo.Core.Scripting
{
    /// <summary>
    /// Source code compiled at run time, the base of actions and connectors. The text is saved with the asset;
    /// Compile builds it in memory against DefaultSystemReferences, OtherReferences and OnboardReferences, then lets
    /// the subclass Validate the assembly (and create its runtime). IsValid compiles on first use.
    /// </summary>
    public abstract class Script : ICloneable
    {
        string _text = "";
        ScriptLanguage _language = ScriptLanguage.CSharp;
        string[] _otherReferences = new string[0];
        string[] _onboardReferences = new string[0];
        bool _textIsEncrypted;
        Assembly _compiledAssembly;
        bool _compiled;
        bool _isValid;

        /// <summary>
        /// A new script starts from the template of its kind.
        /// </summary>
        protected Script()
        {
            _text = Template;
        }

        /// <summary>
        /// When set, scripts are compiled with debug information, so a debugger can step into them.
        /// </summary>
        public static bool AllowDebugging { get; set; }

        /// <summary>
        /// Brings the connectors of an older appspace up to date. The known compatibility renames are those of
        /// action start methods (Action.ResolveCompatibilityIssues); the connector API keeps its old members, so
        /// connector scripts need none and it changes nothing.
        /// </summary>
        public static void ResoveCompatibility(Appspace appspace)
        {
        }

        /// <summary>
        /// The script text as saved. Setting it drops the compiled assembly.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                _compiled = false;
                _compiledAssembly = null;
            }
        }

        /// <summary>
        /// The source code (the same as Text).
        /// </summary>
        [XmlIgnore]
        public string Code
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Marks a script whose runtime asks for a password before its text is edited.
        /// </summary>
        public bool TextIsEncrypted
        {
            get { return _textIsEncrypted; }
            set { _textIsEncrypted = value; }
        }

        public ScriptLanguage Language
        {
            get { return _language; }
            set
            {
                _language = value;
                _compiled = false;
            }
        }

        /// <summary>
        /// Further assemblies the script uses, as full paths or relative to the program folder.
        /// </summary>
        public string[] OtherReferences
        {
            get { return _otherReferences; }
            set
            {
                _otherReferences = value ?? new string[0];
                _compiled = false;
            }
        }

        /// <summary>
        /// Assemblies unpacked from the script's embedded objects (full paths).
        /// </summary>
        [XmlIgnore]
        public string[] OnboardReferences
        {
            get { return _onboardReferences; }
            set { _onboardReferences = value ?? new string[0]; }
        }

        [XmlIgnore]
        public Assembly CompiledAssembly
        {
            get { return _compiledAssembly; }
        }

        /// <summary>
        /// True when the script compiles and validates; compiles it the first time it is read.
        /// </summary>
        [XmlIgnore]
        public bool IsValid
        {
            get
            {
                if (!_compiled)
                    Compile();
                return _isValid;
            }
        }

        /// <summary>
        /// The code new scripts of this kind start from.
        /// </summary>
        [XmlIgnore]
        public abstract string Template { get; }

        /// <summary>
        /// The assemblies every script compiles against: the framework basics, this library and the libraries of the
        /// suite it uses, which sit beside it.
        /// </summary>
        protected virtual string[] DefaultSystemReferences
        {
            get
            {
                List<string> references = new List<string> { "System.dll", "System.Xml.dll" };
                Assembly core = Assembly.GetExecutingAssembly();
                references.Add(core.Location);
                string folder = Path.GetDirectoryName(core.Location);
                foreach (AssemblyName name in core.GetReferencedAssemblies())
                {
                    string path = Path.Combine(folder, name.Name + ".dll");
                    if (File.Exists(path))
                        references.Add(path);
                }
                return references.ToArray();
            }
        }

        /// <summary>
        /// Checks the compiled assembly and creates the runtime from it.
        /// </summary>
        public abstract bool Validate(Assembly asm, out ScriptError[] errors);

        public virtual ScriptCodeTemplate[] GetCreationTemplates()
        {
            return new ScriptCodeTemplate[0];
        }

        public virtual bool Compile()
        {
            ScriptError[] errors;
            return Compile(out errors);
        }

        public virtual bool Compile(out ScriptError[] errors)
        {
            _compiled = true;
            _isValid = false;
            _compiledAssembly = null;

            CompilerParameters parameters = new CompilerParameters();
            parameters.GenerateExecutable = false;
            parameters.GenerateInMemory = !AllowDebugging;
            parameters.IncludeDebugInformation = AllowDebugging;
            foreach (string reference in GetReferences())
            {
                if (!parameters.ReferencedAssemblies.Contains(reference))
                    parameters.ReferencedAssemblies.Add(reference);
            }

            CompilerResults results;
            using (CodeDomProvider provider = _language == ScriptLanguage.VB ? (CodeDomProvider)new VBCodeProvider() : new CSharpCodeProvider())
            {
                results = provider.CompileAssemblyFromSource(parameters, Code ?? "");
            }

            if (results.Errors.HasErrors)
            {
                List<ScriptError> list = new List<ScriptError>();
                foreach (CompilerError error in results.Errors)
                    list.Add(new ScriptError(error.ErrorNumber, error.ErrorText, error.Line, error.Column, error.IsWarning));
                errors = list.ToArray();
                return false;
            }

            _compiledAssembly = results.CompiledAssembly;
            _isValid = Validate(_compiledAssembly, out errors);
            return _isValid;
        }

        /// <summary>
        /// A copy with the same text, language and references, not yet compiled.
        /// </summary>
        public virtual object Clone()
        {
            Script copy = (Script)MemberwiseClone();
            copy._compiled = false;
            copy._isValid = false;
            copy._compiledAssembly = null;
            return copy;
        }

        private IEnumerable<string> GetReferences()
        {
            foreach (string reference in DefaultSystemReferences)
                yield return reference;
            foreach (string reference in _otherReferences)
                yield return Path.IsPathRooted(reference) ? reference : Path.Combine(Application.StartupPath, reference);
            foreach (string reference in _onboardReferences)
                yield return reference;
        }
    }
}
