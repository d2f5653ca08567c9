/*
 * Events that can trigger playback, numbered in declaration order, so OnClick is 0 and
 * OnSelectFalse is 13.
 */
namespace AnimationOrTween
{
    public enum Trigger
    {
        OnClick,

        OnHover,

        OnPress,

        OnHoverTrue,

        OnHoverFalse,

        OnPressTrue,

        OnPressFalse,

        OnActivate,

        OnActivateTrue,

        OnActivateFalse,
        OnDoubleClick,

        OnSelect,

        OnSelectTrue,

        OnSelectFalse,
    }
}
