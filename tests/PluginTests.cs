using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using Plugin.App.Services;
using Plugin.App.Wpf.ViewModels;
using Plugin.Sdk.Wpf.Controls;
using Resto.Front.Api;
using Xunit;

namespace Plugin.Tests;

public class PluginTests
{
    private const string Url = "http://127.0.0.1:18391/json/1.3/";
    private static readonly StringWriter Output = new StringWriter();

    static PluginTests()
    {
        // On Linux, .NET's ApplicationData folder follows XDG_CONFIG_HOME, so config.json lands in
        // a fresh temporary directory for each test run.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        Environment.SetEnvironmentVariable("PUSHWOOSH_URL", Url);
        Environment.SetEnvironmentVariable("PUSHWOOSH_APPLICATION", "APP-1");
        Environment.SetEnvironmentVariable("PUSHWOOSH_TOKEN", "token");
        // Uses the same URL, application code and token as the environment variables, so requests
        // from the service get status_code 200.
        PushMessageApi.Start(Url, "APP-1", "token");
        PluginContext.GroupsFile = Path.GetTempFileName();
        File.WriteAllLines(PluginContext.GroupsFile, new[] { "Pizza", "Juice", "Pie" });
        // The printer service and the push stub both write to the console, so tests assert on this
        // shared writer with Contains.
        Console.SetOut(Output);
    }

    /// <summary>
    /// Builds a view model like a fresh plug-in would. GeneralConstantsService is registered here
    /// because EntryPointWpfV8.PreBuild registers the constants type only on the entry-point path,
    /// and this path skips it.
    /// </summary>
    private static ServeStickerConfiguratorViewModel NewViewModel()
    {
        var builder = new ContainerBuilder();
        new FrontPlugin().Configuration(builder);
        builder.RegisterType<GeneralConstantsService>().SingleInstance();
        return builder.Build().Resolve<ServeStickerConfiguratorViewModel>();
    }

    [Fact]
    public void StartsAndStops()
    {
        // The entry point's constructor runs the plug-in, which must leave exactly one entry in
        // the host's plugins menu; Dispose must remove it again.
        var entryPoint = new EntryPoint();
        Assert.Single(PluginContext.PluginsMenu);
        entryPoint.Dispose();
        Assert.Empty(PluginContext.PluginsMenu);
    }

    [Fact]
    public async Task SavesAndLoadsSettings()
    {
        var viewModel = NewViewModel();
        // The file may not exist yet on this first load, so only WindowActive is checked.
        await viewModel.LoadConfigCommand.Execute();
        Assert.True(viewModel.WindowActive);
        viewModel.SelectedScanner = "COM3";
        viewModel.TestPhoneNumber = "+7999";
        await viewModel.SaveConfigCommand.Execute();
        Assert.False(viewModel.WindowActive);
        // A new view model holds nothing in memory, so the values checked below must come from the
        // saved file.
        viewModel = NewViewModel();
        await viewModel.LoadConfigCommand.Execute();
        Assert.Equal("COM3", viewModel.SelectedScanner);
        Assert.Equal("+7999", viewModel.TestPhoneNumber);
        await viewModel.CloseCommand.Execute();
        Assert.False(viewModel.WindowActive);
    }

    [Fact]
    public async Task ScannerCheckFailsOnAMissingPort()
    {
        var viewModel = NewViewModel();
        await viewModel.ShowScannerInfoCommand.Execute();
        Assert.NotEmpty(viewModel.ScannerStatusMessage);
        // Opening a port name that cannot exist throws, which DeviceService turns into an Error
        // state.
        viewModel.SelectedScanner = "/dev/no-such-port";
        await viewModel.CheckScannerCommand.Execute();
        Assert.Equal(StatusState.Error, viewModel.ScannerStatusState);
    }

    [Fact]
    public async Task PrinterCheckPrintsASticker()
    {
        var viewModel = NewViewModel();
        await viewModel.CheckPrinterCommand.Execute();
        Assert.Equal(StatusState.Success, viewModel.PrinterStatusState);
        // The trailing newline matches the test text followed by the timestamp line that
        // StickPrinterService appends.
        Assert.Contains("Тест\n", Output.ToString());
    }

    [Fact]
    public async Task TestMessageNeedsANumber()
    {
        var viewModel = NewViewModel();
        // With no number set, nothing is sent and the state is Error; with a number, the stub
        // prints the push it received.
        await viewModel.SendTestMessageCommand.Execute();
        Assert.Equal(StatusState.Error, viewModel.SendStatusState);
        viewModel.TestPhoneNumber = "+7888";
        await viewModel.SendTestMessageCommand.Execute();
        Assert.Equal(StatusState.Success, viewModel.SendStatusState);
        Assert.Contains("Push to +7888: Тест", Output.ToString());
    }

    [Fact]
    public void SearchesGroupsIgnoringCase()
    {
        var viewModel = NewViewModel();
        // The groups file holds three names; the search "pI" then keeps Pizza and Pie, case
        // ignored and file order kept.
        Assert.Equal(3, viewModel.ProductGroupListBindable.Count());
        viewModel.GroupSearchStr = "pI";
        Assert.Equal(new[] { "Pizza", "Pie" }, viewModel.ProductGroupListBindable);
    }
}
