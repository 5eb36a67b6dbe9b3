/*
 * Assembles the full correction receipt payload from a correction task and the CloudKassir
 * settings. It delegates to the sibling converters for taxation system, cause, amounts, items and
 * correction type. The organization INN comes from the settings. Cashier and place fields are
 * copied from the task.
 */
using System.Linq;
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.CloudKassir.Helpers;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
    public static class CorrectionReceiptDataConverter
    {
        public static CorrectionReceiptData ToApiCorrectionReceiptData (
            this Ffd11CorrectionTask correctionTask,
            CloudKassirSettings settings
        )
        {
            // The version is read once and passed to every item conversion, so all items of one
            // receipt use the same FFD protocol version.
            var ffdProtocolVersion = settings.GetFfdProtocolVersionOrDefault();

            // Fields with no source in the task are set to null explicitly. IsRefund chooses the
            // refund correction type; otherwise the type is plain income.
            return new CorrectionReceiptData {
                OrganizationInn = settings.TaxpayerId.Value,
                VatRate = null,
                TaxationSystem = correctionTask.TaxationSystem.ToApiTaxationSystem(),
                CorrectionReceiptType = correctionTask.IsRefund
                    ? CorrectionReceiptType.CorrectionIncomeRefund
                    : CorrectionReceiptType.CorrectionIncome,
                CauseCorrection = correctionTask.ToApiCauseCorrection(),
                Amounts = correctionTask.ToApiAmounts(),
                Items = correctionTask.Sales.Select(sale => sale.ToApiReceiptItem(ffdProtocolVersion)).ToList(),
                IndustryRequisites = null,
                UserRequisiteData = null,
                OperationReceiptRequisite = null,
                CustomerInfo = null, //недоступно на данный момент
                CustomerInn = null, //недоступно на данный момент
                CustomerBirthday = null,
                CustomerStateCode = null,
                CustomerDocType = null,
                CustomerDoc = null,
                CustomerPlace = null,
                CustomerContactAddress = null,
                CashierName = correctionTask.CashierName,
                CashierInn = correctionTask.CashierTaxpayerId,
                PaymentPlace = correctionTask.SettlementPlace,
                PaymentAddress = correctionTask.SettlementAddress,
                CorrectionType = correctionTask.CorrectionReason.ToApiCorrectionType(),
                AdditionalReceiptRequisite = correctionTask.AdditionalChequeAttribute
            };
        }
    }
}
