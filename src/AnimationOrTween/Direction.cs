/*
 * Playback direction, with Reverse as minus one, Toggle as zero and Forward as one.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse = -1,

        Toggle = 0,

        Forward = 1,
    }
}
