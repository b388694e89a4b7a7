// Stand-in for the enumerations of the Infragistics.Win namespace (shared by all controls of the suite)
// that the frontend (007) uses. Only the used values exist.
namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum Alpha { Default, Opaque, Transparent }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted }
    public enum UIElementButtonStyle { Default, Button3D }
    public enum GradientStyle { Default, None, Vertical, Horizontal, Elliptical, BackwardDiagonal, ForwardDiagonal }
    public enum GradientAlignment { Default, Element }
    public enum ImageBackgroundStyle { Default, Stretched, Centered }
    public enum TextTrimming { Default, None, EllipsisCharacter, EllipsisWord }
    public enum HeaderStyle { Default, WindowsXPCommand, XPThemed }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum AutoCompleteMode { Default, None, Suggest }
    public enum AutoSuggestFilterMode { Default, StartsWith, Contains }
    public enum ToolTipImage { None, Default }
    public enum ButtonDisplayStyle { Never, Always }
    public enum ValueListDisplayStyle { Default, DisplayText, DataValueAndPicture, PictureOnly }

    /// <summary>The phases of drawing an element that a draw filter can take over.</summary>
    [System.Flags]
    public enum DrawPhase { None = 0, BeforeDrawElement = 1 }
}

namespace Infragistics.Win.Layout
{
    public enum GridBagLayoutAllowMoving { None, AllowAll }
}
