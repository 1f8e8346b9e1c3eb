/*
 * Bundles a start and end opacity, a fading delay, a transition value and a completion handler for
 * background work, in a sequential layout packed to one byte.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace CyleDor.DorbeRio
{
    [StructLayout(LayoutKind.Sequential, Pack = 0x1)]
    public struct CyvaNiaFadeArgs
    {
        public int startOpacity;
        public int endOpacity;
        public int fadingDelay;

        public int transValue;
        
        public RunWorkerCompletedEventHandler handler;
    }
}
