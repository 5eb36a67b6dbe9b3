/*
 * Converts one cheque sale into an API receipt item, choosing fields by the exact FFD version
 * string. For "1.05" it sends the commodity mark and the unit name. For "1.2" it sends the unit
 * code and first tries to pull an industry requisite and a raw marking code out of a marking code
 * containing '###', falling back to the sale's fiscal tags. VAT comes from matching the sale
 * against CashRegister.TaxItems and mapping the tax ID through a fixed table. Unknown transfer
 * types and unmatched taxes throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.CloudKassir.Helpers;
using Brarovo.Front.Api.CloudKassir.Resources;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Exceptions;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
	internal static class ReceiptItemConverter
	{
		/// <summary>
		/// Maps cash register tax IDs to the API VAT value. "none" maps to null, and a tax ID
		/// missing from this table makes ToApiVat throw InvalidOperationException.
		/// </summary>
		private static readonly Dictionary<string, decimal?> TaxIdToApiMapping = new Dictionary<string, decimal?>
		{
			{ "0", 0m },
			{ "10", 10m },
			{ "20", 20m },
			{ "110", 110m },
			{ "120", 120m },
			{ "none", null }
		};

		public static ReceiptItem ToApiReceiptItem(this ChequeSale sale, string ffdProtocolVersion)
		{
			// Price and quantity come from GetPriceWithDiscountAndAmount, while the item Amount is
			// taken separately from sale.Sum, with 0 when it is null.
			var (price, quantity) = sale.GetPriceWithDiscountAndAmount();
			IndustryRequisite req = null;
			string markingCode = null;
			var rms55536OsuExists = false;
			string markingCodeGroup = null;
			// Versions are compared as exact strings, so any other value, such as "1.1", gets
			// neither the 1.05 nor the 1.2 fields.
			if (ffdProtocolVersion == "1.05")
			{
				markingCodeGroup = sale.CommodityMark;
			}

			if (ffdProtocolVersion == "1.2")
			{
				rms55536OsuExists = GetRms55536OsuTags(sale, out req, out markingCode);
				// if tags exist, code and markingCode are contains OSU tap value.
				// else, code contains value from IndustryRequisiteCode tag, and markingCode contains value from MarkingCode tag
				if (req == null)
				{
					// This runs only when no '###' was found, because GetRms55536OsuTags returns a
					// non-null req once it finds one, even when every field of that req is null.
					req = sale.GetIndustryRequisite();
				}
			}

			// The API takes a list, but here it holds zero or one requisite.
			var industryRequisiteCollection = new List<IndustryRequisite>();

			if (req != null)
			{
				industryRequisiteCollection.Add(req);
			}

			// RawMarkCode is the extracted code when a '###' block exists, otherwise the whole
			// Ffd12 marking code, with an empty string sent as null. UnitCode is set only for
			// "1.2" with Ffd12 data present.
			return new ReceiptItem
			{
				Label = sale.Name,
				Price = price,
				Quantity = quantity,
				Vat = ToApiVat(sale),
				Amount = sale.Sum.GetValueOrDefault(),
				Method = ToApiTransferType(sale),
				Object = ToApiItemCategory(sale),
				MeasurementUnit = ffdProtocolVersion == "1.05" && !string.IsNullOrEmpty(sale.MeasuringUnit?.Name) ? sale.MeasuringUnit?.Name : null,
				Excise = null,
				CountryOriginCode = null,
				CustomsDeclarationNumber = null,
				AgentSign = AgentSignConverter.ToApiAgentSign(sale),
				AgentData = null,
				PurveyorData = PurveyorDataConverter.ToApiPurveyorData(sale),
				AdditionalPositionInfo = null,
				SaleObjectData = sale.FiscalTags.GetCustomTagOrDefault((int)FiscalTags.AdditionalSaleObjectRequisite),
				IndustryRequisiteCollection = industryRequisiteCollection,
				ProductCodeData = markingCodeGroup,
				MarkPartQuantity = sale.ToApiMarkPartQuantity(),
				RawMarkCode = rms55536OsuExists ? markingCode : !string.IsNullOrEmpty(sale.Ffd12?.MarkingCode) ? sale.Ffd12?.MarkingCode : null,
				GroupSeparator = null,
				UnitCode = ffdProtocolVersion == "1.2" && sale.Ffd12 != null ? sale.Ffd12.Unit : (int?)null
			};
		}

		/// <summary>
		/// Parses a marking code of the form code###tag:value|||tag:value. For example,
		/// "ABC###1262:030|||2000:XYZ" gives markingCode "ABC" and req.Code "030". Tag 2000 is
		/// ignored here because markingCode is already non-empty. It returns false with both
		/// outputs null when there is no marking code or no '###'.
		/// </summary>
		private static bool GetRms55536OsuTags(ChequeSale sale, out IndustryRequisite req, out string markingCode)
		{
			req = null;
			markingCode = null;
			if (string.IsNullOrEmpty(sale.Ffd12?.MarkingCode))
			{
				return false;
			}

			string osu = sale.Ffd12.MarkingCode;
			// Only the first '###' counts, so any later '###' stays inside the tag text.
			int indexOfOsu = osu.IndexOf("###", StringComparison.CurrentCulture);
			if (indexOfOsu == -1)
			{
				return false;
			}

			// если МКо маркировки найден, то обрезаем и записываем в переменную
			markingCode = osu.Substring(0, indexOfOsu);
			// убираем ### с начала
			osu = osu.Remove(0, indexOfOsu);
			// Together with the Remove above, this drops everything up to and including the first
			// '###', leaving only the tag list.
			osu = osu.Remove(0, 3);
			// StringSplitOptions.None keeps empty pieces, and the check below skips them because
			// their code is empty.
			string[] osuArray = osu.Split(new[] { "|||" }, StringSplitOptions.None);
			// По умолчанию свойства имеют значения null
			req = new IndustryRequisite();
			foreach (string item in osuArray)
			{
				string tagCode = string.Empty;
				string tagValue = string.Empty;
				bool isEscaped = false;
				bool isValueParse = false;
				// In this per-character scan, a backslash makes the next character literal, so an
				// escaped ':' or '\' is kept. The first unescaped ':' switches from code to value,
				// and any later unescaped ':' is dropped. A trailing lone backslash is discarded.
				foreach (char c in item)
				{
					if (!isEscaped && c == '\\')
					{
						isEscaped = true;
						continue;
					}

					if (!isEscaped && c == ':')
					{
						isValueParse = true;
						continue;
					}

					if (isEscaped)
					{
						isEscaped = false;
					}

					if (isValueParse)
					{
						tagValue += c.ToString();
					}
					else
					{
						tagCode += c.ToString();
					}
				}

				// Pieces with no code, no value or a non-integer code are skipped. A repeated
				// requisite tag overwrites the earlier value.
				if (string.IsNullOrEmpty(tagCode) || string.IsNullOrEmpty(tagValue) || !int.TryParse(tagCode, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out int fiscalCode))
				{
					continue;
				}

				switch (fiscalCode)
				{
					case (int)FiscalTags.IndustryRequisiteCode:
						req.Code = tagValue;
						break;
					case (int)FiscalTags.IndustryRequisiteDocumentDate:
						req.DocumentDate = tagValue;
						break;
					case (int)FiscalTags.IndustryRequisiteDocumentNumber:
						req.DocumentNumber = tagValue;
						break;
					case (int)FiscalTags.IndustryRequisiteRequisiteValue:
						req.RequisiteValue = tagValue;
						break;
					case (int)FiscalTags.MarkingCode:
						// Tag 2000 supplies the marking code only when nothing came before '###',
						// and only its first occurrence is kept.
						if (string.IsNullOrEmpty(markingCode))
						{
							markingCode = tagValue;
						}

						break;
				}
			}

			return true;
		}

		private static int? ToApiItemCategory(this ChequeSale sale)
		{
			// Anything TryParse rejects, such as null, empty or non-numeric text, gives null. The
			// Number style also accepts signs, surrounding spaces and invariant thousands
			// separators, so "1,000" gives 1000.
			if (!int.TryParse(sale.ItemCategory, NumberStyles.Number, CultureInfo.InvariantCulture, out int itemCategory))
			{
				return null;
			}

			return itemCategory;
		}

		/// <summary>
		/// Maps each known transfer type one-to-one onto PaymentMethod codes 1 to 7. Any other
		/// value, including an undefined enum value, throws DeviceException.
		/// </summary>
		private static int? ToApiTransferType(this ChequeSale sale)
		{
			switch (sale.TransferType)
			{
				case ChequeTransferType.FullPrepayment:
					return PaymentMethod.FullPrepayment;
				case ChequeTransferType.PartialPrepayment:
					return PaymentMethod.PartialPrepayment;
				case ChequeTransferType.AdvancePay:
					return PaymentMethod.AdvancePay;
				case ChequeTransferType.FullPay:
					return PaymentMethod.FullPay;
				case ChequeTransferType.PartialPayAndCredit:
					return PaymentMethod.PartialPayAndCredit;
				case ChequeTransferType.Credit:
					return PaymentMethod.Credit;
				case ChequeTransferType.CreditPayment:
					return PaymentMethod.CreditPayment;
				default:
					throw new DeviceException($"Unknown TransferType: {sale.TransferType}");
			}
		}

		private static decimal? ToApiVat(this ChequeSale sale)
		{
			// Looks up the tax item by TaxId when the sale has one, otherwise by equal percent,
			// calculated flag and taxable flag. The first match wins.
			var item = !string.IsNullOrEmpty(sale.TaxId)
				? CashRegister.TaxItems.FirstOrDefault(i => i.TaxId == sale.TaxId)
				: CashRegister.TaxItems.FirstOrDefault(i =>
					i.TaxPercent == sale.Vat && i.IsCalculated == sale.IsCalculated &&
					i.IsTaxable == sale.IsTaxable);

			// When no item matches, the DeviceException quotes the TaxId if one was given,
			// otherwise the VAT rate.
			if (item == null)
			{
				if (!string.IsNullOrEmpty(sale.TaxId))
				{
					throw new DeviceException(CloudKassirResources.ErrorTaxIdNotFoundFormat, sale.TaxId);
				}

				throw new DeviceException(CloudKassirResources.ErrorVatRateNotFoundFormat, sale.Vat);
			}

			// For example, a tax item with TaxId "20" yields 20, and "none" yields null.
			if (TaxIdToApiMapping.TryGetValue(item.TaxId, out var apiVat))
			{
				return apiVat;
			}

			throw new InvalidOperationException("Unknown taxId: " + item.TaxId);
		}
	}
}
