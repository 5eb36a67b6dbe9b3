// Stand-in for the Brarovo Front host's exceptions.
namespace Brarovo.Front.Api.Exceptions;

using System;

/// <summary>
/// A device error shown to the cashier. The text is formatted only when arguments are given, so a
/// server's message may hold braces.
/// </summary>
public class DeviceException : Exception {
    public DeviceException(string format, params object[] args)
        : base(args.Length == 0 ? format : string.Format(format, args)) {
    }
}

public class LicenseRestrictionException : Exception {
    public LicenseRestrictionException(string message) : base(message) {
    }
}

public class PaymentSystemRegistrationException : Exception {
    public PaymentSystemRegistrationException(string message) : base(message) {
    }
}
