using System;
using System.Collections.Generic;
using System.Reflection;
using RenneVo.Scripting.Connectors;
using VisualHint.SmartPropertyGrid;
using PropertyValueDisplayedAsAttribute = VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute;

namespace RenneVo.Scripting.Actions;

/// <summary>
/// A ParameterFormatter defines how a GUI displays and allows  user input.
/// Generally, each format have support methods that render a custom graphical user interface.
/// The primary purpose of the class is to allow a developer to define
/// a standard prompt format for asset script.
/// </summary>
public abstract class ParameterFormatter
{
    /// <summary>
    /// Starts as an empty array, so formatters that set no attributes never return null.
    /// </summary>
    private Attribute[] _attributes = new Attribute[0];

    /// <summary>
    /// Indicates visual control attributes
    /// </summary>
    virtual internal string Feel => null;

    virtual internal PropertyLook Look => null;

  public static ScreenLink CurrentScreenLink { get; set; }

    /// <summary>
    /// By default the stored string is edited as-is; subclasses parse it into their EditAsType.
    /// </summary>
    virtual internal object ConvertFromString(string s) => s;
    virtual internal Attribute[] Attributes { get { return _attributes; } set { _attributes = value; } }
    virtual internal Type EditAsType => typeof (string);

    /// <summary>
    /// Finds formatters by reflection, so only public, non-abstract subclasses in this assembly are
    /// listed.
    /// </summary>
    public static Type[] GetAllTypes()
    {
      var results = new List<Type>();

      foreach (var t in Assembly.GetExecutingAssembly().GetExportedTypes())
      {
        if (t.IsSubclassOf(typeof(ParameterFormatter)) && !t.IsAbstract)
        {
          results.Add(t);
        }
      }

      return results.ToArray();
    }
}
