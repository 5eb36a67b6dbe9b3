// Stand-in for the CloudKassir web API: the cloud cash register behind it. It checks receipts and
// corrections, keeps them queued for the processing delay, then fiscalizes them in the order they
// came; and it checks marking codes.
namespace CloudKassirApi;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

public sealed class Document {
    public string Id { get; init; }
    public bool IsCorrection { get; init; }
    public JsonObject Request { get; init; }
    public DateTime Accepted { get; init; }

    /// <summary>
    /// Null while the document is queued.
    /// </summary>
    public JsonObject Fiscal { get; set; }
}

public sealed class Kkt {
    private static readonly string[] ReceiptTypes = { "Income", "IncomeReturn", "Expense", "ExpenseReturn" };

    private readonly TimeSpan delay;
    private readonly string fnSerialNumber;
    private readonly string deviceNumber;
    private readonly Dictionary<string, string> idsByRequestId = new();
    private int documentNumber;

    public Kkt(TimeSpan delay, string fnSerialNumber, string deviceNumber) {
        this.delay = delay;
        this.fnSerialNumber = fnSerialNumber;
        this.deviceNumber = deviceNumber;
    }

    /// <summary>
    /// Every document accepted, in the order it came.
    /// </summary>
    public List<Document> Documents { get; } = new();

    /// <summary>
    /// A repeated request id gets the first document's id back and registers nothing new.
    /// </summary>
    public JsonObject Register(JsonObject request, string requestId, bool correction) {
        lock (Documents) {
            if (!string.IsNullOrEmpty(requestId) && idsByRequestId.TryGetValue(requestId, out var knownId))
                return Accepted(knownId);

            var receipt = Body(request, correction);
            var error = CheckInn(correction ? receipt?["OrganizationInn"] : request["Inn"])
                ?? (correction || ReceiptTypes.Contains((string)request["Type"]) ? null : $"Неизвестный тип чека: {request["Type"]}")
                ?? CheckItemsAndAmounts(receipt);
            if (error != null)
                return Refused(error);

            var document = new Document {
                Id = Guid.NewGuid().ToString("N"),
                IsCorrection = correction,
                Request = request,
                Accepted = DateTime.Now,
            };
            Documents.Add(document);
            if (!string.IsNullOrEmpty(requestId))
                idsByRequestId[requestId] = document.Id;
            return Accepted(document.Id);
        }
    }

    public JsonObject Status(JsonObject request, bool correction) {
        lock (Documents) {
            var document = Find(request, correction);
            return new JsonObject {
                ["Success"] = true,
                ["Model"] = document == null ? "NotFound" : document.Fiscal == null ? "Queued" : "Processed",
            };
        }
    }

    public JsonObject Get(JsonObject request, bool correction) {
        lock (Documents) {
            var document = Find(request, correction);
            if (document == null)
                return Refused($"Документ {request["Id"]} не найден");
            if (document.Fiscal == null)
                return Refused($"Документ {document.Id} ещё в очереди");

            var fiscal = document.Fiscal;
            if (correction) {
                var model = (JsonObject)Body(document.Request, correction).DeepClone();
                foreach (var name in new[] { "DeviceNumber", "DocumentNumber", "FiscalNumber", "FiscalSign", "SessionCheckNumber", "SessionNumber" })
                    model[name] = fiscal[name].DeepClone();
                return new JsonObject { ["Success"] = true, ["Model"] = model };
            }

            var receipt = (JsonObject)Body(document.Request, correction).DeepClone();
            var additionalData = (JsonObject)fiscal.DeepClone();
            additionalData["Id"] = document.Id;
            additionalData["SessionCheckNumber"] = fiscal["SessionCheckNumber"].ToString();
            receipt["AdditionalData"] = additionalData;
            return new JsonObject { ["Success"] = true, ["Model"] = receipt };
        }
    }

    /// <summary>
    /// A GS1 mark: "01", a 14-digit GTIN whose check digit is right, "21", a serial.
    /// </summary>
    public static JsonObject ValidateMark(JsonObject request) {
        var code = (string)request["MarkCode"];
        var error = CheckInn(request["Inn"]) ?? (string.IsNullOrEmpty(code) ? "Не задан код маркировки" : null);
        if (error != null)
            return Refused(error);

        string problem = null;
        if (code.Length < 19 || !code.StartsWith("01") || !code.Substring(2, 14).All(c => c is >= '0' and <= '9') || code.Substring(16, 2) != "21")
            problem = "Код маркировки не в формате GS1: 01, GTIN из 14 цифр, 21, серийный номер";
        else if (GtinCheckDigit(code.Substring(2, 13)) != code[15] - '0')
            problem = "Неверная контрольная цифра GTIN";
        return new JsonObject { ["Success"] = true, ["IsValid"] = problem == null, ["Message"] = problem };
    }

