using RenneVo.Logging;
using RenneVo.Extensibility;
using RenneVo.ButtonLib;

namespace RenneVo.Core.Scripting
{
    /// <summary>
    /// The available languages for dynamically creating test code
    /// </summary>
    public enum ScriptLanguage
	{
        /// <summary>
        /// As in Visual Basic
        /// </summary>
        VB,

        /// <summary>
        /// Microsoft's newly created language, C#
        /// </summary>
        CSharp
	}
}
