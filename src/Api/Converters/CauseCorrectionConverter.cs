/*
 * Builds the CauseCorrection DTO from a correction task, passing the task's document date and
 * number through unchanged.
 */
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
    static class CauseCorrectionConverter
    {
        public static CauseCorrection ToApiCauseCorrection (this Ffd11CorrectionTask task)
        {
            return new CauseCorrection(task.DocumentDate, task.DocumentNumber);
        }
    }
}
