/*
 * Backs the serve-sticker settings window with ReactiveUI: the source generator turns each
 * [Reactive] field into a notifying property and each [ReactiveCommand] method into an XxxCommand,
 * which the view and the tests execute. LoadConfig fills the scanner list from the serial ports
 * and restores the saved scanner and test number from the JSON file at ConfigPath; SaveConfig
 * writes them back. Each check command sets a state and message pair for the scanner, the printer
 * or push sending. The product group list is recomputed whenever the search text changes.
 */
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.App.Interfaces;
using Plugin.App.Models;
using Plugin.App.Services;
using Plugin.Sdk.Wpf.Controls;
using ReactiveUI;
using ReactiveUI.SourceGenerators;

namespace Plugin.App.Wpf.ViewModels
{
    public partial class ServeStickerConfiguratorViewModel : ReactiveObject
    {
        private readonly IDeviceService deviceService;
        private readonly IStickPrinterService stickPrinterService;
        private readonly IPushWooshService pushWooshService;
        private readonly GeneralConstantsService constants;
        private readonly ObservableAsPropertyHelper<IEnumerable<string>> productGroupList;

        /// <summary>
        /// LoadConfig sets this true once the settings are loaded; SaveConfig and Close set it
        /// false.
        /// </summary>
        [Reactive] private bool _windowActive;
        [Reactive] private string[] _scanners;
        [Reactive] private string _selectedScanner;
        [Reactive] private string _testPhoneNumber;
        [Reactive] private string _groupSearchStr;
        [Reactive] private string _scannerStatusMessage;
        [Reactive] private StatusState _scannerStatusState;
        [Reactive] private string _printerStatusMessage;
        [Reactive] private StatusState _printerStatusState;
        [Reactive] private string _sendStatusMessage;
        [Reactive] private StatusState _sendStatusState;

        public ServeStickerConfiguratorViewModel(
            IDeviceService deviceService,
            IStickPrinterService stickPrinterService,
            IPushWooshService pushWooshService,
            IProductGroupService productGroupService,
            GeneralConstantsService constants)
        {
            this.deviceService = deviceService;
            this.stickPrinterService = stickPrinterService;
            this.pushWooshService = pushWooshService;
            this.constants = constants;
            // WhenAnyValue emits the current search text at once, null at first, so the list holds
            // every group right after construction; each later change of GroupSearchStr calls
            // GetProductGroups again.
            productGroupList = this
                .WhenAnyValue(x => x.GroupSearchStr)
                .Select(productGroupService.GetProductGroups)
                .ToProperty(this, x => x.ProductGroupListBindable);
        }

        public IEnumerable<string> ProductGroupListBindable => productGroupList.Value;

        [ReactiveCommand]
        private void LoadConfig()
        {
            Scanners = deviceService.GetScanners();
            // Without a saved file, the selected scanner and test number keep their current
            // values.
            if (File.Exists(constants.ConfigPath))
            {
                var config = JsonConvert.DeserializeObject<ServeStickerConfig>(File.ReadAllText(constants.ConfigPath));
                SelectedScanner = config.Scanner;
                TestPhoneNumber = config.TestPhoneNumber;
            }

            // Set last, so anything reacting to WindowActive already sees the loaded values.
            WindowActive = true;
        }

        [ReactiveCommand]
        private void SaveConfig()
        {
            var config = new ServeStickerConfig { Scanner = SelectedScanner, TestPhoneNumber = TestPhoneNumber };
            // Creates the ServeSticker folder on the first save; WriteAllText alone would fail
            // while it is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(constants.ConfigPath));
            File.WriteAllText(constants.ConfigPath, JsonConvert.SerializeObject(config));
            WindowActive = false;
        }

        [ReactiveCommand]
        private void Close() => WindowActive = false;

        [ReactiveCommand]
        private void CheckScanner()
        {
            // With no scanner selected, the check short-circuits to unavailable without touching
            // any port.
            var available = SelectedScanner != null && deviceService.CheckScanner(SelectedScanner);
            ScannerStatusState = available ? StatusState.Success : StatusState.Error;
            ScannerStatusMessage = available ? "Сканер доступен" : "Сканер недоступен";
        }

        [ReactiveCommand]
        private void CheckPrinter()
        {
            // Print returns nothing to check, so success is reported whenever it returns without
            // throwing.
            stickPrinterService.Print("Тест");
            PrinterStatusState = StatusState.Success;
            PrinterStatusMessage = "Стикер напечатан";
        }

        [ReactiveCommand]
        private async Task SendTestMessage()
        {
            bool sent;
            try
            {
                // A blank number counts as not sent, and no request is made; a network failure, a
                // timeout or an unreadable reply is caught below and is also reported as not sent.
                sent = !string.IsNullOrWhiteSpace(TestPhoneNumber)
                    && await pushWooshService.SendMessage(TestPhoneNumber, "Тест");
            }
            catch
            {
                sent = false;
            }

            SendStatusState = sent ? StatusState.Success : StatusState.Error;
            SendStatusMessage = sent ? "Отправлено" : "Не отправлено";
        }

        /// <summary>
        /// The Show...Info commands overwrite the same message property as the matching check and
        /// leave its state as it was, so the message shown is from whichever of the two ran last.
        /// </summary>
        [ReactiveCommand]
        private void ShowScannerInfo() => ScannerStatusMessage = "Открывает порт сканера";

        [ReactiveCommand]
        private void ShowPrinterInfo() => PrinterStatusMessage = "Печатает тестовый стикер";

        [ReactiveCommand]
        private void ShowSendInfo() => SendStatusMessage = "Шлёт сообщение на номер";
    }
}
