// Stand-in for the push SDK: only the two types that the OneSignalPlatform interface names; no job
// runs through it.
public class OneSignal
{
	public enum LOG_LEVEL { NONE, ERROR, WARN, INFO, DEBUG }

	public delegate void NotificationReceived(string message);
}
