/*
 * Declares callback types for control mouse events and progress completion, plus a choice between
 * current and total progress percentage.
 */
using CyleDor.DorbeRio.Controls;

namespace CyleDor.DorbeRio
{
    public delegate void onDorbeRioMouseEvent(DorbeRioControl c);
    public delegate void onProgressCompleted(object o);

    public enum PROGRESS_SEPARATE
    {
        CURRENT_PERCENTAGE,
        TOTAL_PERCENTAGE
    };
}
