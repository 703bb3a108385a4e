// Stand-in for the maker's SDK: the views' theme.
using System.Windows;
using System.Windows.Controls;

namespace Plugin.Sdk.Wpf.Services;

public class ResourceService
{
    public void SetTheme(ResourceDictionary resources)
    {
        var button = new Style(typeof(Button)) { Setters = { new Setter(FrameworkElement.MarginProperty, new Thickness(4)) } };
        resources.MergedDictionaries.Add(new ResourceDictionary { [typeof(Button)] = button });
    }
}
