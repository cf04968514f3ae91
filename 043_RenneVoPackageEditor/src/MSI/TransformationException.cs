/*
 * Signals edits the helpers refuse, such as invalid directory names, duplicate files and key-file
 * supersedes, and also the unoverridden base Dispose. Its constructors only forward to Exception.
 */
using System;

namespace RenneVo.PackageEditor.MSI
{
    public class TransformationException : Exception
    {
        public TransformationException()
        {
        }

        public TransformationException(string message)
            : base(message)
        {
        }

        public TransformationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
