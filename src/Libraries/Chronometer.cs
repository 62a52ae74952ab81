/*
 * Measures elapsed wall time with a start, stop and resume cycle, adding UTC intervals into
 * AccumulatedTime. Every time property first folds the time since StartTime into the total and
 * moves StartTime to now, so repeated reads while running never count an interval twice. Start
 * clears the total and Resume keeps it. The Passed* methods work as repeating interval checks that
 * restart the count once their threshold is reached.
 */
using System;

namespace Got.Libraries
{
	
	
	// ********************************************************************
	public class Chronometer
	{
		/// <summary>
		/// Sum of the closed intervals; the open interval since StartTime is added only when Update
		/// runs.
		/// </summary>
		private TimeSpan AccumulatedTime= new TimeSpan(0);
		private DateTime StartTime;
		private bool IsRunningField;
		
		
		
		// ----------------------------------------------------------------
		private void Update()
		{
			// When stopped, nothing is added, so reads return the total frozen at the last Stop.
			if( IsRunning )
			{
				DateTime now = DateTime.UtcNow;
				AccumulatedTime += now - StartTime;
				StartTime = now;
			}
		}



		// ----------------------------------------------------------------
		public bool IsRunning
		{
			get { return IsRunningField; }
		}
		
		
		
		// ----------------------------------------------------------------
		public bool IsStopped
		{
			get { return !IsRunningField; }
		}
		
		
		
		// ----------------------------------------------------------------
		public double Milliseconds
		{
			get
			{
				Update();
				return AccumulatedTime.TotalMilliseconds;
			}
		}
		
		
		
		// ----------------------------------------------------------------
		public double Seconds
		{
			get
			{
				Update();
				return AccumulatedTime.TotalSeconds;
			}
		}
		
		
		
		// ----------------------------------------------------------------
		public double Minutes
		{
			get
			{
				Update();
				return AccumulatedTime.TotalMinutes;
			}
		}
		
		
		
		// ----------------------------------------------------------------
		public TimeSpan TimeSpan
		{
			get
			{
				Update();
				return AccumulatedTime;
			}
		}
		
		
		
		// ----------------------------------------------------------------
		public void Start()
		{
			StartTime = System.DateTime.UtcNow;
			// Start resets the total to zero, unlike Resume, which continues from it.
			AccumulatedTime = new TimeSpan(0);
			IsRunningField = true;
		}



		// ----------------------------------------------------------------
		public void Stop()
		{
			Update();
			IsRunningField = false;
		}



		// ----------------------------------------------------------------
		public void Resume()
		{
			// Only the new starting point is set and the earlier total stays: run 2 s, Stop,
			// Resume, then 3 s later Seconds reads 5.
			StartTime = System.DateTime.UtcNow;
			IsRunningField = true;
		}
		


		// ----------------------------------------------------------------
		public bool PassedMilliseconds( int millisecondsArg )
		{
			// Zero or negative thresholds never fire, so a call cannot restart the chronometer on
			// every poll.
			if( millisecondsArg <= 0 )
			{
				return false;
			}

			bool result = ( this.Milliseconds >= millisecondsArg );

			if( result )
			{
				// Restarting on success makes repeated polls fire once per interval: with 500, a
				// poll at 520 ms returns true and resets to 0, and the next true needs another 500
				// ms from that poll.
				this.Start();
			}

			return result;
		}
		


		// ----------------------------------------------------------------
		public bool PassedSeconds( double secondsArg )
		{
			if( secondsArg <= 0f )
			{
				return false;
			}

			bool result = ( this.Seconds >= secondsArg );

			if( result )
			{
				this.Start();
			}

			return result;
		}
		


		// ----------------------------------------------------------------
		public bool PassedMinutes( int minutesArg )
		{
			if( minutesArg <= 0 )
			{
				return false;
			}

			// Minutes is fractional, so a threshold of 1 passes only once 60 seconds have elapsed.
			bool result = ( this.Minutes >= minutesArg );

			if( result )
			{
				this.Start();
			}

			return result;
		}
	}
}
