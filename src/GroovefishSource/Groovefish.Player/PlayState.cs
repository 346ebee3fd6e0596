/*
 * Playback states that StreamPlayer reports; Stopped is the default value.
 */
namespace Groovefish.Player
{
    public enum PlayState
    {
        Stopped,
        Playing,
        Paused
    }
}
