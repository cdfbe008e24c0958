/*
 * Starts the Avalonia application. It loads the XAML theme and string resources, then gives a new
 * MainViewModel to the desktop's main window or the single-view platform's main view. Avalonia's
 * data-annotation validator is removed before that window exists.
 */
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Data.Core.Plugins;
using Avalonia.Markup.Xaml;
using System.Linq;
using Calculator.ViewModels;
using Calculator.Views;

namespace Calculator;

public sealed class App : Application
{
        public override void Initialize()
        {
            // Resources and the theme are loaded here, before any window is created, so views can
            // resolve their string keys.
            AvaloniaXamlLoader.Load(this);
        }

        public override void OnFrameworkInitializationCompleted()
        {
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                // Avoid duplicate validations from both Avalonia and the CommunityToolkit.
                // More info: https://docs.avaloniaui.net/docs/guides/development-guides/data-validation#manage-validationplugins
                DisableAvaloniaDataAnnotationValidation();
                desktop.MainWindow = new MainWindow
                {
                    DataContext = new MainViewModel(),
                };
            }
            else if (ApplicationLifetime is ISingleViewApplicationLifetime singleViewPlatform)
            {
                // Single-view platforms get the same view and view-model pairing, assigned as the
                // lifetime's main view.
                singleViewPlatform.MainView = new MainView
                {
                    DataContext = new MainViewModel(),
                };
            }

            base.OnFrameworkInitializationCompleted();
        }

        private static void DisableAvaloniaDataAnnotationValidation()
        {
            // Get an array of plugins to remove
            var dataValidationPluginsToRemove =
                BindingPlugins.DataValidators.OfType<DataAnnotationsValidationPlugin>().ToArray();

            // remove each entry found
            foreach (var plugin in dataValidationPluginsToRemove)
            {
                // The earlier ToArray copy lets entries be removed here without changing the list
                // that the loop is enumerating.
                BindingPlugins.DataValidators.Remove(plugin);
            }
        }
}
