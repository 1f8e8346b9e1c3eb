// Stand-in for the interop assembly of Windows' media player control, which is not on this
// machine. It keeps the play state that the launcher's calls set and plays no sound.
namespace MediaPlayer
{
    public enum MPPlayStateConstants
    {
        mpStopped = 0,
        mpPaused = 1,
        mpPlaying = 2
    }

    public class MediaPlayerClass
    {
        public string FileName { get; set; }

        public int Volume { get; set; }

        public MPPlayStateConstants PlayState { get; private set; }

        public void Play()
        {
            PlayState = MPPlayStateConstants.mpPlaying;
        }

        public void Stop()
        {
            PlayState = MPPlayStateConstants.mpStopped;
        }
    }
}
