/*
 * Converts a cheque task into the CustomerReceipt DTO. Items, taxation system and amounts come
 * from shared converters. Optional text fields become null when they are empty.
 */
using System.Linq;
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.CloudKassir.Helpers;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
    public static class CustomerReceiptConverter
    {
        public static CustomerReceipt ToApiReceipt(this ChequeTask chequeTask, CloudKassirSettings settings)
        {
            // The protocol version is fetched inside the lambda, so it is looked up once per sale.
            // Email and CustomerInn turn an empty string into null. CustomerInn is also null when
            // CustomerDetailsInfo is missing. AgentSign stays null at the receipt level.
            return new CustomerReceipt
            {
                Items = chequeTask.Sales.Select(sale => sale.ToApiReceiptItem(settings.GetFfdProtocolVersionOrDefault())).ToList(),
                TaxationSystem = chequeTask.TaxationSystem.ToApiTaxationSystem(),
                Amounts = chequeTask.ToApiAmounts(),
                CalculationPlace = chequeTask.SettlementPlace,
                Email = !string.IsNullOrEmpty(chequeTask.OfdEmail) ? chequeTask.OfdEmail : null,
                Phone = null, // недоступно на данный момент
                CustomerInfo = null, // недоступно на данный момент
                CustomerInn = !string.IsNullOrEmpty(chequeTask.CustomerDetailsInfo?.Code) ? chequeTask.CustomerDetailsInfo?.Code : null,
                IsBso = false, //недоступно на данный момент
                AgentSign = null, //недоступно на данный момент, переносится в ReceiptItem.Sale
                CashierName = chequeTask.CashierName,
                AdditionalReceiptRequisite = chequeTask.AdditionalChequeAttribute,
                CustomerBirthday = null,
                CustomerStateCode = null,
                CustomerDocType = null,
                CustomerDoc = null,
                UserRequisiteData = null,
                OperationReceiptRequisite = null,
                IndustryRequisiteCollection = null
            };
        }
    }
}
