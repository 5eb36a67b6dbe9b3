// Stand-in for the Brarovo Front host's plug-in API: the entry points that a plug-in reaches.
namespace Brarovo.Front.Api;

using Brarovo.Front.Api.Devices;
using System;

public interface IFrontPlugin : IDisposable {
}

public interface ILog {
    void Info(string message);
    void Warn(string message);
    void Error(string message);
}

public interface IOperationService {
    IDisposable RegisterCashRegisterFactory(ICashRegisterFactory factory);
}

/// <summary>
/// State that the host keeps for one operation between the plug-in's calls.
/// </summary>
public interface IOperationDataContext {
    string GetCustomData();
    void SetCustomData(string data);
}

/// <summary>
/// The host sets these before it creates a plug-in.
/// </summary>
public static class PluginContext {
    public static ILog Log { get; set; }
    public static IOperationService Operations { get; set; }
}
