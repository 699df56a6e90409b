using System;

namespace Mellelix.CommonUtilities.Exceptions
{
    /// <summary>An error the application reports to its user.</summary>
    [Serializable]
    public class MellelixException : Exception
    {
        public MellelixException(string message) : base(message) { }
        public MellelixException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>A record failed its tamper check.</summary>
    [Serializable]
    public class SecurityException : MellelixException
    {
        public SecurityException(string message) : base(message) { }
    }

    /// <summary>A business rule refused the data.</summary>
    [Serializable]
    public class ValidationException : MellelixException
    {
        public ValidationException(string message) : base(message) { }
    }
}
