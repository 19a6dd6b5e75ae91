/*
 * Nine categories, from SpeedOver to Idling, with default values 0 to 8.
 */
namespace Controls2
{
	public enum ThresholdGraphType
	{
		SpeedOver,
		Accel,
		Decel,
		Swerve,
		GSensor,
		GSensorStrong,
		Engine,
		LongRun,
		Idling,
	}
}
