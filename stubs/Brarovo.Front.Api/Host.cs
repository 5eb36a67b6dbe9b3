// Stand-in for the Brarovo Front host's own behaviour, kept plain: a console log, an operation
// service whose licence check always refuses (no licence server can be had), and an in-memory
// operation context.
namespace Brarovo.Front.Api;

using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.Exceptions;
using System;

public sealed class ConsoleLog : ILog {
    public void Info(string message) => Console.WriteLine("INFO  " + message);
    public void Warn(string message) => Console.WriteLine("WARN  " + message);
    public void Error(string message) => Console.WriteLine("ERROR " + message);
}

public sealed class OperationService : IOperationService {
    public IDisposable RegisterCashRegisterFactory(ICashRegisterFactory factory) =>
        throw new LicenseRestrictionException($"No licence for the cash register factory '{factory.Description}'.");
}

public sealed class OperationDataContext : IOperationDataContext {
    private string data;

    public string GetCustomData() => data;
    public void SetCustomData(string data) => this.data = data;
}
