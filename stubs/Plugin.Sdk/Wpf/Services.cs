// Stand-in for the maker's SDK: the views' theme, and a window for a view model's view on a thread of its own.
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Autofac;
using ReactiveUI;
using Splat;

namespace Plugin.Sdk.Wpf.Services;

public class ResourceService
{
    public void SetTheme(ResourceDictionary resources)
    {
        var button = new Style(typeof(Button)) { Setters = { new Setter(FrameworkElement.MarginProperty, new Thickness(4)) } };
        resources.MergedDictionaries.Add(new ResourceDictionary { [typeof(Button)] = button });
    }
}

public class WindowService
{
    public void Show<TViewModel>(ILifetimeScope scope)
    {
        var thread = new Thread(() =>
        {
            Locator.CurrentMutable.RegisterConstant(new ResourceService());
            Locator.CurrentMutable.RegisterViewsForViewModels(typeof(TViewModel).Assembly);
            var viewModel = scope.Resolve<TViewModel>();
            var view = ViewLocator.Current.ResolveView(viewModel);
            view.ViewModel = viewModel;
            var element = (FrameworkElement)view;
            var window = new Window { Content = element, SizeToContent = SizeToContent.WidthAndHeight };
            element.IsVisibleChanged += (_, e) => { if (!(bool)e.NewValue) window.Close(); };
            window.ShowDialog();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }
}
