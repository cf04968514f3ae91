using System;

namespace RenneVo.TesseractWrapper.Managed
{
    public class TesseractException : Exception
    {
        public TesseractException(string message) : base(message)
        {
        }
    }
}
