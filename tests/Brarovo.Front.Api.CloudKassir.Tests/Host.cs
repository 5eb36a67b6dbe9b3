// The plug-in reads the host's static PluginContext, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Brarovo.Front.Api.CloudKassir.Tests;

using System.Collections.Generic;

/// <summary>
/// Does the host's part for a test: its context, with a log that keeps what the plug-in wrote.
/// </summary>
internal sealed class Host : ILog {
    public List<string> Lines { get; } = new();

    public void Info(string message) => Lines.Add("INFO " + message);
    public void Warn(string message) => Lines.Add("WARN " + message);
    public void Error(string message) => Lines.Add("ERROR " + message);

    public static Host Begin() {
        var host = new Host();
        PluginContext.Log = host;
        PluginContext.Operations = new OperationService();
        return host;
    }
}
