/*
 * Delegate for a parameterless callback that returns a start hour as int.
 */
namespace Controls
{
	public delegate int TimeSlotGetStartHourHandler();
}
