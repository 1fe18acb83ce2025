using System;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// How often an entity's data is collected, as a whole number of seconds (the server's unit).
	/// Shown in the property grid as text such as "15 minutes", "1 hour" or "1 day"; two values
	/// are equal when their seconds are.
	/// </summary>
	public class CFrequencyData
	{
		private const int SECONDS_PER_MINUTE = 60;
		private const int SECONDS_PER_HOUR = 3600;
		private const int SECONDS_PER_DAY = 86400;

		private static string _className = "CFrequencyData";

		private int _seconds;

		private CFrequencyData(int seconds)
		{
			_seconds = seconds;
		}

		public static CFrequencyData FromSeconds(int seconds)
		{
			return new CFrequencyData(seconds);
		}

		public int TotalSeconds
		{
			get { return _seconds; }
		}

		/// <summary>
		/// In the largest unit that divides the seconds evenly: 900 gives "15 minutes", 3600
		/// "1 hour", 5400 "90 minutes", 86400 "1 day", 45 "45 seconds".
		/// </summary>
		public override string ToString()
		{
			if (_seconds != 0 && _seconds % SECONDS_PER_DAY == 0)
			{
				return Format(_seconds / SECONDS_PER_DAY, "Day", "Days");
			}
			if (_seconds != 0 && _seconds % SECONDS_PER_HOUR == 0)
			{
				return Format(_seconds / SECONDS_PER_HOUR, "Hour", "Hours");
			}
			if (_seconds != 0 && _seconds % SECONDS_PER_MINUTE == 0)
			{
				return Format(_seconds / SECONDS_PER_MINUTE, "Minute", "Minutes");
			}
			return Format(_seconds, "Second", "Seconds");
		}

		private static string Format(int count, string singularKey, string pluralKey)
		{
			string key = (count == 1) ? singularKey : pluralKey;
			return String.Format(Messages.GetString(_className, key), count);
		}

		public override bool Equals(object obj)
		{
			CFrequencyData other = obj as CFrequencyData;
			return other != null && other._seconds == _seconds;
		}

		public override int GetHashCode()
		{
			return _seconds;
		}
	}
}
