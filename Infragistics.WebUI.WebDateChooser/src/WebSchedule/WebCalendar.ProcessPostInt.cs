namespace Infragistics.WebUI.WebSchedule
{
    using System;
    using System.Globalization;

	public partial class WebCalendar
	{
		#region ProcessPostInt

		/// <summary>
		///     Decode a down-level postback code, as written by CalendarRenderDownLevel,
		///     into the posted value and visible month.
		/// </summary>
		/// <param name="values">The code: 350/351 previous/next month, 352 today, 300+i month i,
		/// a four-digit year, 1..31, 101..131 and 2xx a day of the previous, visible and next month.</param>
		/// <returns>true if the code was understood.</returns>
		private bool ProcessPostInt(string values)
		{
			int code;

			try
			{
				// NumberStyles.None accepts digits only, so a code is never negative and inner
				// signs or spaces fail.
				code = int.Parse( values.Trim(), NumberStyles.None, CultureInfo.InvariantCulture );
			}
			catch(FormatException) { return false; }
			catch(OverflowException) { return false; }

			// Normalising to the first of the month keeps AddMonths and AddDays from overflowing
			// the month.
			DateTime month = new DateTime( this.postVisMonth.Year, this.postVisMonth.Month, 1 );

			// A four-digit code changes only the year and keeps the visible month.
			if ( code >= 1000 && code <= 9999 )
				this.postVisMonth = new DateTime( code, month.Month, 1 );
			else if ( code == 350 )
				this.postVisMonth = month.AddMonths( -1 );
			else if ( code == 351 )
				this.postVisMonth = month.AddMonths( 1 );
			else if ( code == 352 )
				this.postVisMonth = this.postValue = DateTime.Today;
			else if ( code >= 300 && code < 312 )
				this.postVisMonth = new DateTime( month.Year, code - 299, 1 );
			else
			{
				// 215 is day 15 of the next month, 115 day 15 of the visible month, 15 day 15 of
				// the previous month. 312 to 999 and above 9999 return false.
				int day = code % 100;
				if ( code >= 200 && code < 300 )
					month = month.AddMonths( 1 );
				else if ( code < 100 )
					month = month.AddMonths( -1 );
				else if ( code >= 200 )
					return false;

				// Days 0, 100 and 200 fail here, as does 230 when that month has fewer than 30
				// days.
				if ( day < 1 || day > DateTime.DaysInMonth( month.Year, month.Month ) )
					return false;

				this.postValue = month.AddDays( day - 1 );
				if ( Layout.ChangeMonthToDateClicked )
					this.postVisMonth = this.postValue;
			}
			return true;
		}
		#endregion ProcessPostInt
	}
}
