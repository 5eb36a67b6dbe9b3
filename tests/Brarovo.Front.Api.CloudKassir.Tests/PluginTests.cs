/*
 * Checks the plug-in and the factory without touching a server: loading without a licence only
 * logs a warning, and the factory's default settings card lists the connection settings, OFD
 * versions, payment types and tax ids. A device made from that card keeps its id and starts
 * stopped. Commands with nothing to do return empty results at once, while unsupported ones throw
 * DeviceException with one of two messages, or NotSupportedException. Each test calls Host.Begin
 * first so the captured log starts empty.
 */
namespace Brarovo.Front.Api.CloudKassir.Tests;

using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Exceptions;
using System;
using System.Linq;
using Xunit;

public class PluginTests {
    [Fact]
    public void PluginLogsTheLicenceRefusalAndStaysLoaded() {
        var host = Host.Begin();

        var plugin = new Plugin();
        // Disposing twice must neither throw nor log anything more; the log holds exactly the two
        // registration lines.
        plugin.Dispose();
        plugin.Dispose();

        Assert.Equal("INFO Registering CloudKassir plugin...", host.Lines[0]);
        Assert.Equal("WARN No licence for the cash register factory 'CloudKassir'.", host.Lines[1]);
        Assert.Equal(2, host.Lines.Count);
    }

    [Fact]
    public void SettingsCardListsTheSettingsAndCreatesADevice() {
        Host.Begin();
        var factory = new CashRegisterFactory();

        var card = (CashRegisterSettings)factory.DefaultDeviceSettings;

        Assert.Equal("CloudKassir", card.Description);
        Assert.Equal(new[] { "ApiBaseUrl", "Login", "Password", "TaxpayerId" }, card.Settings.Select(setting => setting.Name));
        Assert.Equal(new[] { "Адрес API", "Логин", "Пароль", "Идентификатор налогоплательщика" }, card.Settings.Select(setting => setting.Label));
        // The first setting, ApiBaseUrl, defaults to the CloudKassir v5 API address.
        Assert.Equal("https://kabinet.cloudkassir.ru/api/v5/", ((DeviceStringSetting)card.Settings[0]).Value);
        Assert.Equal("Версия протокола ОФД", card.OfdProtocolVersion.Label);
        Assert.Equal(new[] { "1.05", "1.1", "1.2" }, card.OfdProtocolVersion.Values.Select(value => value.Name));
        // Of the three OFD versions, only 1.2 is marked as the default.
        Assert.Equal("1.2", card.OfdProtocolVersion.Values.Single(value => value.IsDefault).Name);
        Assert.Equal(new[] { "наличными", "картой", "предоплатой", "привилегией", "встречное представление" }, card.FiscalRegisterPaymentTypes.Select(type => type.Name));
        // The six tax ids include "120", which the device tests send as Vat 120, and "none"
        // alongside the numeric rates.
        Assert.Equal(new[] { "0", "10", "20", "110", "120", "none" }, card.FiscalRegisterTaxItems.Select(item => item.TaxId));

        var deviceId = Guid.NewGuid();
        // A device built from the card keeps the given id and stays stopped until Setup is called;
        // a null settings argument is refused with ArgumentNullException.
        var device = factory.Create(deviceId, card);

        Assert.Equal(deviceId, device.DeviceId);
        Assert.Equal(State.Stopped, device.GetDeviceInfo().State);
        Assert.Equal("Остановлено", device.GetDeviceInfo().Comment);
        Assert.Throws<ArgumentNullException>(() => factory.Create(deviceId, null));
    }

    [Fact]
    public void DriverInfoAndNoOpCommandsAnswerAtOnce() {
        Host.Begin();
        var factory = new CashRegisterFactory();
        var device = factory.Create(Guid.NewGuid(), (CashRegisterSettings)factory.DefaultDeviceSettings);

        var info = device.GetQueryInfo();
        // Query info mirrors the card: its five payment types match the card's five, the "120" tax
        // item carries its display name, and no extra commands are offered.
        Assert.Equal(5, info.PaymentTypesInfo.Count);
        Assert.Equal("НДС 20/120%", info.TaxesInfo.Single(item => item.TaxId == "120").Name);
        Assert.Empty(info.SupportedCommands);

        var parameters = device.GetCashRegisterDriverParameters();
        // Text printing is reported as unavailable even though a font width of 42 is given, and
        // custom duplicate checks are reported as supported.
        Assert.False(parameters.CanPrintText);
        Assert.Equal(42, parameters.Font0Width);
        Assert.True(parameters.IsCustomDuplicateCheckSupported);

        // These calls succeed on a device that was never set up, and each returns a result with no
        // session and no cash update.
        foreach (var result in new[] {
            device.GetCashRegisterData(),
            device.DoXReport(new XReportTask(), null, null),
            device.DoZReport(null, new ZReportTask(), null, null),
            device.DoOpenSession(new OpenSessionTask(), null, null),
            device.PrintText(new PrintTextTask(), null),
        }) {
            Assert.Null(result.Session);
            Assert.False(result.CashIsMoneyUpdated);
        }
        Assert.NotNull(device.GetCashRegisterStatus(new GetCashRegisterStatusTask()));
        device.OpenDrawer(null, null);
        // After OpenDrawer, IsDrawerOpened reports true without any server involved.
        Assert.True(device.IsDrawerOpened());
    }

    [Fact]
    public void UnsupportedCommandsAreRefused() {
        Host.Begin();
        var factory = new CashRegisterFactory();
        var device = (CashRegister)factory.Create(Guid.NewGuid(), (CashRegisterSettings)factory.DefaultDeviceSettings);

        // Pay-in and pay-out share one message and the other refused commands share another; FFD
        // 1.0 correction and fiscal tag queries throw NotSupportedException instead.
        const string payInOut = "Внесения и выплаты наличных ККТ не поддерживаются";
        const string unsupported = "Запрошенная операция не поддерживается";
        Assert.Equal(payInOut, Assert.Throws<DeviceException>(() => device.DoPayIn(new PayInTask(), null, null)).Message);
        Assert.Equal(payInOut, Assert.Throws<DeviceException>(() => device.DoPayOut(new PayOutTask(), null, null)).Message);
        Assert.Equal(unsupported, Assert.Throws<DeviceException>(() => device.DirectIo(new DirectIoTask(), null)).Message);
        Assert.Equal(unsupported, Assert.Throws<DeviceException>(() => device.DoBillCheque(new BillTask(), null)).Message);
        Assert.Equal(unsupported, Assert.Throws<DeviceException>(() => device.CustomerDisplayIdle(TimeSpan.FromSeconds(1))).Message);
        Assert.Equal(unsupported, Assert.Throws<DeviceException>(() => device.CustomerDisplayText(new CustomerDisplayTextTask())).Message);
        Assert.Throws<NotSupportedException>(() => device.DoFfd10Correction(new Ffd10CorrectionTask(), null, null));
        Assert.Throws<NotSupportedException>(() => device.GetDocumentFiscalTags(new GetFiscalTagsTask(), null));
    }
}
