namespace RenneVo.Core
{
    /// <summary>
    /// One element (field) of an XModel, with what a mapping may do with it and its optional initial constant.
    /// </summary>
    public class XModelElement
    {
        public XModelElement()
        {
        }

        public XModelElement(string id, string description)
        {
            ID = id;
            Description = description;
        }

        public string ID { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Whether the element may be extracted, pasted or both.
        /// </summary>
        public AccessPrivilege Capability { get; set; }

        public string InitialConstant { get; set; }

        public bool InitialConstantProvided { get; set; }

        /// <summary>
        /// True when the element comes with an initial constant (InitialConstantProvided).
        /// </summary>
        public bool HasInitialConstant
        {
            get { return InitialConstantProvided; }
        }

        /// <summary>
        /// A hidden element is still saved and mapped, but the appspace wizard does not offer it.
        /// </summary>
        public bool HideFromWizard { get; set; }
    }
}
