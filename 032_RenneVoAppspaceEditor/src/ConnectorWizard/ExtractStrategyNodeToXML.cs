/*
 * Turns the wizard's selected node and its children into XML, both for a live test in the editor
 * and in generated connector code. Extract builds a screen link from the manager's NodeLink
 * against its RegWin. GetCode emits the matching call on a screenLink variable, optionally wrapped
 * in show and hide calls for a working message.
 */
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    public class ExtractStrategyNodeToXML : ExtractStrategy
    {
        private ConversionType _type = ConversionType.Full;
        private string _workingMessage = "";

        public ExtractStrategyNodeToXML()
            : base()
        { }

        public ExtractStrategyNodeToXML(ICWizManager manager)
            : base(manager)
        { }

        [DefaultValue("")]
        [Description("Displays a working message to the user at runtime.  This is often needed if screenLink scan is time consuming.")]
        [Browsable(true)]
        public string WorkingMessage
        {
            get { return _workingMessage; }
            set { _workingMessage = value; }
        }
        
        public enum ConversionType { Full, Simple };

        /// <summary>
        /// In generated code, Full emits a call to ToXML and Simple emits a call to ToXMLSimple.
        /// </summary>
        [Browsable(true)]
        [Description("If Full, the entire screenLink tree will be used, includeing all properties.  If Simple, only visible nodes will be read, and a properies limited to Role, Name and Value.")]
        [DefaultValue (ConversionType.Full)]
        public ConversionType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public override string Caption
        {
            get { return "Accessible Node to XML"; }
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return "This extraction strategy returns an xml representation of the selected node and its children (if any). "; }
        }

        /// <inheritdoc />
        public override string Extract()
        {
            // The value -1 records that no working message was shown, so Hide runs only when Show
            // was called.
            int key = -1;
            if (!Utility.IsBlank(WorkingMessage))
                key = RenneVo.Core.WorkingMessage.Show(WorkingMessage, 1000);
            string result =  Manager.NodeLink.CreateScreenLink(Manager.RegWin).ToXML ();
            if (key != -1)
                RenneVo.Core.WorkingMessage.Hide(key, 1000);
            return  result;
        }

        /// <inheritdoc />
        public override string GetCode()
        {
            // Both wrappers are empty when WorkingMessage is blank. Otherwise the key from the
            // generated WorkingMessage call is passed to HideWorkingMessage after the conversion.
            string workingInit = (Utility.IsBlank(WorkingMessage) ? "" : "int msgKey = WorkingMessage(\"" + WorkingMessage + "\");\n");
            string workingEnd = (Utility.IsBlank(WorkingMessage) ? "" : "\nHideWorkingMessage(msgKey);\n");
            
            // With WorkingMessage "Scanning" and Type Simple, the generated code opens with int
            // msgKey = WorkingMessage("Scanning"); and then data = screenLink.ToXMLSimple();
            // before the hide call. With a blank message and Full it is only data =
            // screenLink.ToXML();.
            return string.Format("{0}data = screenLink.ToXML{1}();{2}"
                                    , workingInit
                                    , (Type == ConversionType.Simple ? "Simple" : "")
                                    , workingEnd
                                    );

        }
    }
}
