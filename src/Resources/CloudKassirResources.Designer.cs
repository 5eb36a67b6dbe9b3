namespace Brarovo.Front.Api.CloudKassir.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой VS-проект.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CloudKassirResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CloudKassirResources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brarovo.Front.Api.CloudKassir.Resources.CloudKassirResources", typeof(CloudKassirResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Адрес API.
        /// </summary>
        internal static string ApiBaseUrl {
            get {
                return ResourceManager.GetString("ApiBaseUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на картой.
        /// </summary>
        internal static string CardPaymentType {
            get {
                return ResourceManager.GetString("CardPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на наличными.
        /// </summary>
        internal static string CashPaymentType {
            get {
                return ResourceManager.GetString("CashPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на встречное представление.
        /// </summary>
        internal static string ConsiderationPaymentType {
            get {
                return ResourceManager.GetString("ConsiderationPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на привилегией.
        /// </summary>
        internal static string CreditPaymentType {
            get {
                return ResourceManager.GetString("CreditPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на https://kabinet.cloudkassir.ru/api/v5/.
        /// </summary>
        internal static string DefaultApiBaseUrl {
            get {
                return ResourceManager.GetString("DefaultApiBaseUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запущено.
        /// </summary>
        internal static string DeviceStartedState {
            get {
                return ResourceManager.GetString("DeviceStartedState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запускается....
        /// </summary>
        internal static string DeviceStartingState {
            get {
                return ResourceManager.GetString("DeviceStartingState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановлено.
        /// </summary>
        internal static string DeviceStoppedState {
            get {
                return ResourceManager.GetString("DeviceStoppedState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Устройство не запущено.
        /// </summary>
        internal static string ErrorDeviceNotStarted {
            get {
                return ResourceManager.GetString("ErrorDeviceNotStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на От сервера получен пустой ответ.
        /// </summary>
        internal static string ErrorEmptyResponse {
            get {
                return ResourceManager.GetString("ErrorEmptyResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не задана надпись для маркированного товара.
        /// </summary>
        internal static string ErrorMarkingCodeNotSpecified {
            get {
                return ResourceManager.GetString("ErrorMarkingCodeNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрошенная операция не поддерживается.
        /// </summary>
        internal static string ErrorOperationNotSupported {
            get {
                return ResourceManager.GetString("ErrorOperationNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка взаимодействия с кассой, истекло время ожидания.
        /// </summary>
        internal static string ErrorOperationTimeout {
            get {
                return ResourceManager.GetString("ErrorOperationTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внесения и выплаты наличных ККТ не поддерживаются.
        /// </summary>
        internal static string ErrorPayInOutNotSupported {
            get {
                return ResourceManager.GetString("ErrorPayInOutNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В фискальном чеке невозможно задать Id для типа оплаты &quot;{0}&quot;.
        /// </summary>
        internal static string ErrorPaymentIdNotFoundFormat {
            get {
                return ResourceManager.GetString("ErrorPaymentIdNotFoundFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрошенный чек не найден на сервере ККТ.
        /// </summary>
        internal static string ErrorReceiptNotFoundOnServer {
            get {
                return ResourceManager.GetString("ErrorReceiptNotFoundOnServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка отправки запроса маркировки: {0}.
        /// </summary>
        internal static string ErrorSendMarkRequestFormat {
            get {
                return ResourceManager.GetString("ErrorSendMarkRequestFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка отправки запроса: {0}.
        /// </summary>
        internal static string ErrorSendRequestFormat {
            get {
                return ResourceManager.GetString("ErrorSendRequestFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на От сервера получены некорректные данные.
        /// </summary>
        internal static string ErrorServerDataFormat {
            get {
                return ResourceManager.GetString("ErrorServerDataFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В фискальном чеке невозможно задать Id для Не облагается налогом &quot;{0}&quot;.
        /// </summary>
        internal static string ErrorTaxIdNotFoundFormat {
            get {
                return ResourceManager.GetString("ErrorTaxIdNotFoundFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В фискальном чеке невозможно задать Id для ставки НДС &quot;{0}&quot;.
        /// </summary>
        internal static string ErrorVatRateNotFoundFormat {
            get {
                return ResourceManager.GetString("ErrorVatRateNotFoundFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на CloudKassir.
        /// </summary>
        internal static string FiscalRegisterName {
            get {
                return ResourceManager.GetString("FiscalRegisterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка HTTP ({0}): {1}.
        /// </summary>
        internal static string HttpErrorFormat {
            get {
                return ResourceManager.GetString("HttpErrorFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Логин.
        /// </summary>
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не облагается налогом.
        /// </summary>
        internal static string NoTaxable {
            get {
                return ResourceManager.GetString("NoTaxable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия протокола ОФД.
        /// </summary>
        internal static string OfdProtocolVersion {
            get {
                return ResourceManager.GetString("OfdProtocolVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка выполнения операции на сервере: {0}.
        /// </summary>
        internal static string OperationErrorFormat {
            get {
                return ResourceManager.GetString("OperationErrorFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль.
        /// </summary>
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на предоплатой.
        /// </summary>
        internal static string PrepaymentPaymentType {
            get {
                return ResourceManager.GetString("PrepaymentPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Идентификатор налогоплательщика.
        /// </summary>
        internal static string TaxpayerId {
            get {
                return ResourceManager.GetString("TaxpayerId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на НДС 0%.
        /// </summary>
        internal static string Vat0 {
            get {
                return ResourceManager.GetString("Vat0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на НДС 10%.
        /// </summary>
        internal static string Vat10 {
            get {
                return ResourceManager.GetString("Vat10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на НДС 10/110%.
        /// </summary>
        internal static string Vat110 {
            get {
                return ResourceManager.GetString("Vat110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на НДС 20/120%.
        /// </summary>
        internal static string Vat120 {
            get {
                return ResourceManager.GetString("Vat120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на НДС 20%.
        /// </summary>
        internal static string Vat20 {
            get {
                return ResourceManager.GetString("Vat20", resourceCulture);
            }
        }
    }
}
