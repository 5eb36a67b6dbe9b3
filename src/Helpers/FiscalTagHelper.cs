/*
 * Returns the first fiscal tag value with a given code, or null when the list is null or has no
 * match.
 */
namespace Brarovo.Front.Api.CloudKassir.Helpers;

using Brarovo.Front.Api.Data.Device.Tasks;
using System.Collections.Generic;
using System.Linq;

public static class FiscalTagHelper {
    public static string GetCustomTagOrDefault(this IEnumerable<FiscalTag> tags, int tagNumber) =>
        tags?.FirstOrDefault(item => item.Code == tagNumber)?.Value;
}
