using System;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Exception occurs when a date lies outside the 
	/// acceptable range.
	/// </summary>
	public class DateOutOfRangeException:Exception
	{
		private DateTime supplied,min,max;
		public DateOutOfRangeException(DateTime supplied,DateTime min,DateTime max)
		{
			this.supplied = supplied;
			this.min = min;
			this.max = max;
		}

		/// <summary>
		/// Built on each read in the then-current culture; only the date parts show, times are
		/// dropped.
		/// </summary>
		public override string Message
		{
			get{
				return String.Format("The Date entered ({0}) was out of range.  Please enter a date between {1} and {2}.",supplied.ToShortDateString(),min.ToShortDateString(),max.ToShortDateString());
			}
		}
	}

	/// <summary>
	/// Class that describes the formating of the date string is incorrect.
	/// </summary>
	public class DateFormatException : Exception
	{
		private string date;

		public DateFormatException(string date)
		{
			this.date = date;
		}

		public override string Message
		{
			get{
				// The value is shown as entered; a null value prints as empty text.
				return string.Format("Please enter a valid Date string.  The value entered ({0}), is not a valid format.",date);
			}
		}
	}
	/// <summary>
	/// Class that describes the given date is in error.
	/// </summary>
	public class NullDateException : Exception
	{
		string strError;
		
		public NullDateException() : this(Infragistics.WebUI.Design.SR.GetString("NullDateExceptionMessage") )			
		{
		}

		public NullDateException(string strErrorMsg)
		{
			strError = strErrorMsg;
		}

		/// <summary>
		/// Returns the stored text unchanged, so a null argument gives a null Message.
		/// </summary>
		public override string Message
		{
			get
			{
				return strError;
			}
		}
	}
}
