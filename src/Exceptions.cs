/*
 * Defines TachoFileException on top of ApplicationException, with duplicate-section, read and
 * signature-verification exceptions derived from it. One catch of TachoFileException therefore
 * handles all three.
 */
using System;

namespace Valnenix.Files
{
    public class TachoFileException : ApplicationException
    {
        public TachoFileException() { }

        public TachoFileException(string message) : base(message) { }

        public TachoFileException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class DuplicateSectionException : TachoFileException
    {
        public DuplicateSectionException(string message) : base(message) { }
    }

    public class ReadFileException : TachoFileException
    {
        public ReadFileException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class VerifySignatureException : TachoFileException
    {
        public VerifySignatureException(string message) : base(message) { }
        /// <summary>
        /// This overload turns the second string into a nested VerifySignatureException, which
        /// becomes the InnerException.
        /// </summary>
        public VerifySignatureException(string message, string innerException) : base(message, new VerifySignatureException(innerException)) { }
        public VerifySignatureException(string message, Exception innerException) : base(message, innerException) { }
    }
}
