/*
 * Defines the concrete parameter formatters, each overriding some of the base formatter's Feel,
 * Look, Attributes, EditAsType and ConvertFromString to set how a stored string parameter is shown
 * and edited in the property grid and what object the stored text becomes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RenneVo.Core;
using VisualHint.SmartPropertyGrid;

namespace RenneVo.Scripting.Actions
{
    /**
     * Uneditable text display
     */
  public class ParameterFormatterString : ParameterFormatter
  {
  }

  /**
   * Masked single line text box.
   */
  public class ParameterFormatterPassword : ParameterFormatter
  {
    internal override string Feel => "editpwd";
    internal override PropertyLook Look => new PropertyPasswordLook();
  }

  /**
   * Option group Yes No radio button input
   */
  public class ParameterFormatterYesNo : ParameterFormatter
  {
    public ParameterFormatterYesNo() : base()
    {
      Attributes = new Attribute[]{
        new PropertyValueDisplayedAsAttribute(new[]{ "Yes", "No"}),
      };
    }

    internal override object ConvertFromString(string s)
    {
      // Normalizes any stored text to Yes or No; text that Utility.BoolStringValidator can't read
      // counts as false and shows No.
      return Utility.BoolStringValidator(s, false) ? "Yes" : "No";
    }
  }

  public class ParameterFormatterExternalFileEditor : ParameterFormatter
  {
    public ParameterFormatterExternalFileEditor()
    {
      
    }
    
    public ParameterFormatterExternalFileEditor( string editorExePath, string defaultFileContents)
    {
      _editorExePath = editorExePath;
      _defaultFileContents = defaultFileContents;
    }

    private string _editorExePath;
    private string _defaultFileContents;
    
    internal override Type EditAsType
    {
        get { return typeof(Core.ExternalFileEditor); }
    }

    internal override Attribute[] Attributes
    {
      get
      {
        // The attribute list is built fresh from the constructor values on every read, and the
        // setter writes to base storage that this getter does not return.
        return new Attribute[]
        {
          new EditorAttribute(typeof(ExternalFileEditorUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
          new ExternalFileEditorAttribute { DefaultContents = _defaultFileContents, EditorExePath = _editorExePath}
        };
      }
      set
      {
        base.Attributes = value;
      }
    }

    internal override object ConvertFromString(string s)
    {
        // Wraps the stored text in an ExternalFileEditor value, matching EditAsType.
        return new Core.ExternalFileEditor(s);
    }
  }

  public class ExternalFileEditorAttribute : Attribute
  {
    public string EditorExePath { get; set; }
    public string DefaultContents { get; set; }
  }

  /**
   * Up/down arrow masked spin control. 32-bit min and max can be provided. 
   */
  public class ParameterFormatterInt : ParameterFormatter
  {
    private int _min = int.MinValue;
    private int _max = int.MaxValue;

    public ParameterFormatterInt() : base()
    {}

    public ParameterFormatterInt(int min = Int32.MinValue, int max = Int32.MaxValue)
      : base()
    {
      // Only this constructor adds a min/max validator; the parameterless one leaves both limits
      // at the full int range and attaches none.
      Attributes = new Attribute[]{
        new PropertyValidatorAttribute(typeof(PropertyValidatorMinMax), min, max),
      };
      _min = min;
      _max = max;
    }

    public int Min
    {
      get { return _min; }
    }
    public int Max
    {
      get { return _max; }
    }
    internal override string Feel => "editupdown";
    internal override Type EditAsType => typeof(int);
    internal override object ConvertFromString(string s)
    {
      int result;
      // Unparseable text gives 0 without clamping to Min or Max, so 12 gives 12 and abc gives 0.
      if (int.TryParse(s, out result))
        return result;
      return 0;
    }
  }

  public class ParameterFormatterStringTransformer : ParameterFormatter
  {
    internal override Type EditAsType => typeof(Core.StringTransformer.Transformer);
    internal override object ConvertFromString(string s)
    {
      // The stored string is deserialized into a transformer object, matching EditAsType.
      return Core.Serializers.TransformerSerializer.DeserializeFromString(s);
    }
  }
}
