namespace RenneVo.DMS.Service.Plugins.OCR
{
    /// <summary>
    /// Index stored in OCRInfo.Replacement: the character that stands for a low-confidence one.
    /// </summary>
    public enum ReplacementType
    {
        Asterisk = 0,
        Underscore = 1,
        QuestionMark = 2
    }
}