    /// <summary>
    /// Weights 3 and 1 alternate from the digit beside the check digit.
    /// </summary>
    private static int GtinCheckDigit(string digits) {
        var sum = digits.Reverse().Select((c, i) => (c - '0') * (i % 2 == 0 ? 3 : 1)).Sum();
        return (10 - sum % 10) % 10;
    }

    private Document Find(JsonObject request, bool correction) {
        FiscalizeDue();
        var id = (string)request["Id"];
        return Documents.FirstOrDefault(document => document.Id == id && document.IsCorrection == correction);
    }

    /// <summary>
    /// Documents whose delay has passed are fiscalized in the order they came, so their numbers
    /// follow that order.
    /// </summary>
    private void FiscalizeDue() {
        // Documents are fiscalized here only when a Status or Get request comes after the fixed
        // delay. FiscalSign is four bytes of a SHA-256 hash over the serial number, document
        // number, time and request. In a real register the fiscal drive computes the sign itself.
        foreach (var document in Documents.Where(document => document.Fiscal == null && DateTime.Now - document.Accepted >= delay)) {
            documentNumber++;
            var dateTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            var amount = Total((JsonArray)Body(document.Request, document.IsCorrection)["Items"]);
            var signed = Encoding.UTF8.GetBytes($"{fnSerialNumber}|{documentNumber}|{dateTime}|{document.Request.ToJsonString()}");
            document.Fiscal = new JsonObject {
                ["DocumentNumber"] = documentNumber,
                ["SessionNumber"] = 1,
                ["SessionCheckNumber"] = documentNumber,
                ["FiscalSign"] = BitConverter.ToUInt32(SHA256.HashData(signed), 0).ToString(),
                ["DateTime"] = dateTime,
                ["FiscalNumber"] = fnSerialNumber,
                ["DeviceNumber"] = deviceNumber,
                ["Amount"] = amount,
            };
        }
    }

    private static string CheckInn(JsonNode inn) {
        var value = inn?.ToString() ?? string.Empty;
        return value.Length is 10 or 12 && value.All(c => c is >= '0' and <= '9')
            ? null
            : $"ИНН «{value}» должен состоять из 10 или 12 цифр";
    }

    /// <summary>
    /// Each item's amount is its price times its quantity, rounded to kopecks; the payments add up
    /// to the items' total.
    /// </summary>
    private static string CheckItemsAndAmounts(JsonObject receipt) {
        if (receipt?["Items"] is not JsonArray { Count: > 0 } items)
            return "Чек не содержит позиций";

        foreach (var item in items) {
            decimal price = Number(item["Price"]), quantity = Number(item["Quantity"]), amount = Number(item["Amount"]);
            if (Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero) != amount)
                return $"Сумма позиции «{item["Label"]}» {amount} не равна цене {price}, умноженной на количество {quantity}";
        }

        var total = Total(items);
        var amounts = receipt["Amounts"];
        var paid = new[] { "Cash", "Electronic", "AdvancePayment", "Credit", "Provision" }.Sum(name => Number(amounts?[name]));
        return paid == total ? null : $"Сумма оплат {paid:0.00} не равна сумме позиций {total:0.00}";
    }

    /// <summary>
    /// The receipt or correction that a request carries.
    /// </summary>
    private static JsonObject Body(JsonObject request, bool correction) =>
        request[correction ? "CorrectionReceiptData" : "CustomerReceipt"] as JsonObject;

    private static decimal Total(JsonArray items) => items.Sum(item => Number(item["Amount"]));

    private static decimal Number(JsonNode node) => node?.GetValue<decimal>() ?? 0;

    private static JsonObject Accepted(string id) => new() { ["Success"] = true, ["Model"] = new JsonObject { ["Id"] = id } };

    private static JsonObject Refused(string message) => new() { ["Success"] = false, ["Message"] = message };
}
