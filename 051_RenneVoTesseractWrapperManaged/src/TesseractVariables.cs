/*
 * Defines name/value pairs for Tesseract settings: a base class with settable Name and Value
 * strings, and subclasses whose constructors fix Name to one Tesseract variable and either take
 * the Value or fix it. Every value is a string, so numbers and flags must be passed as text.
 */
namespace RenneVo.TesseractWrapper.Managed
{
    public class TesseractVariable
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public TesseractVariable() { }
    }

    public class TesseractVariableMinSaneKNSpace : TesseractVariable
    {
        /// <summary>
        /// The value is stored unchanged and unchecked; a non-numeric string is only rejected, if
        /// at all, when the setting is applied.
        /// </summary>
        public TesseractVariableMinSaneKNSpace(string value)
        {
            this.Name = "tosp_min_sane_kn_sp";
            this.Value = value;
        }
    }

    public class TesseractVariableRepSpace : TesseractVariable
    {
        public TesseractVariableRepSpace(string value)
        {
            this.Name = "tosp_rep_space";
            this.Value = value;
        }
    }

    public class TesseractVariableWhiteSpace : TesseractVariable
    {
        public TesseractVariableWhiteSpace(string spaceRatio)
        {
            this.Name = "tosp_table_xht_sp_ratio";
            this.Value = spaceRatio;
        }
    }

    public class TesseractVariableWhiteList : TesseractVariable
    {
        public TesseractVariableWhiteList(string whiteListString)
        {
            // Each character in whiteListString becomes one allowed output character; order and
            // duplicates do not matter.
            this.Name = "tessedit_char_whitelist";
            this.Value = whiteListString;
        }
    }

    public class TesseractVariableBlackList : TesseractVariable
    {
        public TesseractVariableBlackList(string blackListString)
        {
            this.Name = "tessedit_char_blacklist";
            this.Value = blackListString;
        }
    }

    public class TesseractVariableReset : TesseractVariable
    {
        public TesseractVariableReset()
        {
            // The value is the literal text "true", not a bool, to match the string-only Value.
            this.Name = "reset_tesseract_variables";
            this.Value = "true";
        }
    }

    public class PreserveInterwordSpacesVariable : TesseractVariable
    {
        public PreserveInterwordSpacesVariable()
        {
            this.Name = "preserve_interword_spaces";
            this.Value = "true";

        }
    }
}
