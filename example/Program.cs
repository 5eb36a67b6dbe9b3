// Does the host's part and no more: sets the plug-in context from the host's stand-in, loads the
// plug-in and unloads it. The plug-in's own log shows what it did.
using Brarovo.Front.Api;
using Brarovo.Front.Api.CloudKassir;

PluginContext.Log = new ConsoleLog();
PluginContext.Operations = new OperationService();

using (new Plugin()) {
}
