using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;

/// <summary>
/// An application domain over bin/ that reads a program's shipped configuration file, as the program does: the
/// endpoints that its hosts open and its clients are built with, as "binding address contract namespace actions".
/// </summary>
public class InProgram : MarshalByRefObject
{
    public static string Bin
    {
        get
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            return Path.Combine(root, "bin");
        }
    }

    public static InProgram Open(string program)
    {
        var domain = AppDomain.CreateDomain(program, null, new AppDomainSetup { ApplicationBase = Bin, ConfigurationFile = Path.Combine(Bin, program + ".config") });
        return (InProgram)domain.CreateInstanceFromAndUnwrap(typeof(InProgram).Assembly.Location, typeof(InProgram).FullName);
    }

    static Type Load(string assembly, string type) =>
        Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly)).GetType(type, true);

    static string Describe(ServiceEndpoint e) => $"{e.Binding.GetType().Name} {e.Address.Uri} {e.Contract.Name} {e.Contract.Namespace} " +
        string.Join(",", e.Contract.Operations.Select(o => o.Messages[0].Action).OrderBy(a => a));

    /// <summary>The endpoint named "pipes" that a host class's Start opens, read from its static ServiceHost.</summary>
    public string Host(string assembly, string hostClass, string field)
    {
        var type = Load(assembly, hostClass);
        type.GetMethod("Start").Invoke(null, null);
        try
        {
            var host = (ServiceHost)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return Describe(host.Description.Endpoints.Single(e => e.Name == "pipes"));
        }
        finally { type.GetMethod("Stop").Invoke(null, null); }
    }

    /// <summary>The endpoint of the client that an instance method of a class builds.</summary>
    public string Client(string assembly, string type, string method)
    {
        var t = Load(assembly, type);
        object client = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(t), null);
        return Describe((ServiceEndpoint)client.GetType().GetProperty("Endpoint").GetValue(client));
    }

    /// <summary>The endpoint of a client made from the named configuration endpoint, with a suffix on its address.</summary>
    public string ConfiguredClient(string assembly, string clientType, string name, string suffix)
    {
        var type = Load(assembly, clientType);
        var address = ((ServiceEndpoint)type.GetProperty("Endpoint").GetValue(Activator.CreateInstance(type, name))).Address;
        object client = Activator.CreateInstance(type, name, address + suffix);
        return Describe((ServiceEndpoint)type.GetProperty("Endpoint").GetValue(client));
    }
}
