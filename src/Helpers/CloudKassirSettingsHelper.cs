/*
 * Returns the name of the default OFD protocol version entry, or "1.2" when the setting or a
 * default entry is missing.
 */
namespace Brarovo.Front.Api.CloudKassir.Helpers;

using Brarovo.Front.Api.CloudKassir;
using System.Linq;

public static class CloudKassirSettingsHelper {
    private const string DefaultFfdProtocolVersion = "1.2";

    public static string GetFfdProtocolVersionOrDefault(this CloudKassirSettings settings) =>
        settings.OfdProtocolVersion?.Values.FirstOrDefault(item => item.IsDefault)?.Name
        ?? DefaultFfdProtocolVersion;
}
