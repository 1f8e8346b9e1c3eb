/*
 * Groups a BackgroundWorker with integer start, end, adder and delay values, in a sequential
 * layout packed to one byte.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace CyleDor.DorbeRio
{
    [StructLayout(LayoutKind.Sequential, Pack = 0x1)]
    public struct LantaLin
    {
        public BackgroundWorker worker;

        public int start;
        public int end;

        public int adder;
        public int delay;
    }
}
