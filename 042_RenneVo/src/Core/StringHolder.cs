namespace RenneVo.Core
{
    /// <summary>
    /// A caption shown in a grid row, with the object it stands for in Tag (ChoiceForm).
    /// </summary>
    public class StringHolder
    {
        public StringHolder(string value, object tag)
        {
            Value = value;
            Tag = tag;
        }

        public string Value { get; set; }

        public object Tag { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
