namespace AssemblyCSharp
{
		/// <summary>
		/// Answer to TimerService.StartTimer / IsTimerActive of one heart timer; one class per timer keeps the five replies apart.
		/// </summary>
		public class TimerResponseTimer1 : StorageResponse
		{
		}

		public class TimerResponseTimer2 : TimerResponseTimer1
		{
		}

		public class TimerResponseTimer3 : TimerResponseTimer1
		{
		}

		public class TimerResponseTimer4 : TimerResponseTimer1
		{
		}

		public class TimerResponseTimer5 : TimerResponseTimer1
		{
		}
}
