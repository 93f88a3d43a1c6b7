/*
 * Holds a shared, mutable tick value of 10; instances carry no state.
 */
namespace FSM5000FSI.Interfaces
{
    class SupervisorTimer
    {
        internal static int TimerTick = 10;

        public SupervisorTimer()
	    {
	    }
    }
}
