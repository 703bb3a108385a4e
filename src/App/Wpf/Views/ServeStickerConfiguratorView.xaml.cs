/*
 * Connects a ServeStickerConfiguratorViewModel to its XAML controls through ReactiveUI bindings.
 * The bindings are created each time the control is activated and released on deactivation.
 * Scanner, printer and test-send each get a status text and state pair plus check and info
 * buttons. The product group tree, the group search box and the phone number input are bound too.
 * Loading the configuration starts from the Loaded event, so ViewModel must be assigned before the
 * control loads.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using Plugin.Sdk.Wpf.Controls;
using Plugin.Sdk.Wpf.Converters;
using Plugin.Sdk.Wpf.Services;
using Plugin.App.Wpf.ViewModels;
using Splat;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Plugin.App.Models;
using DynamicData.Binding;

namespace Plugin.App.Wpf.Views
{
    public partial class ServeStickerConfiguratorView : UserControl, IViewFor<ServeStickerConfiguratorViewModel>
    {
        /// <summary>
        /// Backs the ViewModel property so WPF and ReactiveUI can both set it; it has no default
        /// value, so it stays null until assigned.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(nameof(ViewModel), typeof(ServeStickerConfiguratorViewModel), typeof(ServeStickerConfiguratorView));

        public ServeStickerConfiguratorView()
        {
            InitializeComponent();

            // The bindings are added to the CompositeDisposable that WhenActivated passes in, so
            // deactivation disposes them and reactivation does not stack duplicates.
            this.WhenActivated(BindViewModel);

            // The null-conditional calls skip theming when there is no locator or no
            // ResourceService, instead of throwing.
            Locator.Current?.GetService<ResourceService>()?.SetTheme(Resources);
        }

        public ServeStickerConfiguratorViewModel ViewModel
        {
            get => (ServeStickerConfiguratorViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            // A value of another type throws InvalidCastException here; null passes through.
            set => ViewModel = (ServeStickerConfiguratorViewModel)value;
        }

        private void BindViewModel(CompositeDisposable disposable)
        {
            // The whole inner Control follows WindowActive, shown only while it is true.
            this
                .OneWayBind(ViewModel, vm => vm.WindowActive, v => v.Control.Visibility, new TrueToVisibleConverter())
                .DisposeWith(disposable);

            // Two-way: typing in SendInput updates TestPhoneNumber, and changes from the view
            // model refresh the text box.
            this
                .Bind(ViewModel, vm => vm.TestPhoneNumber, v => v.SendInput.Text)
                .DisposeWith(disposable);
            
            this
                .OneWayBind(ViewModel, vm => vm.Scanners, v => v.ScannerComboBox.ItemsSource)
                .DisposeWith(disposable);

            // Two-way, so a selection made in the combo box reaches SelectedScanner and a change
            // in the view model moves the selection.
            this
                .Bind(ViewModel, vm => vm.SelectedScanner, v => v.ScannerComboBox.SelectedItem)
                .DisposeWith(disposable);

            this
                .OneWayBind(
                    ViewModel,
                    x => x.ScannerStatusMessage,
                    x => x.ScannerStatus.Text)
                .DisposeWith(disposable);

            this
                .OneWayBind(
                    ViewModel,
                    x => x.ScannerStatusState,
                    x => x.ScannerStatus.State)
                .DisposeWith(disposable);

            this
                .OneWayBind(
                    ViewModel,
                    x => x.PrinterStatusMessage,
                    x => x.PrinterStatus.Text)
                .DisposeWith(disposable);

            this
                .OneWayBind(
                    ViewModel,
                    x => x.PrinterStatusState,
                    x => x.PrinterStatus.State)
                .DisposeWith(disposable);

            this
                .OneWayBind(
                    ViewModel,
                    x => x.SendStatusMessage,
                    x => x.SendStatus.Text)
                .DisposeWith(disposable);

            this
                .OneWayBind(
                    ViewModel,
                    x => x.SendStatusState,
                    x => x.SendStatus.State)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, x => x.CheckScannerCommand, x => x.CheckScannerButton)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, x => x.CheckPrinterCommand, x => x.CheckPrinterButton)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, x => x.SendTestMessageCommand, x => x.SendButton)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, x => x.SaveConfigCommand, x => x.ContinueButton)
                .DisposeWith(disposable);

            // Follows SaveConfigCommand.IsExecuting on whichever ViewModel is current and sets the
            // visibility of this whole control through TrueToHiddenConverter while a save runs.
            this.WhenAnyObservable(x => x.ViewModel.SaveConfigCommand.IsExecuting)
                .BindTo(this, x => x.Visibility, null, new TrueToHiddenConverter())
                .DisposeWith(disposable);
            
            this.BindCommand(ViewModel, x => x.CloseCommand, x => x.CloseButton)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, x => x.ShowScannerInfoCommand, x => x.CheckScannerInfoButton)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, x => x.ShowPrinterInfoCommand, x => x.CheckPrinterInfoButton)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, x => x.ShowSendInfoCommand, x => x.SendInfoButton)
                .DisposeWith(disposable);
            
            this.OneWayBind(ViewModel, vm => vm.ProductGroupListBindable, v => v.ProductGroupTreeView.ItemsSource)
                .DisposeWith(disposable);
            
            // Two-way, so each edit in GroupSearchInput updates GroupSearchStr.
            this.Bind(ViewModel, vm => vm.GroupSearchStr, v => v.GroupSearchInput.Text)
                .DisposeWith(disposable);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Execute returns an observable that does nothing until it is subscribed. RunAsync
            // subscribes to it and starts the load. The task is not awaited, so Loaded returns at
            // once. ViewModel must be set by now, or this throws NullReferenceException.
            ViewModel.LoadConfigCommand.Execute().RunAsync(CancellationToken.None);
        }
    }
}
