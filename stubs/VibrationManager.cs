// Stand-in for the Android vibration plugin. It is not the plugin and drives no device: it keeps
// the last request so a run can read it.
namespace AndroidVibrationPlugin
{
	public class VibrationManager
	{
		public static long? LastMilliseconds { get; private set; }
		public static long[] LastPattern { get; private set; }
		public static int LastRepeat { get; private set; }

		public static void Vibrate(long milliseconds) { LastMilliseconds = milliseconds; }

		public static void Vibrate(long[] pattern, int repeat)
		{
			LastPattern = pattern;
			LastRepeat = repeat;
		}

		internal static void Reset()
		{
			LastMilliseconds = null;
			LastPattern = null;
			LastRepeat = 0;
		}
	}
}

/// <summary>The same manager for the game's files that do not import the plugin's namespace.</summary>
public class VibrationManager : AndroidVibrationPlugin.VibrationManager { }
