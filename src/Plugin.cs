/*
 * Registers the CloudKassir cash-register factory with the host when the plugin is constructed.
 * Dispose releases the handle that the registration returned.
 */
namespace Brarovo.Front.Api.CloudKassir;

using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

[PluginLicenseModuleId(21067201)]
public sealed class Plugin : IFrontPlugin {
    /// <summary>
    /// Handles are disposed in reverse order of registration. The stack stays empty if registration
    /// failed, and Dispose then does nothing.
    /// </summary>
    private readonly Stack<IDisposable> disposables = new();

    public Plugin() {
        PluginContext.Log.Info("Registering CloudKassir plugin...");

        var cashRegisterFactory = new CashRegisterFactory();
        // A license restriction or registration error is logged as a warning, leaving the plugin
        // loaded with nothing registered. Any other exception propagates out of the constructor.
        try {
            disposables.Push(PluginContext.Operations.RegisterCashRegisterFactory(cashRegisterFactory));
        } catch (LicenseRestrictionException ex) {
            PluginContext.Log.Warn(ex.Message);
            return;
        } catch (PaymentSystemRegistrationException ex) {
            PluginContext.Log.Warn(
                $"CloudKassir plugin registration error, code={cashRegisterFactory.FactoryCode}, description={cashRegisterFactory.Description}, reason: {ex.Message}");
            return;
        }

        PluginContext.Log.Info(
            $"CloudKassir plugin: code={cashRegisterFactory.FactoryCode}, description='{cashRegisterFactory.Description}' was successfully registered on server.");
    }

    public void Dispose() {
        while (disposables.Any())
            disposables.Pop().Dispose();
    }
}
