// Stand-in for the Brarovo Front host's device state and the host objects that it hands to a
// device.
namespace Brarovo.Front.Api.Data.Device;

using Brarovo.Front.Api.Data.Device.Settings;

public enum State {
    Stopped,
    Starting,
    Started,
    Stopping,
}

public class DeviceInfo {
    public State State { get; set; }
    public string Comment { get; set; }
    public DeviceSettings Settings { get; set; }
}

public interface ICafeSession {
}
