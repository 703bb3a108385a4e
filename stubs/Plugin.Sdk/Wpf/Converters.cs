// Stand-in for the maker's SDK: bool to Visibility binding converters.
using System;
using System.Windows;
using ReactiveUI;

namespace Plugin.Sdk.Wpf.Converters;

public class TrueToVisibleConverter : IBindingTypeConverter
{
    protected virtual Visibility WhenTrue => Visibility.Visible;

    protected virtual Visibility WhenFalse => Visibility.Collapsed;

    public int GetAffinityForObjects(Type fromType, Type toType) =>
        fromType == typeof(bool) && toType == typeof(Visibility) ? 100 : 0;

    public bool TryConvert(object from, Type toType, object conversionHint, out object result)
    {
        result = (bool)from ? WhenTrue : WhenFalse;
        return true;
    }
}

public class TrueToHiddenConverter : TrueToVisibleConverter
{
    protected override Visibility WhenTrue => Visibility.Hidden;

    protected override Visibility WhenFalse => Visibility.Visible;
}
