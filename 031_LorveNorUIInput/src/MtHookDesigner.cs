/*
 * Designer that ties an MtHook component to the control hosting it once the component is placed on
 * a design surface. After the base initialization, the hook gets the hosting control and its site
 * name, and a global mouse hook is set to multithreaded. When the host is a Form, a keyboard or
 * mouse form hook also receives that form.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace LorveNor.UI.Input {
  public class MtHookDesigner : ComponentDesigner {

    public override void Initialize(System.ComponentModel.IComponent component) {
      Form form;
      MtHook hookIn;
      Control hostingCntl;
      MtKeyboardFormHook keyboardFormHook;
      MtMouseFormHook mouseFormHook;

      base.Initialize(component);

      form = null;

      hookIn = component as MtHook;
      if (hookIn != null) {
        hostingCntl = hookIn.HostingControl;
        // form stays null when the host is not a Form, which skips the form assignment below.
        form = hostingCntl as Form;
        hookIn.Control = hostingCntl;
        hookIn.Name = component.Site.Name;  // otherwise RenneVo.Input.Address shows in designer if Component.Name is used
      }

      if (component is MtMouseGlobalHook) {
        ((MtMouseGlobalHook)component).MultiThreaded = true;
      }

      // The keyboard form hook is tested first; the mouse form hook is checked only when the
      // component is not a keyboard form hook.
      if (form != null) {
        keyboardFormHook = component as MtKeyboardFormHook;
        if (keyboardFormHook != null) {
          keyboardFormHook.Form = form;
        }
        else {
          mouseFormHook = component as MtMouseFormHook;
          if (mouseFormHook != null) {
            mouseFormHook.Form = form;
          }
        }
      }
    }
  }
}
