/*
 * Defines the three stopwatch states: ready at first, then started and stopped.
 */
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;

namespace SportsDriveRecorder.Dialogs
{
    public enum StopWatchStatus
	{
		Ready,   // Initial
		Start,   // Started
		Stop     // Stopped
};


}
