/*
 * The start through App's own code: a fresh App under a desktop or a single-view lifetime gets a
 * MainWindow or a MainView with a MainViewModel, inside a headless Avalonia session.
 */
using System.Linq;
using System.Reflection;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Data.Core.Plugins;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using Calculator.ViewModels;
using Calculator.Views;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(Calculator.Tests.AppTests))]

namespace Calculator.Tests;

public sealed class AppTests
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    private static App Start(IApplicationLifetime lifetime)
    {
        var app = new App { ApplicationLifetime = lifetime };
        app.Initialize();
        app.OnFrameworkInitializationCompleted();
        return app;
    }

    [AvaloniaFact]
    public void DesktopStartShowsMainWindowWithViewModel()
    {
        var lifetime = new ClassicDesktopStyleApplicationLifetime();
        var app = Start(lifetime);

        var window = Assert.IsType<MainWindow>(lifetime.MainWindow);
        Assert.IsType<MainViewModel>(window.DataContext);
        Assert.Empty(BindingPlugins.DataValidators.OfType<DataAnnotationsValidationPlugin>());
        window.Show();
        Assert.Contains(window.GetVisualDescendants().OfType<Button>(), b => Equals(b.Content, app.Resources["Add"]));
    }

    [AvaloniaFact]
    public void SingleViewStartGetsHostableMainViewWithViewModel()
    {
        var lifetime = DispatchProxy.Create<ISingleViewApplicationLifetime, SingleView>();
        Start(lifetime);

        Assert.IsType<MainViewModel>(Assert.IsType<MainView>(lifetime.MainView).DataContext);
        new Window { Content = lifetime.MainView }.Show();
    }

    // Avalonia lets no user code implement the lifetime interface, so a proxy holds MainView.
    public class SingleView : DispatchProxy
    {
        private object? _mainView;

        protected override object? Invoke(MethodInfo? method, object?[]? args) =>
            method!.Name == "set_MainView" ? _mainView = args![0] : _mainView;
    }
}
