/*
 * Keeps the device awake by calling native SystemIdleTimerReset from a timer that Start creates
 * and Stop disposes.
 */
using System.Runtime.InteropServices;
using System.Threading;
using Groovefish.Common;

namespace Groovefish
{
	public static class SystemIdlePrevention
	{
		[DllImport("coredll.dll")]
		private static extern void SystemIdleTimerReset();

		private static Timer resetTimer;

		static SystemIdlePrevention()
		{
			resetTimer = null;
		}

		public static void Start()
		{
			// Both the due time and the period are 10000 ms, so the first reset comes after ten
			// seconds and then one every ten seconds.
			resetTimer = new Timer(ResetTimer, null, 10 /* seconds */ * 1000, 10 /* seconds */ * 1000);
		}

		public static void Stop()
		{
			Utilities.SafeDispose(ref resetTimer);
		}

		private static void ResetTimer(object state)
		{
			SystemIdleTimerReset();
		}
	}
}
