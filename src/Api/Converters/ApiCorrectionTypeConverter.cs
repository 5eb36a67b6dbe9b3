/*
 * Turns a correction reason into the API correction type code: SelfStated becomes OwnInitiative,
 * and every other reason becomes Warrant.
 */
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
    static class ApiCorrectionTypeConverter
    {
        public static int ToApiCorrectionType (this CorrectionReason correctionReason)
        {
            if (correctionReason == CorrectionReason.SelfStated)
                return CorrectionType.OwnInitiative;

            return CorrectionType.Warrant;
        }
    }
}
