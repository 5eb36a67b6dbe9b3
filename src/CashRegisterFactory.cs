/*
 * Describes this device type to the host and creates a CashRegister for each device id. The
 * default settings it offers combine the ordered defaults from CloudKassirSettings, a
 * protocol-version choice preset to 1.2, and the same static payment and tax lists that
 * CashRegister reports.
 */
using Brarovo.Front.Api.CloudKassir.Resources;
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.Devices;
using System;
using System.Collections.Generic;

namespace Brarovo.Front.Api.CloudKassir
{
    internal sealed class CashRegisterFactory : ICashRegisterFactory
    {
        /// <summary>
        /// This fixed identifier string is also copied into DefaultDeviceSettings.
        /// </summary>
        public string FactoryCode => "{A692955F-E475-4D6F-8C6E-B704824F61FB}";

        public string Description => CloudKassirResources.FiscalRegisterName;

        /// <summary>
        /// Начальные настройки для устройства.
        /// Отображаются в настройках карточки.
        /// </summary>
        public DeviceSettings DefaultDeviceSettings { get; }

        public CashRegisterFactory()
        {
            // The defaults are built once per factory, so DefaultDeviceSettings returns the same
            // object every time.
            DefaultDeviceSettings = InitDefaultDeviceSettings();
        }

        private DeviceSettings InitDefaultDeviceSettings()
        {
            // The payment and tax lists are the shared static lists, not copies, so they are the
            // same instances that CashRegister.GetQueryInfo returns.
            return new CashRegisterSettings
            {
                FactoryCode = FactoryCode,
                Description = Description,
                Settings = CloudKassirSettings.OrderedDefaultSettings,
                OfdProtocolVersion = new DeviceCustomEnumSetting
                {
                    Name = "OfdProtocolVersion",
                    Label = CloudKassirResources.OfdProtocolVersion,
                    Values = new List<DeviceCustomEnumSettingValue>
                    {
                        new DeviceCustomEnumSettingValue {Name = "1.05", IsDefault = false,  Label = "1.05"},
                        new DeviceCustomEnumSettingValue {Name = "1.1", IsDefault = false, Label = "1.1"},
                        new DeviceCustomEnumSettingValue {Name = "1.2", IsDefault = true, Label = "1.2"},
                    },
                },
                FiscalRegisterPaymentTypes = CashRegister.PaymentTypes,
                FiscalRegisterTaxItems = CashRegister.TaxItems,
            };
        }

        /// <summary>
        /// Создание экземпляра устройства, который будет использоваться на этом компьютере.
        /// </summary>
        public ICashRegister Create(Guid deviceId, CashRegisterSettings settings)
        {
            // Null settings are rejected here as well as in the CashRegister constructor.
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }
            return new CashRegister(deviceId, settings);
        }
    }
}
