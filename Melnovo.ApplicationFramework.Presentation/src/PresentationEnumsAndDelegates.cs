/*
 * Declares the value sets and handler signatures used across the presentation layer. The enums
 * cover navigation buttons, panel sizing and style, popups, standard images, state buttons, text
 * layout, tool display, alerts, update options and value lists, and the delegates cover ribbon,
 * tool and window events. None of it has behaviour, so the explicit numbers matter wherever a
 * value is cast to or from an integer.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// Members are listed out of numeric order, and each value comes from its explicit number.
    /// Reordering lines changes nothing, but renumbering changes any cast or stored value.
    /// </summary>
    public enum NavigationButtonStyle
    {
        Default = 0,
        History = 3,
        Linear = 2,
        None = 1,
    }

    public enum PanelSizingMode
    {
        Adjustable = 2,
        Automatic = 1,
        Fixed = 0,
        Spring = 3,
    }

    /// <summary>
    /// No member is zero, so default(PanelStyle) or an unset field holds 0, which matches no named
    /// style.
    /// </summary>
    public enum PanelStyle
    {
        Text = 11,
        Button = 1,
        StateButton = 10,
    }

    public enum PopupStyle
    {
        Menu = 1,
        CommandBar = 2,
    }

    public delegate void RibbonContextualTabGroupEventHandler(object sender, RibbonContextualTabGroupEventArgs args);

    public delegate void RibbonTabEventHandler(object sender, RibbonTabEventArgs args);

    public delegate void RibbonTabGroupEventHandler(object sender, RibbonTabGroupEventArgs args);

    /// <summary>
    /// Values run contiguously from 0 to 34, one per member, 35 in all.
    /// </summary>
    public enum StandardImage
    {
        AppWindow = 0,
        Arrow = 1,
        Color = 2,
        Copy = 3,
        Cut = 4,
        Delete = 5,
        DeleteFolder = 6,
        Document = 7,
        Filter = 8,
        Find = 9,
        FindNext = 10,
        FullScreen = 11,
        Help = 12,
        HTMLPage = 13,
        Hyperlink = 14,
        Information = 15,
        NavBack = 16,
        NavForward = 17,
        NewDocument = 18,
        NewFolder = 19,
        NewWindow = 20,
        Open = 21,
        OpenFolder = 22,
        Options = 23,
        Paste = 24,
        Print = 25,
        PrintPreview = 26,
        Properties = 27,
        Redo = 28,
        Save = 29,
        SaveAll = 30,
        Search = 31,
        Undo = 32,
        User = 33,
        Zoom = 34,
    }

    public enum StateButtonCommandBarDisplayStyle
    {
        Button = 0,
        Glyph = 1,
    }

    public enum StateButtonMenuDisplayStyle
    {
        DisplayToolImage = 0,
        DisplayCheckmark = 1,
    }

    /// <summary>
    /// There is no zero member here either, so the default value 0 is not a named alignment.
    /// </summary>
    public enum TextHorizontalAlignment
    {
        Left = 1,
        Centre = 2,
        Right = 3,
    }

    public enum TextPlacement
    {
        Default = 0,
        AboveImage = 1,
        BelowImage = 2,
        LeftOfImage = 3,
        RightOfImage = 4,
    }

    public enum ToolDisplayStyle
    {
        Default = 0,
        DefaultForToolType = 1,
        TextOnlyAlways = 2,
        TextOnlyInMenus = 3,
        ImageAndText = 4,
        ImageOnlyOnToolbars = 5,
    }

    public delegate void ToolEventHandler(object sender, ToolEventArgs args);

    internal enum UI_AlertType
    {
        UI_ALERT_TYPE_ERROR = 1,
        UI_ALERT_TYPE_EXIT = 2,
    }

    /// <summary>
    /// Each single option is one bit and options combine with |. All is 63 = 1+2+4+8+16+32, so it
    /// includes ResetOnUncheck and Caption, and Image | Caption gives 33.
    /// </summary>
    [System.Flags]
    public enum UpdateOptions
    {
        None = 0,
        Image = 1,
        ToolTip = 2,
        Command = 4,
        CheckedState = 8,
        All = 63,
        ResetOnUncheck = 16,
        Caption = 32,
    }

    public enum ValueListDisplayStyle
    {
        DataValue = 1,
        DataValueAndPicture = 2,
        Default = 0,
        DisplayText = 3,
        DisplayTextAndPicture = 4,
        Picture = 5,
    }

    public enum ValueListSortStyle
    {
        Ascending = 1,
        AscendingByValue = 3,
        Descending = 2,
        DescendingByValue = 4,
        None = 0,
    }

    public delegate void WindowEventHandler(object sender, WindowEventArgs args);
}
