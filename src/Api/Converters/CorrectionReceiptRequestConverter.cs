/*
 * Wraps the correction receipt data built from a task and the settings in the
 * CorrectionReceiptRequest envelope, under the CorrectionReceiptData key.
 */
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
    public static class CorrectionReceiptRequestConverter
    {
        public static CorrectionReceiptRequest ToApiCorrectionReceipt (
            this Ffd11CorrectionTask correctionTask,
            CloudKassirSettings settings
        )
        {
            return new CorrectionReceiptRequest(correctionTask.ToApiCorrectionReceiptData(settings));
        }
    }
}
