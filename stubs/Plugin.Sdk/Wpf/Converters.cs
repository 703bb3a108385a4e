// Stand-in for the maker's SDK: bool to Visibility binding converters.
using System;
using System.Windows;
using ReactiveUI;

namespace Plugin.Sdk.Wpf.Converters;

public class TrueToVisibleConverter : IBindingTypeConverter
{
    public int GetAffinityForObjects(Type fromType, Type toType) =>
        fromType == typeof(bool) && toType == typeof(Visibility) ? 100 : 0;

    public bool TryConvert(object from, Type toType, object conversionHint, out object result)
    {
        result = Convert((bool)from);
        return true;
    }

    protected virtual Visibility Convert(bool value) => value ? Visibility.Visible : Visibility.Collapsed;
}

public class TrueToHiddenConverter : TrueToVisibleConverter
{
    protected override Visibility Convert(bool value) => value ? Visibility.Hidden : Visibility.Visible;
}
