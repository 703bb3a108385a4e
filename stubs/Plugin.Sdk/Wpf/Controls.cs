// Stand-in for the maker's SDK: WPF controls.
using System.Windows.Controls;
using System.Windows.Media;

namespace Plugin.Sdk.Wpf.Controls;

public enum StatusState { None, Success, Error }

public class StatusPanel : TextBlock
{
    private StatusState state;

    public StatusState State
    {
        get => state;
        set
        {
            state = value;
            Foreground = value == StatusState.Success ? Brushes.Green : value == StatusState.Error ? Brushes.Red : Brushes.Black;
        }
    }
}

public class TouchInputWithDescription : TextBox
{
}

public class WaitBorder : Border
{
}
