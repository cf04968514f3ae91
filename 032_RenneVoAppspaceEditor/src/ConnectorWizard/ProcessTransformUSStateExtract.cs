/*
 * Gives ProcessTransformUSState its two concrete forms. The extract form tests on the value from
 * the manager's extract strategy, and the paste form tests on text from PasteDataForm, returning
 * an empty string when that form gives null.
 */
namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    public class ProcessTransformUSStateExtract : ProcessTransformUSState, IProcessExtract
    {
        public ProcessTransformUSStateExtract() { }

        public ProcessTransformUSStateExtract(ICWizManager manager) : base(manager) { }


        public override string Test()
        {
            return Perform(Manager.ExtractStrategy.Extract()).ToString();
        }
    }

    public class ProcessTransformUSStatePaste : ProcessTransformUSState, IProcessPaste
    {
        public ProcessTransformUSStatePaste() { }

        public ProcessTransformUSStatePaste(ICWizManager manager) : base(manager) { }


        public override string Test()
        {
            var data = PasteDataForm.Edit();
            return data == null ? string.Empty : Perform(data).ToString();
        }
    }
}
