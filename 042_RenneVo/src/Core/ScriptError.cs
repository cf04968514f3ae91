namespace RenneVo.Core
{
    /// <summary>
    /// A compile or validation error of an action or connector script (codes such as RXA5003, RXC5001, or the
    /// compiler's own).
    /// </summary>
    public class ScriptError
    {
        public ScriptError(string errorNumber, string errorText, int line, int column, bool isWarning)
        {
            ErrorNumber = errorNumber;
            ErrorText = errorText;
            Line = line;
            Column = column;
            IsWarning = isWarning;
        }

        public string ErrorNumber { get; private set; }

        public string ErrorText { get; private set; }

        public int Line { get; private set; }

        public int Column { get; private set; }

        public bool IsWarning { get; private set; }

        public override string ToString()
        {
            return string.Format("({0},{1}) {2} {3}: {4}", Line, Column, IsWarning ? "warning" : "error", ErrorNumber, ErrorText);
        }
    }
}
