/*
 * Runs the stub web API from Program.Build on a free loopback port, with fixed credentials and a
 * queue delay. It gives tests the base URL and the same Kkt instance that the routes use, so a
 * test can read every document a device sent. Settings builds a settings card from
 * CashRegisterFactory's default card, with its four string settings pointed at this server.
 * StartDevice creates a device from that card and calls Setup on it. Sale and Cheque build cash
 * cheques whose sums agree. Dispose stops the server; as a class fixture, xUnit does that once
 * after all tests of the class.
 */
namespace Brarovo.Front.Api.CloudKassir.Tests;

using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Devices;
using CloudKassirApi;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// The web API's replacement on a free loopback port, and the device set up against it as the
/// host would do it from the settings card.
/// </summary>
public sealed class ApiServer : IDisposable {
    /// <summary>
    /// Build base64-encodes "login:password" as UTF-8, so these Cyrillic values match the Basic
    /// header only if the device encodes them the same way. TaxpayerId has 10 digits and so passes
    /// the server's INN check.
    /// </summary>
    public const string Login = "кассир";
    public const string Password = "пароль";
    public const string TaxpayerId = "7707083893";

    private readonly WebApplication app;

    public ApiServer() : this(1) {
    }

    /// <summary>
    /// The public constructor passes 1, so each document stays queued for one second. The value is
    /// written with the invariant culture, so it reads as "1" or "0.5" on any machine and never as
    /// "0,5".
    /// </summary>
    internal ApiServer(double delaySeconds) {
        // Port 0 lets the OS pick a free port. Because --urls is given, Build does not fall back
        // to its fixed port 5080.
        app = Program.Build(new[] {
            "--urls", "http://127.0.0.1:0", "--Login", Login, "--Password", Password,
            "--Delay", delaySeconds.ToString(CultureInfo.InvariantCulture), "--Logging:LogLevel:Default", "Warning",
        });
        // The server must have started before app.Urls reports the port it actually bound.
        app.StartAsync().GetAwaiter().GetResult();
        BaseUrl = app.Urls.Single() + "/api/v5/";
        // This is the singleton that the routes write to, so Kkt.Documents shows the server's own
        // state.
        Kkt = app.Services.GetRequiredService<Kkt>();
    }

    public string BaseUrl { get; }
    public Kkt Kkt { get; }

    /// <summary>
    /// The defaults match the server. A test passes a wrong password, another URL or a short INN to
    /// provoke a refusal. The OFD version, payment types and tax items come unchanged from the
    /// factory's default card.
    /// </summary>
    public CashRegisterSettings Settings(string password = Password, string apiBaseUrl = null, string taxpayerId = TaxpayerId) {
        var card = (CashRegisterSettings)new CashRegisterFactory().DefaultDeviceSettings;
        return new CashRegisterSettings {
            FactoryCode = card.FactoryCode,
            Description = card.Description,
            Autorun = true,
            Settings = new List<DeviceSetting> {
                new DeviceStringSetting { Name = "ApiBaseUrl", Value = apiBaseUrl ?? BaseUrl },
                new DeviceStringSetting { Name = "Login", Value = Login },
                new DeviceStringSetting { Name = "Password", Value = password },
                new DeviceStringSetting { Name = "TaxpayerId", Value = taxpayerId },
            },
            OfdProtocolVersion = card.OfdProtocolVersion,
            FiscalRegisterPaymentTypes = card.FiscalRegisterPaymentTypes,
            FiscalRegisterTaxItems = card.FiscalRegisterTaxItems,
        };
    }

    /// <summary>
    /// A device created by the factory and started by Setup, as Autorun does it.
    /// </summary>
    public IFfdCashRegister StartDevice(string taxpayerId = TaxpayerId) {
        var settings = Settings(taxpayerId: taxpayerId);
        var device = (IFfdCashRegister)new CashRegisterFactory().Create(Guid.NewGuid(), settings);
        // Setup gets the same settings that Create received, which is the step that starts the
        // device.
        device.Setup(settings);
        return device;
    }

    /// <summary>
    /// For the server's item check, price × amount must round to sum: for example 500 × 1 = 500.
    /// TaxId defaults to "20" and the transfer type to FullPay.
    /// </summary>
    public static ChequeSale Sale(string name, decimal price, decimal amount, decimal sum, string taxId = "20") =>
        new() { Name = name, Price = price, Amount = amount, Sum = sum, TaxId = taxId, TransferType = ChequeTransferType.FullPay };

    public static ChequeTask Cheque(decimal cash, params ChequeSale[] sales) => Cheque(new ChequeTask(), cash, sales);

    /// <summary>
    /// The generic form fills an Ffd11CorrectionTask with the same cheque fields, so corrections
    /// and sales are built alike.
    /// </summary>
    public static T Cheque<T>(T task, decimal cash, params ChequeSale[] sales)
        where T : ChequeTask {
        task.OrderNumber = 17;
        task.TaxationSystem = TaxationSystem.Osn;
        task.Sales = sales.ToList();
        task.CashPayment = cash;
        task.CreditSum = 0;
        task.PrepaymentSum = 0;
        task.ConsiderationSum = 0;
        task.RoundSum = 0;
        // ResultSum is the total of the sales' sums; for one sale of 500 it is 500. The cash
        // argument is set separately, and all other sums are 0.
        task.ResultSum = sales.Sum(sale => sale.Sum);
        task.CashierName = "Иванова";
        return task;
    }

    public void Dispose() => app.StopAsync().GetAwaiter().GetResult();
}
