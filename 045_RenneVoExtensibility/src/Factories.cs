/*
 * Builds Core implementations of the extensibility interfaces by reflection. Each Create call
 * finds RenneVo.Core.dll in the folder of the executing assembly, loads it by path, creates a type
 * named by a fixed string through its parameterless constructor, and casts the result to the
 * interface. The two factories share no state and repeat the lookup on every call.
 */
using System;
using System.Reflection;
using System.IO;

namespace RenneVo.Extensibility
{
    /// <summary>
    /// Creates the wizard by loading RenneVo.Core.dll at run time, so this assembly has no
    /// compile-time reference to Core.
    /// </summary>
    public static class AppspaceWizardFactory
    {

        public static IAppspaceWizard Create()
        {
            string extensibilityLocation = Assembly.GetExecutingAssembly().Location;
            string assemblyFolderPath = Path.GetDirectoryName(extensibilityLocation);
            // A missing DLL makes LoadFile throw. An unknown type name makes GetType return null,
            // so CreateInstance then throws instead of returning null.
            Assembly asm = Assembly.LoadFile(Path.Combine(assemblyFolderPath, "RenneVo.Core.dll"));
            return (IAppspaceWizard)Activator.CreateInstance(asm.GetType("RenneVo.Core.AppspaceWizard.AppspaceWizardControl"));
        }

    }

    public static class XModelFactory
    {

        public static IXModel Create(string id, string description, string url)
        {
            string extensibilityLocation = Assembly.GetExecutingAssembly().Location;
            string assemblyFolderPath = Path.GetDirectoryName(extensibilityLocation);
            Assembly asm = Assembly.LoadFile(Path.Combine(assemblyFolderPath, "RenneVo.Core.dll"));

            IXModel xmodel = (IXModel)Activator.CreateInstance(asm.GetType("RenneVo.Core.XModel"));
            // The model is created empty, and the three values are set afterwards through the
            // interface setters.
            xmodel.ID = id;
            xmodel.Description = description;
            xmodel.URL = url;
            return xmodel;
        }

    }

}
