/*
 * Property-grid editor that edits an enum value by showing an MtFlagsTypeConverter control in a
 * drop-down. The constructor creates that control once, without a border, and every edit reuses
 * it. EditValue loads the current value into the control, shows the drop-down and reads the value
 * back.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LorveNor.UI.Input {
  public class MtFlagsUIEditor : UITypeEditor {
    private MtFlagsTypeConverter m_TypeConverter;
    
    public MtFlagsUIEditor() : base() {
      m_TypeConverter = new MtFlagsTypeConverter();
      m_TypeConverter.BorderStyle = BorderStyle.None;
    }
        
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {            
      return UITypeEditorEditStyle.DropDown;
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      object val;
      IWindowsFormsEditorService edSvc;
      Enum enumVal;

      val = null;
      
      // If the context instance, the provider or the editor service is missing, the method returns
      // null rather than the incoming value.
      if (context != null && context.Instance != null && provider != null) {
        edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
        if (edSvc != null) {
          enumVal = (Enum)Convert.ChangeType(value, context.PropertyDescriptor.PropertyType);
          m_TypeConverter.EnumValue = enumVal;
          edSvc.DropDownControl(m_TypeConverter);

          // DropDownControl returns only after the drop-down closes, so this reads the edited
          // value.
          val = m_TypeConverter.EnumValue;
        }        
      }

      return val;
    }
  }
}
