using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;
using FilePathUIEditor = Infragistics.WebUI.UltraWebTab.FilePathUIEditor;

namespace Infragistics.WebUI.WebSchedule
{
	#region public class CalendarLayout : IStateManager
	/// <summary>
	/// <p class="body">The <b>CalendarLayout</b> class defines the Calendar appearance.</p>
	/// <p class="body">Click <a href="opts_WebSchedule.html#Style_Elements_Diagram">here</a> to see figure.</p>
	/// <list type="table">
	///    <listheader>
	///		<term><strong>Element</strong></term>
	///        <description><strong>Description</strong></description>
	///    </listheader>
	///	<item>
	///		<term><b>Top Border</b></term>
	///        <description>Specify the dashed line above the Calendar header</description>
	///    </item>
	///	<item>
	///		<term><b>Bottom Border</b></term>
	///        <description>Specify the dashed line below the footer</description>
	///    </item>
	///	<item>
	///		<term><b>NextPrev Cells</b></term>
	///        <description>Specify the previous and next month arrows</description>
	///    </item>
	///	<item>
	///		<term><b>Title Cells</b></term>
	///        <description>Specify the months and years dropdowns</description>
	///    </item>
	///	<item>
	///		<term><b>DayHeader Cells</b></term>
	///        <description>Specify the Calendar header</description>
	///    </item>
	///	<item>
	///		<term><b>OtherMonthDay Cells</b></term>
	///        <description>Specify the days that don't fit in the current month</description>
	///    </item>
	///	<item>
	///		<term><b>WeekendDay Cells</b></term>
	///        <description>Specify a saturday or sunday</description>
	///    </item>
	///	<item>
	///		<term><b>SelectedDay Cells</b></term>
	///        <description>Specify the selected date</description>
	///    </item>
	///	<item>
	///		<term><b>TodayDay Cells</b></term>
	///        <description>Specify today's date</description>
	///    </item>
	///	<item>
	///		<term><b>Day Cells</b></term>
	///        <description>Specify the other days</description>
	///    </item>
	///	<item>
	///		<term><b>Footer Cells</b></term>
	///        <description>Specify the Calendar footer</description>
	///    </item>
	/// </list>
	/// <seealso cref="WebCalendar"/>
	/// <seealso cref="WebCalendar.Month"/>
	/// <seealso cref="Style"/>
	/// </summary>
	public class CalendarLayout : IStateManager
	{
		#region keys

        /// <summary>
        /// These ViewState keys must stay unique within this bag and must not change, because state
        /// saved on an earlier request is read back by the same keys. N and O are unused.
        /// Reset(false) depends on A through M being exactly the appearance keys.
        /// </summary>
        private const string CellPaddingID					= "A";
        private const string CellSpacingID					= "B";
        private const string DayNameFormatID				= "C";
        private const string NextPrevFormatID				= "D";
		private const string NextMonthImageUrlID			= "E";
		private const string PrevMonthImageUrlID			= "F";
        private const string ShowMonthDropDownID			= "G";
        private const string ShowYearDropDownID				= "H";
        private const string GridLineColorID				= "I";
        private const string ShowGridLinesID				= "J";
        private const string ShowFooterID					= "K";
        private const string ShowNextPrevMonthID			= "L";
        private const string ShowTitleID					= "M";
        private const string NextMonthTextID				= "P";
        private const string PrevMonthTextID				= "Q";
        private const string TitleFormatID					= "R";
        private const string FooterFormatID					= "S";
        private const string FirstDayOfWeekID				= "T";
		private const string SelectedDateID					= "U";
		private const string VisibleDayNamesID				= "V";
		private const string MaxDateID						= "W";
		private const string MinDateID						= "X";
		private const string VisibleMonthID					= "Y";
		private const string ReadOnlyID						= "Z";
		/// <summary>
		/// Two-character keys lie outside the A..M range that ResetAppearance clears.
		/// </summary>
		private const string AllowNullID					= "A1";
		private const string DropDownYearsID				= "B1";
		private const string ChangeMonthToDateClickedID		= "C1";
		private const string MonthSelectorWidthID			= "D1";
		private const string YearSelectorWidthID			= "E1";

		#endregion

		#region default values

		/// <summary>
		/// These defaults are shared by the getters, the DefaultValue attributes and HasData, so a
		/// change must reach all three.
		/// </summary>
		private const string  NextMonthTextDef				= ">";	
		private const string  PrevMonthTextDef				= "<";
		private const string  FooterFormatDef				= "Today: {0:d}";
		private const int	  DropDownYearsNumberDef		= 20;
		/// <summary>
		/// This is the MaxDate getter's fallback, and HasData compares against the same value.
		/// </summary>
		private static DateTime MaxDateDef					= DateTime.MaxValue;
		private const int	  CellSpacingDef				= 0;
		private const int	  CellPaddingDef				= 2;

		#endregion

		#region Members

		private Style						dayStyle;
		private Style						dayHeaderStyle;
		private Style						weekendDayStyle;
		private Style						todayDayStyle;
		private Style						selectedDayStyle;
		private Style						otherMonthDayStyle;
		private Style						nextPrevStyle;
		private Style						dropDownStyle;
		private Style						titleStyle;
		private Style						footerStyle;
		private Style						calendarStyle;
		/// <summary>
		/// Only the reference is held; the template is not part of the saved view state.
		/// </summary>
		private ITemplate					footerTemplate;
		private WebCalendar					calendar;
		private StateBag					viewState;
		/// <summary>
		/// Set by TrackViewState and never cleared. It decides whether new styles and a new bag
		/// start out tracking.
		/// </summary>
		private bool						isTrackingViewState = false;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="CalendarLayout"/>.
		/// </summary>
		public CalendarLayout() {}

		internal CalendarLayout(WebCalendar calendar, bool trackViewState)
		{
			this.calendar = calendar;
			// Tracking starts after the calendar is stored and before any style exists, so there
			// is no existing style to pass it on to.
			if (trackViewState) ((IStateManager)this).TrackViewState();
		}

		#endregion

		#region Properties

		#region Calendar

		/// <summary>
		/// Gets to parent calendar
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public WebCalendar Calendar
		{
			// The getter returns null for a layout built with the public constructor until a
			// calendar is assigned.
			get { return calendar; }
			// Styles already created keep the owner CreateStyle gave them. The calendar also feeds
			// IsDefault, so while it is null the date getters keep their MinValue results.
			set { calendar = value; }
		}

		#endregion

		#region FooterTemplate

 		/// <summary>
 		/// <p class="body">The <b>FooterTemplate</b> property gets or sets the content of the footer cells of the Calendar.
		/// The content of each of the cells is specified by the contents of the footer template container.</p>
		/// <p class="code">
		/// Public Property FooterTemplate As ITemplate<br/>
		/// public ITemplate FooterTemplate { set, get }<br/>
		/// </p>
		/// <p class="body">The default value is a null reference and the Calendar uses the <see cref="FooterFormat"/> property value to create the default format. 
		/// <b>FooterTemplate</b> property overcomes <see cref="FooterFormat"/> property.</p>
		/// <p class="body">The following example illustrates how to set the <b>FooterTemplate</b>.</p>
		/// <p class="code">
		/// Sub Page_Load(Sender As Object, E As EventArgs)<br/>
		///		<br/>
		///		Dim today As DateTime<br/>
		///		Dim yesterday As DateTime<br/>
		///		Dim tomorrow As DateTime<br/>
		///		<br/>
		///		today = DateTime.Today<br/>
		///		yesterday = DateTime.Today.AddDays(-1)<br/>
		///		tomorrow = DateTime.Today.AddDays(1)<br/>
		///		<br/>
		///		Calendar1.Layout.FooterTemplate = new FooterTemplateContainer(this) <br/>
		///		<br/>
		///	End Sub<br/>
		///	<br/>
		///	private class FooterTemplateContainer : ITemplate<br/>
		///	{<br/>
		///		private ASPxCalendar control;<br/>
		///		<br/>
		///		public FooterTemplateContainer(WebCalendar control)<br/>
		///		{<br/>
		///			this.control = control;<br/>
		///		}<br/>
		///		<br/>
		///		public void InstantiateIn(Control container)<br/>
		///		{<br/>
		///			Label l = new Label();<br/>
		///			l.ForeColor = Color.DarkRed;<br/>
		///			l.Font.Underline = true;<br/>
		///			l.Font.Size = FontUnit.Small;<br/>
		///			l.Text = "Visible Month: " + calendar.Month.CurrentDate.ToString() + " Page Constructed: " + calendar.Month.TodayDate.ToString();<br/>
		///			container.Controls.Add(l);<br/>
		///		}<br/>
		///	}<br/>
		/// </p>
		/// </summary>
		[ DefaultValue( null )
		, Browsable( false )
		, TemplateContainer( typeof( WebCalendar ) ) 
		, PersistenceMode( PersistenceMode.InnerProperty ) 
		]
		#endregion //FooterTemplate

		public ITemplate FooterTemplate
		{
			get { return footerTemplate; }
			set { footerTemplate = value; }
		}

				#region SelectedDate

		/// <summary>
		/// <p class="body">The <b>SelectedDate</b> property indicates the date that is selected. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>DateTime.MinValue</b> (no date), or <b>DateTime.Today</b> when <see cref="AllowNull"/> is false.</p>
		/// <p class="body">Note: the control does not automatically set the date to null when the user does not select a value. You can do this yourself, if you like, by using C#: 
		/// <ul>
		/// Calendar1.Layout.SelectedDate = Nothing 
		/// </ul> 
		/// <p class="body">or VB:</p>
		/// <ul>
		/// Calendar1.Layout.SelectedDate = null 
		/// </ul>
		/// <p class="body">The following example sets the visible calendar date to the day that is stored in a SqlDataReader(actually, all it does is tell the calendar to display whichever month has that date, with the Selected Date actually displayed in red).</p>
		/// <p class="code">
		///	if (myReader.Read()){<br/>
		///		<br/>
		///		WebCalendar1.Layout.VisibleMonth = myReader.GetSqlDateTime(myReader.GetOrdinal("Birthday")).Value<br/>
		///		WebCalendar1.Layout.S<b>electedDate</b> = <b>myReader.GetSqlDateTime(myReader.GetOrdinal("Birthday")).</b>Value;<br/>
		///		<br/>
		///	}
		/// </p>
		/// <p class="body">
		/// The following example "unselects" (sets to null) the selected date.
		/// This is done by checking if the selected date is already set to today.
		/// If it is then the "if" clause is set false to negate it.
		/// This way the selected date is always changed, either to null if it's today or to today if it is anything else.
		/// </p>
		/// <p class="code">
		/// Sub ToggleCalendarSelect(ByVal sender As Object, ByVal e As System.EventArgs)
		/// <br/> 
		/// If WebCalendar1.Layout.SelectedDate = DateTime.Today Then
		/// <br/>
		/// WebCalendar1.Layout.SelectedDate = Nothing
		///
		/// Else : WebCalendar1.Layout.SelectedDate = DateTime.Today <br/>
		/// End If <br/>
		/// End Sub<br/>
		/// 
		/// void ToggleCalendarSelect(Object sender, System.EventArgs e)<br/>
		/// {<br/>
		/// if (WebCalendar1.Layout.SelectedDate == DateTime.Today)<br/>
		/// {<br/>
		/// WebCalendar1.Layout.SelectedDate = null;<br/>
		/// }<br/>
		/// else<br/>
		/// {<br/>
		/// WebCalendar1.Layout.SelectedDate = DateTime.Today;<br/>
		/// }<br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar.Month"/>
		/// </summary>		
		#endregion //SelectedDate

		[ DefaultValue( typeof( DateTime ), "")
		, LocalizedDescription("LD_CalendarLayout_SelectedDate")
		, NotifyParentPropertyAttribute(true)
		] 
		public DateTime SelectedDate 
		{
			// A stored MinValue means no selection. With AllowNull false the getter reports Today,
			// but only when IsDefault is false. In the designer or before tracking starts, the
			// value stays MinValue.
			get 
			{ 
				object o = ViewState[SelectedDateID];
				if ( o is DateTime && (DateTime)o != DateTime.MinValue ) return (DateTime)o;
				// Today is computed on every read and never written back, so it changes with the
				// day while the stored value stays unset.
				return ( AllowNull || IsDefault ) ? DateTime.MinValue : DateTime.Today;
			}
			// The value is stored exactly as given. Assigning MinValue clears the selection as far
			// as the getter is concerned.
			set { ViewState[SelectedDateID] = value; }
		}

		#region MaxDate

		/// <summary>
		/// <p class="body">The <b>MaxDate</b> property indicates the highest date to which you can scroll on the Calendar control. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>1/1/9999</b>.</p>
		/// <p class="body">The following example makes sure hidden system has not past its specified lifespan by testing it against system date and checking if the system is allowed to run with the return of a boolean:</p>
		/// <p class="code">
		/// Function lifeSpanInCheck (Sender As Object, E As EventArgs) As Boolean<br/>
		/// <br/>
		/// Dim blLifeSpanIn As Boolean = false<br/>
		/// Dim dtStopDate As DateTime = "12/31/2003" <br/>
		/// Dim dtToday As DateTime = DateTime.Today<br/>
		/// <br/>
		/// WebCalendar1.Layout.MaxDate = dtStopDate<br/>
		/// <br/>
		/// If dtStopDate.compareTo(dtToday) >= 0 Then<br/>
		/// blLifeSpanIn = true<br/>
		/// Else<br/>
		/// blLifeSpanIn = false<br/>
		/// End If<br/>
		/// <br/>
		/// Return blLifeSpanIn<br/>
		/// End Function<br/>
		/// <br/>
		/// boolean lifeSpanInCheck (Sender As Object, E As EventArgs)<br/>
		/// {<br/>
		/// boolean blLifeSpanIn = false;<br/>
		/// DateTime dtStopDate = "12/31/2003";<br/>
		/// DateTime dtToday = DateTime.Today<br/>
		/// <br/>
		/// WebCalendar1.Layout.MaxDate = dtStopDate;<br/>
		/// <br/>
		/// if (dtStopDate.compareTo(dtToday) >= 0)<br/>
		/// {<br/>
		/// blLifeSpanIn = true;<br/>
		/// }<br/>
		/// else<br/>
		/// {<br/>
		/// blLifeSpanIn = false;<br/>
		/// }<br/>
		/// <br/>
		/// return blLifeSpanIn<br/>
		///	}<br/>
		/// </p>
		/// <seealso cref="WebCalendar.Month"/>
		/// <seealso cref="WebCalendar.MinDate"/>
		/// </summary>		
		#endregion //MaxDate

		[ LocalizedDescription("LD_CalendarLayout_MaxDate")
		, DefaultValue( typeof( DateTime ), "9998-12-31")
		, NotifyParentPropertyAttribute(true)
		] 
		public DateTime MaxDate 
		{
			// A stored MinValue reads as unset and yields DateTime.MaxValue, so MaxDate can never
			// be pinned to MinValue.
			get 
			{ 
				object o = ViewState[MaxDateID];
				if ( o is DateTime && (DateTime)o != DateTime.MinValue ) return (DateTime)o;
				return MaxDateDef;
			}
			set { ViewState[MaxDateID] = value; }
		}

		#region MinDate

		/// <summary>
		/// <p class="body">The <b>MinDate</b> property indicates the lowest date to which you can scroll on the Calendar control. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>1/1/01</b>.</p>
		/// <p class="body">The following example tests dates by month and year to determine if it lies before or after a given month.</p>
		/// <p class="code">
		/// Sub testDatesByMonthYear (S As Object, E As EventArgs)<br/> 
		/// <br/> 
		/// Dim dtMin As DateTime = "5/1999"<br/> 
		/// Dim dtMax As DateTime = "5/2003"<br/> 
		/// Dim dtToday As DateTime = "10/2001"<br/> 
		/// <br/> 
		/// WebCalendar1.Layout.MaxDate = dtMax<br/> 
		/// WebCalendar1.Layout.MinDate = dtMin<br/> 
		/// <br/> 
		/// If dtToday.EqualMonth(dtMin) Then<br/> 
		/// <br/> 
		/// 'do something<br/> 
		/// <br/> 
		/// Else If dtToday.EqualMonth(dtMax) Then<br/> 
		/// <br/> 
		/// 'do something else<br/> 
		/// <br/> 
		/// Else<br/> 
		/// <br/> 
		///'do something completely different<br/> 
		/// <br/> 
		/// End If<br/> 
		/// End Sub<br/> 
		/// <br/> 
		/// void testDatesByMonthYear (Object S, EventArgs E)<br/> 
		/// {<br/> 
		/// <br/> 
		///	DateTime dtMin = "5/1999";<br/> 
		///	DateTime dtMax = "5/2003";<br/> 
		///	DateTime dtToday = "10/2001";<br/> 
		///	<br/> 
		///	WebCalendar1.Layout.MaxDate = dtMax;<br/> 
		///	WebCalendar1.Layout.MinDate = dtMin;<br/> 
		///	<br/> 
		///	if (dtToday.EqualMonth(dtMin))<br/> 
		///	{<br/> 
		///	<br/> 
		///	/* do something */<br/> 
		///	<br/> 
		///	}<br/> 
		///	else if (dtToday.EqualMonth(dtMax))<br/> 
		///	{<br/> 
		///	<br/> 
		///	/* do something else */<br/> 
		///	<br/> 
		///	}<br/> 
		///	else<br/> 
		///	{<br/> 
		///	<br/> 
		///	/* do something completely different */<br/> 
		///	<br/> 
		///	}<br/> 
		///	<br/> 
		/// }<br/> 
		/// </p>
		/// <seealso cref="WebCalendar.Month"/>
		/// <seealso cref="WebCalendar.MaxDate"/>
		/// </summary>		
		#endregion //MinDate

		[ DefaultValue( typeof( DateTime ), "")
		, NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_MinDate")
		] 
		public DateTime MinDate 
		{
			get 
			{ 
				object o = ViewState[MinDateID];
				// Unlike MaxDate, any stored DateTime is returned as it is. Unset means MinValue,
				// which GetVisibleMonth takes as no lower bound.
				if ( o is DateTime ) return (DateTime)o;
				return DateTime.MinValue;
			}
			set { ViewState[MinDateID] = value; }
		}

		#region VisibleMonth

		/// <summary>
		/// <p class="body">The <b>VisibleMonth</b> property indicates the month/year that the calendar is currently displaying.</p> 
		/// <p class="body">You can set how the calendar will be displayed when initially loaded by setting the date in the markup, as the following example illustrates:</p>
		/// <p class="code">
		/// &lt;ig:WebCalendar runat="server"<br/>
		///  ID="WebCalendar1"<br/>
		///  Layout-CellPadding="0"<br/>
		///  Layout-CellSpacing="1"<br/>
		///  <b>Layout-VisibleMonth</b>="4/23/2003"&gt;<br/>
		///  &lt;/ig:WebCalendar&gt;<br/>
		/// </p>
		/// <p class="body">Or in code; C#: wc.Layout.VisibleMonth = DateTime.Today;</p>
		/// <p class="body">or in VB: wc.Layout.VisibleMonth = DateTime.Today</p>
		/// <p class="body">The following example uses the <b>VisibleMonth</b> property to collect the month and year that were generated by a "next (>)" click.</p>
		/// <p class="code">
		/// Private Sub WebCalendar1_SelectionChanged(ByVal sender As System.Object, ByVal e As System.EventArgs)<br/>
		/// <br/>
		/// Dim x As Integer<br/>
		/// <br/>
		/// For x = 0 To 11 <br/>
		/// Dim itm As New ListItem(Me.WebCalendar1.Layout.<b>VisibleMonth</b>.AddMonths(x).ToString("MMMM yyyy(M/yy)"), x)<br/>
		/// Me.DropDownList1.Items.Add(itm)<br/>
		/// Next<br/>
		/// <br/>
		/// DropDownList1.hasTriggers = true<br/>
		/// <br/>
		/// SelectDefaultListItem()<br/>
		/// End Sub<br/>
		/// <br/>
		/// private void WebCalendar1_SelectionChanged(object sender, System.EventArgs e){<br/>
		/// <br/>
		/// int x;<br/>
		/// <br/>
		/// for(x = 0 ; x < 11 ; x++){ <br/>
		/// ListItem itm = new ListItem((WebCalendar1.Layout.<b>VisibleMonth</b>.AddMonths(x)).ToString("MMMM yyyy(M/yy)"),x);<br/>
		/// DropDownList1.Items.Add(itm);<br/>
		/// }<br/>
		/// <br/>
		/// DropDownList1.hasTriggers = true;<br/>
		/// <br/>
		/// SelectDefaultListItem();<br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar.Month"/>
		/// </summary>
		#endregion //VisibleMonth

		[ LocalizedDescription("LD_CalendarLayout_VisibleMonth")
		, DefaultValue( typeof( DateTime ), "")
		, NotifyParentPropertyAttribute(true)
		]
		public DateTime VisibleMonth
		{
			// Public reads skip the MinDate/MaxDate clamp.
			get { return GetVisibleMonth( true ); }
			set 
			{ 
				// Assigning MinValue while IsDefault removes the key instead of storing it, so the
				// designer sees no value at all. Outside IsDefault, MinValue is stored, and the
				// getter then treats it as unset anyway.
				if ( DateTime.MinValue.Equals( value ) && IsDefault )
				{
					if ( ViewState[VisibleMonthID] != null ) ViewState.Remove( VisibleMonthID );
				}
				else
				{
					ViewState[VisibleMonthID] = value;
				}
			}
		}

		/// <summary>
		/// When property is true, this gives the value the public VisibleMonth shows. When it is
		/// false, the result is also clamped to MinDate and MaxDate. Example: with nothing stored,
		/// no selected date and IsDefault false, both calls give Today. If MinDate is then set to a
		/// later day, the false call gives that MinDate itself, time included, not the first of its
		/// month.
		/// </summary>
		internal DateTime GetVisibleMonth( bool property )
		{
			object o = ViewState[VisibleMonthID];
			DateTime visibleMonth = DateTime.MinValue;
			// A stored DateTime.MinValue counts as unset, exactly like no value or a value of
			// another type.
			if ( o is DateTime && !DateTime.MinValue.Equals( (DateTime)o ) ) visibleMonth =(DateTime)o;
			// In design mode, before tracking, or with no calendar attached, the raw value is
			// returned. That is MinValue when unset, so no Today fallback is shown or persisted
			// there.
			if ( property && IsDefault ) return visibleMonth;
			if ( DateTime.MinValue.Equals( visibleMonth ) )
			{
				visibleMonth = DateTime.MinValue;
				// The fallback order is SelectedDate first, then Today when SelectedDate is also
				// MinValue. SelectedDate may itself already have fallen back to Today when
				// AllowNull is false.
				if ( DateTime.MinValue.Equals( visibleMonth = SelectedDate ) ) visibleMonth = DateTime.Today;
			}
			if ( property ) return visibleMonth;
			// The clamp runs only for the internal caller. o is a boxed DateTime here, and Equals
			// still compares it by value, so an unset MinDate of MinValue imposes no lower bound.
			o = MinDate;
			if ( !DateTime.MinValue.Equals( o ) && ( DateTime )o > visibleMonth ) return (DateTime)o;
			// An unset MaxDate reads as DateTime.MaxValue, so this upper bound only takes effect
			// once MaxDate is set. MinDate is tested first and wins whenever the month lies below
			// it, even when MinDate lies past MaxDate.
			o = MaxDate;
			if ( !DateTime.MinValue.Equals( o ) && ( DateTime )o < visibleMonth ) return (DateTime)o;
			return visibleMonth;
		}

		#region CellSpacing

		/// <summary>
		/// <p class="body">The <b>CellSpacing</b> property indicates the amount of space to be applied between the cells in the calendar. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>0</b>.</p>
		/// <p class="body">The following example goes over calendar display condition issues where setting cell spacing to zero(0):</p>
		/// <p class="code">
		/// Sub condControl(Sender As Object, E As EventArgs) <br/>
		/// <br/>
		/// If(LMSCatalog.Visible = True)<br/>
		///	<br/>
		/// WebCalendar1.Layout.<b>CellSpacing</b> = 0;<br/>
		///	<br/>
		/// End If <br/>
		/// End Sub<br/>
		///	<br/>
		/// void condControl(Object sender, EventArgs e)<br/>
		/// {<br/>
		///	<br/>
		/// if(LMSCatalog.Visible == true)<br/>
		/// {<br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>CellSpacing</b> = 0;<br/>
		///	<br/>
		/// }<br/>
		/// }<br/>
		/// </p>		
		/// </summary>
		#endregion //CellSpacing

		[ DefaultValue(CellSpacingDef)
		, LocalizedDescription("LD_CalendarLayout_CellSpacing")
		, NotifyParentPropertyAttribute(true)
		] 
		public int CellSpacing 
		{
			// No range check: any int, negatives included, is stored and returned as given.
			get 
			{ 
				object o = ViewState[CellSpacingID];
				if ( o is int ) return ( int )o;
				return CellSpacingDef;
			}
			set { ViewState[CellSpacingID] = value; }
		}

		#region CellPadding
	
		/// <summary>
		/// <p class="body">The <b>CellPadding</b> property indicates the amount of space to be applied inside the cells of the calendar. This value is stored in ViewState.</p> 
		/// <p class="body">The default value is <b>2</b>.</p>
		/// <p class="body">The following example demonstrates how to handle nuances in calendar display where setting cell padding to 0:</p>
		/// <p class="code">
		/// Sub condControl(Sender As Object, E As EventArgs) <br/>
		/// <br/>
		/// If(LMSCatalog.Visible = True)<br/>
		///	<br/>
		/// WebCalendar1.Layout.<b>CellPadding</b> = 0;<br/>
		///	<br/>
		/// End If <br/>
		/// End Sub<br/>
		///	<br/>
		/// void condControl(Object sender, EventArgs e)<br/>
		/// {<br/>
		///	<br/>
		/// if(LMSCatalog.Visible == true)<br/>
		/// {<br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>CellPadding</b> = 0;<br/>
		///	<br/>
		/// }<br/>
		///	<br/>
		///}<br/>
		/// </p>
		/// </summary>		
		#endregion //CellPadding

		[ DefaultValue(CellPaddingDef) 
		, LocalizedDescription("LD_CalendarLayout_CellPadding")	
		, NotifyParentPropertyAttribute(true)
		] 
		public int CellPadding 
		{
			// No range check here either. HasData compares the value against the default of 2.
			get 
			{ 
				object o = ViewState[CellPaddingID];
				if ( o is int ) return ( int )o;
				return CellPaddingDef;
			}
			set { ViewState[CellPaddingID] = value; }
		}

		#region DropDownYearsNumber

		/// <summary>
		/// <p class="body">The <b>DropDownYearsNumber</b> property indicates the number of years shown in the year dropdown. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>20</b>.</p>
		/// </summary>
		/// <remarks>
		/// <xsd>
		/// <element name="DropDownYearsNumber" minOccurs="0" maxOccurs="1" value="20">
		/// <simpleType base="integer" derivedBy="restriction">
		///    <fractionDigits value="0"/>
		///    <totalDigits value="3"/>
		/// </simpleType >
		/// </element>
		/// </xsd>
		/// </remarks>
		[ DefaultValue(DropDownYearsNumberDef)
		, LocalizedDescription("LD_CalendarLayout_DropDownYearsNumber")
		, NotifyParentPropertyAttribute(true)
		]
		public int DropDownYearsNumber
		{
			// No range check: zero or a negative count is stored as given. Unset reads as 20.
			get { object dropDownYearsNumber = ViewState[DropDownYearsID]; return (dropDownYearsNumber is int) ? (int)dropDownYearsNumber : DropDownYearsNumberDef; }
			set { ViewState[DropDownYearsID] = value; }
		}

		#endregion

		#region NextMonthText

		/// <summary>
		/// <p class="body">The <b>NextMonthText</b> property indicates the string to be used to link to move a <see cref="WebCalendar"/> forward a month. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>></b>. This value is used if <see cref="NextMonthImageUrl"/> is not specified.</p> 
		/// <p class="body">The following example uses the <b>NextMonthText</b> property to change the next month link from "<b><</b>" to "<b>next</b>" (just below the calendar):</p>
		/// <p class="code">
		/// Sub setLayout (Sender As Object, E As EventArgs)<br/>
		/// <br/>
		/// WebCalendar1.Layout.PrevMonthText = &quot;prev&quot;<br/>
		/// WebCalendar1.Layout.<b>NextMonthText</b> = &quot;next&quot;<br/>
		/// WebCalendar2.Layout.PrevMonthImageUrl = &quot;/pix/previous.jpg&quot;<br/>
		/// WebCalendar2.Layout.<b>NextMonthImageUrl</b> = &quot;/pix/forward.jpg&quot;<br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// void setLayout (Sender As Object, E As EventArgs)<br/>
		/// {<br/>
		/// <br/>
		/// WebCalendar1.Layout.PrevMonthText = &quot;prev&quot;;<br/>
		/// WebCalendar1.Layout.<b>NextMonthText</b> = &quot;next&quot;<br/>
		/// WebCalendar2.Layout.PrevMonthImageUrl = &quot;/pix/previous.jpg&quot;<br/>
		/// WebCalendar2.Layout.<b>NextMonthImageUrl</b> = &quot;/pix/forward.jpg&quot;<br/>
		/// <br/>
		///   }<br/>
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// <seealso cref="PrevMonthImageUrl"/>
		/// <seealso cref="NextMonthImageUrl"/>
		/// <seealso cref="PrevMonthText"/>
		/// </summary>
		#endregion //NextMonthText

		[ DefaultValue(NextMonthTextDef) 
		, NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_NextMonthText")
	    ]
		public string NextMonthText
		{
			// Unlike the image URLs, an empty stored string is returned as it is, so the text can
			// be set to "" instead of ">".
			get { object nextMonthText = ViewState[NextMonthTextID]; return ( nextMonthText is string ) ? ( string ) nextMonthText : NextMonthTextDef; }
			set { ViewState[NextMonthTextID] = value; }
		}

		#region NextMonthImageUrl

		/// <summary>
		/// <p class="body">The <b>NextMonthImageUrl</b> property indicates the url for the next month image. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>""</b>.</p>
		/// <p class="body">The following example uses the <b>NextMonthImageUrl</b> property to define the Calendar's month navigation controls text to display next month (">") and previous (<) month text:</p>
		/// <p class="code">
		///<b> Sub</b> setLayout<b> (</b>Sender As Object, E As EventArgs<b>)<br/>
		/// <br/>
		/// </b>WebCalendar1.Layout.PrevMonthText = ">"<br/>
		/// WebCalendar1.Layout.<b>NextMonthText</b> = "<"<br/>
		/// WebCalendar2.Layout.PrevMonthImageUrl = "/pix/previous.jpg"<br/>
		/// WebCalendar2.Layout.<b>NextMonthImageUrl</b> = "/pix/forward.jpg"<br/>
		/// <br/>
		/// <b>End Sub<br/>
		/// <br/>
		/// </b>void setLayout<b> (</b>Sender As Object, E As EventArgs<b>)</b>
		/// {<br/>
		/// <br/>
		/// WebCalendar1.Layout.PrevMonthText = "> "; </b><br/>
		/// WebCalendar1.Layout.<b>NextMonthText</b> = "< "<br/>
		/// <br/>
		/// WebCalendar2.Layout.PrevMonthImageUrl = "/pix/previous.jpg"<br/>
		/// WebCalendar2.Layout.<b>NextMonthImageUrl</b> = "/pix/forward.jpg"<br/>
		/// <br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// <seealso cref="PrevMonthImageUrl"/>
		/// <seealso cref="PrevMonthText"/>
		/// <seealso cref="NextMonthText"/>
		/// </summary>
		#endregion //NextMonthImageUrl

		[ LocalizedDescription("LD_CalendarLayout_NextMonthImageUrl")
		, DefaultValue("")
		, NotifyParentPropertyAttribute(true) 
		, Editor( typeof( FilePathUIEditor ), typeof( UITypeEditor ) )
	    ]
		public string NextMonthImageUrl
		{
			// An empty stored string and a missing or non-string value all give "", so HasData
			// sees "" and unset as the same.
			get { object nextMonthImageUrl = ViewState[NextMonthImageUrlID]; return ( nextMonthImageUrl is string && ((string)nextMonthImageUrl).Length > 0  ) ? (string)nextMonthImageUrl : ""; }
			set { ViewState[NextMonthImageUrlID] = value; }
		}

		#region PrevMonthText
		
		/// <summary>
		/// <p class="body">The <b>PrevMonthText</b> property indicates contains the string to be used to link to move a <see cref="WebCalendar.Month"/> back a month. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b><</b>. This value is used if <see cref="PrevMonthImageUrl"/> is not specified.</p> 
		/// <p class="body">The following example uses the <b>PrevMonthText</b> property to the calendar's month navigation controls text to display next month (">") and previous (<) month text:</p>
		/// <p class="code">
		///<b> Sub</b> setLayout<b> (</b>Sender As Object, E As EventArgs<b>)<br/>
		/// <br/>
		/// </b>WebCalendar1.Layout.<b>PrevMonthText</b> = ">"<br/>
		/// WebCalendar1.Layout.NextMonthText = "<"<br/>
		/// WebCalendar2.Layout.PrevMonthImageUrl = "/pix/previous.jpg"<br/>
		/// WebCalendar2.Layout.NextMonthImageUrl = "/pix/forward.jpg"<br/>
		/// <br/>
		/// <b>End Sub<br/>
		/// <br/>
		/// </b>void setLayout<b> (</b>Sender As Object, E As EventArgs<b>)</b>
		/// {<br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>PrevMonthText</b> = "> "; </b><br/>
		/// WebCalendar1.Layout.NextMonthText = "< "<br/>
		/// <br/>
		/// WebCalendar2.Layout.PrevMonthImageUrl = "/pix/previous.jpg"<br/>
		/// WebCalendar2.Layout.NextMonthImageUrl = "/pix/forward.jpg"<br/>
		/// <br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar.Month"/>
		/// <seealso cref="PrevMonthImageUrl"/>
		/// <seealso cref="NextMonthImageUrl"/>
		/// <seealso cref="NextMonthText"/>
		/// </summary>		
		#endregion //PrevMonthText

		[ LocalizedDescription("LD_CalendarLayout_PrevMonthText")
		, NotifyParentPropertyAttribute(true)
		, DefaultValue(PrevMonthTextDef) 
		]
		public string PrevMonthText
		{
			// Same rule as NextMonthText: "" is kept, and only a missing or non-string value falls
			// back to "<".
			get { object prevMonthText = ViewState[PrevMonthTextID]; return ( prevMonthText is string ) ? ( string ) prevMonthText : PrevMonthTextDef; }
			set { ViewState[PrevMonthTextID] = value; }
		}
	
		#region PrevMonthImageUrl

		/// <summary>
		/// <p class="body">The <b>PrevMonthImageUrl</b> property gets or sets the url of the previous month image. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>""</b>.</p>
		/// <p class="body">The following example uses the <b>PrevMonthImageUrl</b> property to define the Calendar's month navigation controls text to display next month (">") and previous (<) month text:</p>
		/// <p class="code">
		///<b> Sub</b> setLayout<b> (</b>Sender As Object, E As EventArgs<b>)<br/>
		/// <br/>
		/// </b>WebCalendar1.Layout.NextMonthText = ">"<br/>
		/// WebCalendar1.Layout.<b>PrevMonthText</b> = "<"<br/>
		/// WebCalendar2.Layout.<b>PrevMonthImageUrl</b> = "/pix/previous.jpg"<br/>
		/// WebCalendar2.Layout.NextMonthImageUrl = "/pix/forward.jpg"<br/>
		/// <br/>
		/// <b>End Sub<br/>
		/// <br/>
		/// </b>void setLayout<b> (</b>Sender As Object, E As EventArgs<b>)</b>
		/// {<br/>
		/// <br/>
		/// /* WebCalendar1.Layout.NextMonthText = ">"; </b><br/>
		/// WebCalendar1.Layout.<b>PrevMonthText</b> = "< " */<br/>
		/// <br/>
		/// WebCalendar2.Layout.<b>PrevMonthImageUrl</b> = "/pix/previous.jpg"<br/>
		/// WebCalendar2.Layout.NextMonthImageUrl = "/pix/forward.jpg"<br/>
		/// <br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// <seealso cref="NextMonthImageUrl"/>
		/// <seealso cref="PrevMonthText"/>
		/// <seealso cref="NextMonthText"/>
		/// </summary>
		#endregion //PrevMonthImageUrl

		[ LocalizedDescription("LD_CalendarLayout_PrevMonthImageUrl")
		, DefaultValue("")
		, Editor( typeof( FilePathUIEditor ), typeof( UITypeEditor ) )
		, NotifyParentPropertyAttribute(true) 
	    ]
		public string PrevMonthImageUrl
		{
			// Same rule as NextMonthImageUrl: an empty string and unset read alike.
			get { object prevMonthImageUrl = ViewState[PrevMonthImageUrlID]; return ( prevMonthImageUrl is string && ((string)prevMonthImageUrl).Length > 0  ) ? (string)prevMonthImageUrl : ""; }
			set { ViewState[PrevMonthImageUrlID] = value; }
		}

		#region FooterFormat

		/// <summary>
		/// <p class="body">The <b>FooterFormat</b> property indicates the format for the footer of the calendar. This value is stored in ViewState.</p>
		/// <p class="body">The default value is "<b>Today: {0:d}</b>" to display the value of <see cref="WebCalendar.Month"/> today's date, ex, Today: 5/14/2001.</p>
		/// <p class="body">The following example uses the <b>FooterFormat</b> property to add the footer "Selected date" in front of the selected date.  I.e. "Selected date: 11/4/2002.</p>
		/// <p class="code">
		/// Private Sub DisplayMonth_Click(ByVal sender As System.Object, ByVal e As System.EventArgs)<br/>
		/// <br/>
		/// Dim monthDate as DateTime = InputMonth.Text<br/>
		/// Dim showDate as DateTime = WebCalendar1.Month.<b>FooterFormat</b>.EndsWith("{0:d}")<br/>
		/// <br/>
		/// Me.WebCalendar1.Layout.<b>FooterFormat</b> = "Selected date: {0:d}"<br/>
		/// Me.WebCalendar1.Layout.Selected.Date = showDate<br/>
		/// Me.WebCalendar1.Month.Display.Date = monthDate<br/>
		/// <br/>
		/// SelectDefaultListItem()<br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// private void DisplayMonth_Click(object sender, System.EventArgs e){<br/>
		/// <br/>
		/// DateTime monthDate = InputMonth.Text;<br/>
		/// DateTime showDate = WebCalendar1.Month.<b>FooterFormat</b>.EndsWith("{0:d}");<br/>
		/// <br/>
		/// this.WebCalendar1.Layout.<b>FooterFormat</b> = "Selected date: {0:d}";<br/>
		/// this.WebCalendar1.Layout.Month.Display.Date = monthDate;<br/>
		/// <br/>
		/// SelectDefaultListItem();<br/>
		/// <br/>
		/// }
		/// </p>
		/// <seealso cref="WebCalendar.Month"/>
		/// </summary>
		#endregion //FooterFormat

		[ LocalizedDescription("LD_CalendarLayout_FooterFormat")
		, NotifyParentPropertyAttribute(true)
		] 
		public string FooterFormat
		{
			// A stored string is returned even when empty, so "" is kept instead of the default.
			// Only a missing or non-string value falls back.
			get { object footerFormat = ViewState[FooterFormatID]; return ( footerFormat is string ) ? ( string ) footerFormat : FooterFormatDefault; }
			set { ViewState[FooterFormatID] = value; }
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFooterFormat()
		{
			// Compared with the localized default rather than a constant. That is why FooterFormat
			// carries no DefaultValue attribute.
			return !FooterFormat.Equals( FooterFormatDefault );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFooterFormat()
		{
			// Stores the default explicitly rather than removing the key.
			// ShouldSerializeFooterFormat returns false either way.
			FooterFormat = FooterFormatDefault;
			UpdateDesigner();
		}

		/// <summary>
		/// The resource is looked up on every read, so the result follows whatever the resource set
		/// holds at that moment.
		/// </summary>
		private string FooterFormatDefault
		{
			get
			{
				string s = string.Empty;
				try
				{
					s = SR.GetString( "LD_CalendarLayout_FooterFormat_Default" );
				}
				catch ( MissingManifestResourceException ) {}
				// A null or empty resource string is treated like a missing resource, and the
				// fallback is "Today: {0:d}".
				return ( s != null && s.Length != 0 ) ? s : FooterFormatDef;
			}
		}

		#region ShowNextPrevMonth

		/// <summary>
		/// <p class="body">The <b>ShowNextPrevMonth</b> property indicates if the next and previous navigation controls are visible. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>true</b>.</p>
		/// <p class="body">The following example uses the <b>ShowNextPrevMonth</b> property to hide the calendar next and previous month navigation controls:</p>
		/// <p class="code">
		///<b> Sub</b> setLayout<b> (</b>Sender As Object, E As EventArgs<b>)<br/>
		/// <br/>
		/// </b>WebCalendar1.Layout.<b>ShowNextPrevMonth</b> = false <br/> 
		/// <br/>
		/// <b>End Sub<br/>
		/// <br/>
		/// </b>void setLayout<b> (</b>Sender As Object, E As EventArgs<b>)</b>
		/// {<br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>ShowNextPrevMonth</b> = false<br/>
		/// <br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //ShowNextPrevMonth
		
		[ DefaultValue(true) 
		, LocalizedDescription("LD_CalendarLayout_ShowNextPrevMonth")	
		, NotifyParentPropertyAttribute(true)
		]
		public bool ShowNextPrevMonth
		{
			// Unset reads as true, so only an explicit false counts as data in HasData.
			get { object showNextPrevMonth = ViewState[ShowNextPrevMonthID]; return ( showNextPrevMonth is bool ) ? ( bool ) showNextPrevMonth : true; }
			set { ViewState[ShowNextPrevMonthID] = value; }
		}

		#region ShowTitle

		/// <summary>
		/// <p class="body">The <b>ShowTitle</b> property indicates whether to show the title row. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>true</b>.</p>
		/// <p class="body">The following example uses the <b>ShowTitle</b> property to hide the current month and a dropdown of only the current year if <b>ShowDropDowns</b> is set to false. In this example, for some reason they've chosen to provide a two-digit year input, so they need to hide the title to avoid asking for a two-digit year and then showing a four digit year in the title:</p>
		/// <p class="code">
		/// Private Sub Layout1_Click(ByVal sender As System.Object, ByVal e As System.EventArgs)<br/>
		/// <br/>
		/// Dim year As String = "20" + TextBoxYear.Text;<br/>
		/// Dim month As String = TextBoxMonth.Text;<br/>
		/// <br/>
		/// PutIntoCalendar(month, year)<br/>
		/// <br/>
		/// Me.WebCalendar1.Layout.<b>ShowTitle</b> = false<br/>
		/// Me.WebCalendar1.Layout.ShowDropDowns = false<br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// private void Layout1_Click(object sender, System.EventArgs e){<br/>
		/// <br/>
		/// String year = "20" + TextBoxYear.Text;<br/>
		/// String month = TextBoxMonth.Text;<br/>
		/// <br/>
		/// PutIntoCalendar(month, year);<br/>
		/// this.WebCalendar1.Layout.<b>ShowTitle</b> = false;<br/>
		/// this.WebCalendar1.Layout.ShowDropDowns = false;<br/>
		/// <br/>
		/// } 
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //ShowTitle

		[ LocalizedDescription("LD_CalendarLayout_ShowTitle")
		, NotifyParentPropertyAttribute(true)
		, DefaultValue(true) 
		] 
		public bool ShowTitle 
		{
			get 
			{ 
				object showTitle = ViewState[ShowTitleID];
				if ( showTitle is bool ) return (bool)showTitle;
				return true;
			}
			set { ViewState[ShowTitleID] = value; }
		}

		#region ShowMonthDropDown

		/// <summary>
		/// <p class="body">The <b>ShowMonthDropDown</b> property indicates whether to show a month dropdown. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>true</b>.</p>
		/// <p class="body">The following example disables the month <see cref="DropDownList"/>. This property is useful when you only want the dropdown for years to be displayed.</p>
		/// <p class="code">
		/// WebCalendar1.Layout.<b>ShowMonthDropDown</b>  = False
		/// 
		/// WebCalendar1.Layout.<b>ShowMonthDropDown</b> = false;
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //ShowMonthDropDown

		[ LocalizedDescription("LD_CalendarLayout_ShowMonthDropDown")
		, DefaultValue(true) 
		, NotifyParentPropertyAttribute(true)
		] 
		public bool ShowMonthDropDown 
		{
			get 
			{ 
				object showMonthDropDown = ViewState[ShowMonthDropDownID];
				if ( showMonthDropDown is bool ) return (bool)showMonthDropDown;
				return true;
			}
			set { ViewState[ShowMonthDropDownID] = value; }
		}

		#region ShowYearDropDown

		/// <summary>
		/// <p class="body">The <b>ShowYearDropDown</b> property indicates whether to show a year dropdown. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>true</b>.</p>
		/// <p class="body">The following example wants to disable the year <see cref="DropDownList"/> so that the user cannot accidently select a year that has been provided by the other data source that their application uses:</p>
		/// <p class="code">
		/// If New ListItem(WebCalendar1.Month.Display.Year.ToString) Then <br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>ShowYearDropDown</b> = False<br/>
		/// <br/>
		/// Dim yrItem As ListItem<br/>
		/// <br/>
		/// Else<br/>
		/// <br/>
		/// 'Do nothing<br/>
		/// <br/>
		/// End If<br/> 
		/// <br/>
		/// if (new ListItem(WebCalendar1.Month.Display.Year.ToString)){ <br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>ShowYearDropDown</b> = false;<br/>
		/// <br/>
		/// ListItem yrItem;<br/>
		///	<br/>
		/// }else{<br/>
		///	<br/>
		///	//do nothing<br/>
		///	<br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //ShowYearDropDown

		[NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_ShowYearDropDown")
		, DefaultValue(true) 
		] 
		public bool ShowYearDropDown 
		{
			get 
			{ 
				object showYearDropDown = ViewState[ShowYearDropDownID];
				if ( showYearDropDown is bool ) return (bool)showYearDropDown;
				return true;
			}
			set { ViewState[ShowYearDropDownID] = value; }
		}

		#region ShowFooter

		/// <summary>
		/// <p class="body">The <b>ShowFooter</b> property indicates whether to show the footer row. The footer is the last row of the calendar, and contains the <see cref="SelectedDate"/>, along with what is specified by the <see cref="FooterFormat"/> property.</p>
		/// <p class="body">The default value is <b>true</b>.</p>
		/// <p class="body">The following example hides the selected date.</p>
		/// <p class="code">
		/// WebCalendar1.Layout.<b>ShowFooter</b> = false;
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// <seealso cref="SelectedDate"/>
		/// <seealso cref="FooterFormat"/>
		/// </summary>
		#endregion //ShowFooter

		[ DefaultValue(true) 
		, NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_ShowFooter")
		] 
		public bool ShowFooter 
		{
			get 
			{ 
				object showFooter = ViewState[ShowFooterID];
				if ( showFooter is bool ) return (bool)showFooter;
				return true;
			}
			set { ViewState[ShowFooterID] = value; }
		}

		#region ReadOnly

		/// <summary>
		/// <p class="body">The <b>ReadOnly</b> property indicates whether the control CAN be edited. This value is stored in ViewState.</p> 
		/// <p class="body">The default value is <b>false</b>.</p>
		/// <p class="body">The <b>ReadOnly</b> property is best used in conjunction with JavaScript or Visual Basic Script. Some examples that utilize both will follow here:</p>
		/// <p class="code">
		/// Sub GoToWebForm8 (Sender as Object, E As EventArgs)<br/>
		/// <br/>
		/// //Presents a dropdown box of WebForm names<br/>
		/// <br/>
		/// Dim sValue As Integer = MonthListBox.SelectedItem.Value<br/>
		/// Dim curDate As String = WebCalendar1.Month.Display.Year.ToString<br/>
		/// Dim dateItem As New ListItem(curDate, curDate)<br/>
		/// Dim legalValue As Boolean<br/>
		/// <br/>
		/// PerformLookup(sValue)<br/>
		/// <br/>
		/// //Retain the current date if a form is switched and this form is visited again<br/>
		/// <br/>
		/// If sValue = 8 Then<br/>
		/// YearListBox.Items.Clear()<br/>
		/// CreateYearSelect()<br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>ReadOnly</b> = False<br/>
		/// WebCalendar1.Style.DayOfTheWeek.BackColor = System.Drawing.Color.LightBlue<br/>
		/// WebCalendar1.Headers.DayHeader.BoldedText = False<br/>
		/// WebCalendar1.SelectedDate = curDate<br/>
		/// <br/>
		/// Try <br/>
		/// For x = YearListBox.Items.Count - 1 To 0 Step -1<br/>
		/// <br/>
		/// If YearListBox.Items(x).Value = WebCalendar1.Month.Display.Year.ToString Then<br/>
		/// legalValue = True <br/>
		/// Exit For <br/>
		/// End If <br/>
		/// <br/>
		/// Next x<br/>
		/// Catch ex As IndexOutOfRangeException<br/>
		/// End Try <br/>
		/// <br/>
		/// Try <br/>
		/// Call SetSelectedIndex(YearListBox.Items, IIf(legalValue, curDate, WebCalendar1.SelectedDate))<br/>
		/// Catch ex As Exception<br/>
		/// End Try <br/>
		/// Else<br/>
		/// WebCalendar1.Style.DayOfTheWeek.BackColor = System.Drawing.Color.LightCyan<br/>
		/// WebCalendar1.Headers.DayHeader.BoldedText = True<br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>ReadOnly</b> = True<br/>
		/// End If <br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// 'Add the following to the page load and body onload attributes to see the code work as described above.<br/>
		/// WebCalendar1.SelectedDate = WebCalendar1.Month.TodayDate<br/>
		/// SelectDefaultFormatDates() <br/>
		/// <br/>
		/// 'Body Tag: &lt;body onload="SelectDefaultItem(YearListBox, WebCalendar1.Month.Display.Year.ToString)"...&gt;<br/>  
		/// <br/>
		/// <br/><br/>private void GoToWebForm8(Object sender, EventArgs e){<br/>
		///	<br/>
		///	//Presents a dropbox of the current WebForm names<br/>
		///	<br/>
		///	int sValue = Int32.Parse(MonthListBox.SelectedItem.Value);<br/>
		///	String curDate = WebCalendar1.Month.Display.Year.ToString();<br/>
		///	ListItem dateItem = new ListItem(curDate , curDate);<br/>
		///	Boolean legalValue = false;<br/>
		///	<br/>
		///	PerformLookup (sValue);<br/>
		///	<br/>
		///	// Retain the current date if a form is switched and this form is visited again.<br/>
		///	<br/>
		///	if (sValue == 8)<br/>
		///	{<br/>
		///	YearListBox.Items.Clear();<br/>
		///	CreateYearSelect();<br/>
		///	<br/>
		///	WebCalendar1.Layout.<b>ReadOnly</b> = false;<br/>
		///	WebCalendar1.Style.DayOfTheWeek.BackColor = System.Drawing.Color.LightBlue;<br/>
		///	WebCalendar1.Headers.DayHeader.BoldedText = false;<br/>
		///	WebCalendar1.SelectedDate = curDate;<br/>
		///	<br/>
		///	try <br/>
		///	{<br/>
		///	for (int x=YearListBox.Items.Count-1; x>=0; x--)<br/>
		/// 	{<br/>
		/// if (YearListBox.Items[x].Value == WebCalendar1.Month.Display.Year.ToString())<br/>
		/// {<br/>
		/// legalValue = true;<br/>
		/// break;<br/>
		///	}<br/>
		///	} <br/>
		///	}<br/>
		///	catch (IndexOutOfRangeException ex){}<br/>
		///	<br/>
		///	try <br/>
		///	{<br/>
		///	SetSelectedIndex(YearListBox.Items, (legalValue == true) ? curDate : WebCalendar1.SelectedDate);<br/>
		///	}<br/>
		///	catch (Exception ex){}<br/>
		///	}<br/>
		///	else<br/>
		///	{<br/>
		///	WebCalendar1.Style.DayOfTheWeek.BackColor = System.Drawing.Color.LightCyan;<br/>
		///	WebCalendar1.Headers.DayHeader.BoldedText = true;<br/>
		///	<br/>
		///	WebCalendar1.Layout.<b>ReadOnly</b> = true;<br/>
		///	}<br/>
		/// }<br/>
		/// <br/>
		///  Add the following to the page load and body onload attributes to see the code work as described above:<br/>
		///  <br/>
		///  WebCalendar1.SelectedDate = WebCalendar1.Month.TodayDate;<br/> 
		///  SelectDefaultFormatDates(); <br/>
		///  <br/>
		///  //Body Tag: &lt;body <br/>
		///  //onload="SelectDefaultItem(YearListBox , WebCalendar1.Month.Display.Year.ToString)"...&gt;<br/>
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //ReadOnly

		[ LocalizedDescription("LD_CalendarLayout_ReadOnly")
		, NotifyParentPropertyAttribute(true)
		, DefaultValue(false) 
		] 
		public bool ReadOnly 
		{
			get 
			{ 
				object readOnly = ViewState[ReadOnlyID];
				if ( readOnly is bool ) return (bool)readOnly;
				return false;
			}
			set { ViewState[ReadOnlyID] = value; }
		}

		#region AllowNull

		/// <summary>
		/// <p class="body">The <b>AllowNull</b> property indicates whether <see cref="SelectedDate"/> can be null or if it <b>has</b> to be set to a date value. This value is stored in ViewState.</p> 
		/// <p class="body">The default value is <b>true</b>.</p>
		/// <p class="body">The <b>AllowNull</b> property is best used in conjunction with JavaScript or Visual Basic Script. Some examples that utilize both will follow here:</p>
		/// <p class="code">
		/// Private Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs)<br/>
		/// <br/>
		/// 'The changing of the test wording in the calendar is &quot;just to give it a name&quot;<br/>
		/// 'so to speak; so that you know where you are within it when you're clicking around.<br/>
		/// <br/>
		/// If Not IsPostBack Then <br/>
		/// Me.WebCalendar1.Month.DayHeaderFormatType = DayHeaderFormatMode.DayOfTheWeek <br/>
		/// Me.WebCalendar1.Layout.AllowNull = False<br/>
		/// WebCalendar1.Headers.DayHeader.Text = "Select Item Sort"<br/>
		/// End If <br/>
		/// <br/>
		/// If WebCalendar1.Layout.<b>AllowNull</b> = False Then <br/>
		/// WebCalendar1.Headers.DayHeader.Text = "Select List Sort"<br/>
		/// End If <br/>
		/// <br/>
		/// If Not IsPostBack Then<br/>
		/// <br/>
		///'The SelectDefaultItem method in this application doesn't<br/>
		///'have to be called more than once.  Calling it once in the <br/>
		///'Page_Load of the page does the trick.<br/>
		///<br/>
		/// SelectDefaultItem(YearListBox , WebCalendar1.Month.Display.Year.ToString)<br/>
		/// SelectDefaultItem(MonthListBox , WebCalendar1.Month.Display.Month.ToString)<br/>
		/// <br/>
		///'This is java calls, but can be written in many scripting tools including javascript <br/>
		///'or jscript, whatever suites coder taste. Please note that the onmouseover is essential <br/>
		///'to have the sort switch from row-wise to column-wise seamlessly since default is column-wise.<br/>
		///<br/>
		///'If/when a page sort is desired the effects don't show land as well using onmouseover alone.<br/>
		///<br/>
		/// WebCalendar1.Attributes("onmousedown") = "WebCalendar1Layout_Click();" <br/>
		/// WebCalendar1.Attributes("onmouseover") = "document.forms[0].RowWiseSort.checked = true" <br/>
		/// InputYear.Attributes("onchange") = "YearListBox_SelectedIndexChanged();" <br/>
		/// InputYear.Attributes("onkeypress") = "InputYear_KeyPress(event);" <br/>
		/// InputMonth.Attributes("onchange") = "MonthListBox_SelectedIndexChanged();" <br/>
		/// End If <br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// void Page_Load(Object sender, EventArgs e){<br/>
		///	<br/>
		///	/* the changing of the test wording in the calendar is &quot;just to give it a name&quot;<br/>
		///	so to speak; so that you know where you are within it when you're clicking around.<br/>
		///	If Not IsPostBack Then */<br/> 
		///	<br/>
		///	WebCalendar1.Month.DayHeaderFormatType = DayHeaderFormatMode.DayOfTheWeek;<br/> 
		///	WebCalendar1.Layout.AllowNull = false;<br/>
		///	WebCalendar1.Headers.DayHeader.Text = "Select Item Sort";<br/>
		/// }<br/> 
		///	<br/>
		///	if(WebCalendar1.Layout.<b>AllowNull</b> == false){ <br/>
		///	<br/>
		///	WebCalendar1.Headers.DayHeader.Text = "Select List Sort";<br/>
		///	<br/>
		///	}<br/> 
		///	<br/>
		///	if (!IsPostBack){<br/>
		///	<br/>
		///	/* The SelectDefaultItem method in this application doesn't<br/>
		///	have to be called more than once.  Calling it durng the <br/>
		///	Page_Load of the page does the trick.
		///	*/ <br/> 
		///	<br/>
		///	SelectDefaultItem(YearListBox , WebCalendar1.Month.Display.Year.ToString);<br/>
		///	SelectDefaultItem(MonthListBox , WebCalendar1.Month.Display.Month.ToString);<br/>
		///	<br/>
		///	/* This is java calls, but can be written in many scripting tools including javascript <br/>
		///	or jscript, whatever suites coder taste. Please note that the onmouseover is essential <br/>
		///	to have the sort switch from row-wise to column-wise seamlessly since default is <br/>
		///	column-wise. If/when a page sort is desired the effects don't show land as well using <br/>
		///	onmouseover alone. */<br/>
		///	<br/>
		///	WebCalendar1.Attributes("onmousedown") = "WebCalendar1Layout_Click();";<br/> 
		///	WebCalendar1.Attributes("onmouseover") = "document.forms[0].RowWiseSort.checked = true";<br/> 
		///	InputYear.Attributes("onchange") = "YearListBox_SelectedIndexChanged();";<br/> 
		///	InputYear.Attributes("onkeypress") = "InputYear_KeyPress(event);";<br/> 
		///	InputMonth.Attributes("onchange") = "MonthListBox_SelectedIndexChanged();";<br/> 
		/// }<br/> 
		///	
		///	}<br/>
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// <seealso cref="SelectedDate"/>
		/// </summary>
		#endregion //AllowNull

		[ LocalizedDescription("LD_CalendarLayout_AllowNull")
		, NotifyParentPropertyAttribute(true)
		, DefaultValue(true) 
		] 
		public bool AllowNull 
		{
			// AllowNull also decides whether SelectedDate falls back to Today when nothing is
			// selected.
			get 
			{ 
				object allowNull = ViewState[AllowNullID];
				if ( allowNull is bool ) return (bool)allowNull;
				return true;
			}
			set { ViewState[AllowNullID] = value; }
		}
		
		#region ChangeMonthToDateClicked

		/// <summary>
		/// <p class="body">The <b>ChangeMonthToDateClicked</b> property indicates that to make this calendar's days link to <see cref="WebCalendar"/> itself. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <b>false</b>.</p>
		/// <p class="body">The following example changes the layout from the default and disables AllowNull so the date is cannot be nullified by the user:</p>
		/// <p class="code">
		/// If Not IsPostBack Then <br/>
		///	<br/>
		/// Me.WebCalendar1.Month.<b>ChangeMonthToDateClicked</b> = True<br/> 
		/// Me.WebCalendar1.Layout.AllowNull = False<br/>
		///	<br/>
		/// End If<br/>
		///	<br/>
		/// if(!IsPostBack){<br/>
		///	<br/>
		/// WebCalendar1.Month.<b>ChangeMonthToDateClicked</b> = true; <br/>
		/// WebCalendar1.Layout.AllowNull = false<br/>
		///	<br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar.Month"/>
		/// <seealso cref="WebCalendar.Month.ChangeMonthToDateClicked"/>
		/// </summary>		
		#endregion //ChangeMonthToDateClicked

		[ NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_ChangeMonthToDateClicked")	
		, DefaultValue(false)
		]
		public bool ChangeMonthToDateClicked
		{
			get 
			{ 
				object changeMonthToDateClicked = ViewState[ChangeMonthToDateClickedID];
				if ( changeMonthToDateClicked is bool ) return (bool)changeMonthToDateClicked;
				return false;
			}
			set { ViewState[ChangeMonthToDateClickedID] = value; }
		}

		#region DayNameFormat

		/// <summary>
		/// <p class="body">The <b>DayNameFormat</b> property indicates the format in which to display day names. The default value is <see cref="Web.UI.WebControls.DayNameFormat"/>.Short.</p>
		/// <p class="code">
		/// Public Property DayNameFormat As DayNameFormat<br/>
		/// public DayNameFormat DayNameFormat { set, get }
		/// </p>
		/// <p class="body">The following example uses the <b>DayNameFormat</b> property to change the format of WebCalendar1 to "DayNameFormat.FirstTwoLetters".</p>
		/// <p class="code">
		/// If Not IsPostBack Then <br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>DayNameFormat</b> = DayNameFormat.FirstTwoLetters<br/>
		/// <br/>
		/// Me.WebCalendar1.Layout.AllowNull = False<br/>
		/// WebCalendar1.Headers.DayHeader.Text = "Select Item Sort"<br/>
		/// End If <br/>
		/// <br/>
		/// If WebCalendar1.Layout.AllowNull = False <br/>
		/// WebCalendar1.Headers.DayHeader.Text = "Select List Sort"<br/>
		/// End If <br/>
		/// <br/>
		/// if(!IsPostBack){ <br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>DayNameFormat</b> = DayNameFormat.FirstTwoLetters;<br/>
		/// <br/>
		/// WebCalendar1.Layout.AllowNull = false; <br/>
		/// WebCalendar1.Headers.DayHeader.Text = "Select Item Sort"; <br/>
		/// }<br/>
		/// <br/>
		/// if(WebCalendar1.Layout.AllowNull == false){ <br/>
		/// <br/>
		/// WebCalendar1.Headers.DayHeader.Text = "Select List Sort"; <br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="VisibleDayNames"/>
		/// <seealso cref="VisibleDays"/>
		/// <seealso cref="VisibleMonth"/>
		/// <seealso cref="WebCalendar.Month"/>
		/// <seealso cref="WebCalendar"/>
		/// <seealso cref="WebCalendar.Month.DayHeaderFormat"/>
		/// <seealso cref="WebCalendar.Month.DayHeaderFormatType"/>
		/// </summary>
		#endregion //DayNameFormat
		
		[ LocalizedDescription("LD_CalendarLayout_DayNameFormat")
		, NotifyParentPropertyAttribute(true)
		, DefaultValue(DayNameFormat.Short) 
		]
		public DayNameFormat DayNameFormat
		{
			// A stored value of any other type falls back to the default instead of failing the
			// cast. The other enum-typed properties below follow the same rule.
			get { object dayNameFormat = ViewState[DayNameFormatID]; return ( dayNameFormat is DayNameFormat ) ? ( DayNameFormat ) dayNameFormat : DayNameFormat.Short; }
			set { ViewState[DayNameFormatID] = value; }
		}

		#region VisibleDayNames

		/// <summary>
		/// <p class="body">The <b>VisibleDayNames</b> property indicates the days of the week that are visible. You specify the days yourself through the <see cref="VisibleDays"/> enumerator. You can combine while setting <b>VisibleDayNames</b>. For example, to display  of the week, you would set VisibleDayNames to VisibleDays.Wednesday | VisibleDays.Friday. This value is stored in ViewState.</p>
		/// <p class="body">The default value is <see cref="VisibleDays.AllDays"/>.</p>
		/// <p class="body">The following example uses the <b>VisibleDayNames</b> property to hide Saturday and Sunday headers in the calendar display.</p>
		/// <p class="code">
		/// Sub hideWeekend(Sender As Object, E As EventArgs)<br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>VisibleDayNames</b> = VisibleDays.Monday | VisibleDays.Tuesday | VisibleDays.Wednesday | VisibleDays.Thursday | VisibleDays.Friday<br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// void hideWeekend(Object sender, EventArgs e){<br/>
		/// <br/>
		/// WebCalendar1.Layout.<b>VisibleDayNames</b> = VisibleDays.Monday | VisibleDays.Tuesday | VisibleDays.Wednesday | VisibleDays.Thursday | VisibleDays.Friday;<br/>
		/// <br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="VisibleDays"/>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //VisibleDayNames
		
		[ NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_VisibleDayNames")
		, DefaultValue(VisibleDays.AllDays) 
		]
		public VisibleDays VisibleDayNames
		{
			get { object visibleDayNames = ViewState[VisibleDayNamesID]; return ( visibleDayNames is VisibleDays ) ? ( VisibleDays ) visibleDayNames : VisibleDays.AllDays; }
			set { ViewState[VisibleDayNamesID] = value; }
		}

		#region FirstDayOfWeek

		/// <summary>
		/// <p class="body">The <b>FirstDayOfWeek</b> property indicates the first day of each week in the calendar, regardless of what day of the week the month actually starts on. The value of this property determines the order in which the days-of-week names will be displayed.</p>
		/// <p class="body">The default value is <see cref="FirstDayOfWeek"/>.Default.</p>
		/// <p class="body">The following example uses the <b>FirstDayOfWeek</b> property to lay the calendar out with the first day of each week starting with Monday:</p>
		/// <p class="code">
		/// Sub mondayLayout(Sender As Object, E As EventArgs)<br/>
		/// <br/>
		/// WebCalendar1.hasLayout = false<br/>
		/// WebCalendar1.Layout.<b>FirstDayOfWeek</b> = FirstDayOfWeek.Monday<br/>
		/// WebCalendar1.hasLayout = true<br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// void mondayLayout(Object sender, EventArgs e){<br/>
		/// <br/>
		/// WebCalendar1.hasLayout = false;<br/>
		/// WebCalendar1.Layout.<b>FirstDayOfWeek</b> = FirstDayOfWeek.Monday;<br/>
		/// WebCalendar1.hasLayout = true;<br/>
		/// <br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //FirstDayOfWeek
		
		[ LocalizedDescription("LD_CalendarLayout_FirstDayOfWeek")
		, NotifyParentPropertyAttribute(true)
		, DefaultValue(FirstDayOfWeek.Default) 
		]
		public FirstDayOfWeek FirstDayOfWeek
		{
			get { object firstDayOfWeek = ViewState[FirstDayOfWeekID]; return ( firstDayOfWeek is FirstDayOfWeek ) ? ( FirstDayOfWeek ) firstDayOfWeek : FirstDayOfWeek.Default; }
			set { ViewState[FirstDayOfWeekID] = value; }
		}

		#region NextPrevFormat

		/// <summary>
		/// <p class="body">The <b>NextPrevFormat</b> property indicates the format in which to display the navigation month names. The default value is <see cref="NextPrevFormat.CustomText"/>.</p>
		/// <p class="code">
		/// Public Property NextPrevFormat As NextPrevFormat<br/>
		/// public NextPrevFormat NextPrevFormat { set, get }<br/>
		/// </p>
		/// <p class="body">The following example uses the <b>NextPrevFormat</b> property to format the previous and next navigation controls as full-month names.</p>
		/// <p class="code">
		/// Sub setNPFormData(Sender As Object, E As EventArgs)<br/>
		/// <br/>
		/// Dim prevMonth As String<br/>
		/// Dim nextMonth As String<br/>
		/// <br/>
		/// WebCalendar1.hasLayout = false<br/>
		/// WebCalendar1.Layout.<b>NextPrevFormat</b> = NextPrevFormat.FullMonth<br/>
		/// WebCalendar1.hasLayout = true<br/>
		/// <br/>
		/// prevMonth = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(WebCalendar1.Month.Display.<b>Previous</b>.Month)<br/>
		/// nextMonth = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(WebCalendar1.Month.Display.<b>Next</b>.Month)<br/>
		/// PrevMonthData.Text = prevMonth<br/>
		/// NextMonthData.Text = nextMonth<br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// void setNPFormData(Object sender, EventArgs e){<br/>
		/// <br/>
		///	String prevMonth;<br/>
		///	String nextMonth;<br/>
		///	<br/>
		///	WebCalendar1.hasLayout = false;<br/>
		///	WebCalendar1.Layout.<b>NextPrevFormat</b> = NextPrevFormat.FullMonth;<br/>
		///	WebCalendar1.hasLayout = true;<br/>
		///	<br/>
		///	prevMonth = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(WebCalendar1.Month.Display.<b>Previous</b>.Month);<br/>
		///	nextMonth = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(WebCalendar1.Month.Display.<b>Next</b>.Month);<br/>
		///	PrevMonthData.Text = prevMonth;<br/>
		///	NextMonthData.Text = nextMonth;<br/>
		/// }<br/>
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //NextPrevFormat
		
		[ NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_NextPrevFormat")
		, DefaultValue(NextPrevFormat.CustomText) 
		]
		public NextPrevFormat NextPrevFormat
		{
			get { object nextPrevFormat = ViewState[NextPrevFormatID]; return ( nextPrevFormat is NextPrevFormat ) ? ( NextPrevFormat ) nextPrevFormat : NextPrevFormat.CustomText; }
			set { ViewState[NextPrevFormatID] = value; }
		}

		#region ShowGridLines

		/// <summary>
		/// <p class="body">The <b>ShowGridLines</b> property indicates the layout lines around the days in the calendar if any. The default value is <see cref="GridLinesType.None"/>.</p>
		/// <p class="code">
		/// Public Property ShowBorders As BordersType<br/>
		/// public BordersType ShowBorders { set, get }
		/// </p>
		/// <p class="body">The following example uses the <b>ShowGridLines</b> property to lay out a border around the calendar where any borders will be rendered.</p>
		/// <p class="code">
		/// Sub setShowBordersOption(Sender As Object, E As EventArgs)<br/>
		/// <br/>
		/// WebCalendar1.hasLayout = false<br/>
		/// WebCalendar1.Layout.<b>ShowGridLines</b> = GridLinesType.All<br/>
		/// WebCalendar1.hasLayout = true<br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// void setShowBordersOption(Object sender, EventArgs e){<br/>
		/// <br/>
		/// WebCalendar1.hasLayout = false;<br/>
		/// WebCalendar1.Layout.<b>ShowGridLines</b> = GridLinesType.All;<br/>
		/// WebCalendar1.hasLayout = true;<br/>
		/// <br/>
		/// }
		/// </p>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //ShowGridLines
		
		[ NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_ShowGridLines")
		, DefaultValue(GridLinesType.None) 
		]
		public GridLinesType ShowGridLines
		{
			get { object showGridLines = ViewState[ShowGridLinesID]; return ( showGridLines is GridLinesType ) ? ( GridLinesType ) showGridLines : GridLinesType.None; }
			set { ViewState[ShowGridLinesID] = value; }
		}

		#region TitleFormat

		/// <summary>
		/// <p class="body">The <b>TitleFormat</b> property indicates the format in which to display the current year and month shown in the calendar.</p>
		/// <p class="body">The default value is <see cref="TitleFormat"/>.MonthYear</p>
		/// <p class="body">The following example uses the <b>TitleFormat</b> property to lay out the title format as YearMonth.</p>
		/// <p class="code">
		/// Sub setTheTitleFormat(Sender As Object, E As EventArgs)<br/>
		/// <br/>
		/// WebCalendar1.hasLayout = false<br/>
		/// WebCalendar1.Layout.<b>TitleFormat</b> = TitleFormat.YearMonth<br/>
		/// WebCalendar1.hasLayout = true<br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// void setTheTitleFormat(Object sender, EventArgs e){<br/>
		/// <br/>
		/// WebCalendar1.hasLayout = false;<br/>
		/// WebCalendar1.Layout.<b>TitleFormat</b> = TitleFormat.YearMonth;<br/>
		/// WebCalendar1.hasLayout = true;<br/>
		/// <br/>
		/// }
		/// </p>
		/// <seealso cref="WebCalendar.Month"/>
		/// <seealso cref="WebCalendar"/>
		/// </summary>
		#endregion //TitleFormat
		
		[ LocalizedDescription("LD_CalendarLayout_TitleFormat")
		, NotifyParentPropertyAttribute(true)
		, DefaultValue(TitleFormat.MonthYear) 
		]
		public TitleFormat TitleFormat
		{
			get { object titleFormat = ViewState[TitleFormatID]; return ( titleFormat is TitleFormat ) ? ( TitleFormat ) titleFormat : TitleFormat.MonthYear; }
			set { ViewState[TitleFormatID] = value; }
		}

		#region GridLineColor

		/// <summary>
		/// <p class="body">The <b>GridLineColor</b> property indicates the color to be used for the grid lines.</p>
		/// <p class="body">The default value is <see cref="System.Drawing.Color.Empty"/>.</p>
		/// <p class="body">The following example uses the <b>GridLineColor</b> property to change the color of the grid lines to <see cref="System.Drawing.Color.Black"/>.</p>
		/// <p class="code">
		/// dailyCalendar.Layout.GridLineColor = System.Drawing.Color.Black
		/// dailyCalendar.Layout.GridLineColor = System.Drawing.Color.Black;
		/// </p>
		/// <seealso cref="Layout"/>
		/// </summary>
		#endregion //GridLineColor

		[ NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_GridLineColor")
		, DefaultValue(typeof(Color), "")
		]
		public Color GridLineColor
		{
			get 
			{ 
				object gridLineColor = ViewState[GridLineColorID];
				return ( gridLineColor is Color ) ? ( Color ) gridLineColor : Color.Empty;
			}
			set { ViewState[GridLineColorID] = value; }
		}
		
		#region MonthSelectorWidth

		/// <summary>
		/// <p class="body">The <b>MonthSelectorWidth</b> property indicates the width of the month selector.</p> 
		/// <p class="code">
		/// Public Property MonthSelectorWidth As System.Web.UI.WebControls.Unit<br/>
		/// public System.Web.UI.WebControls.Unit MonthSelectorWidth { set, get }<br/>
		/// </p>
		/// <p class="body">The default value is <see cref="System.Web.UI.WebControls.Unit.Empty"/>.</p>
		/// <p class="body">The following example uses the <b>YearSelectorWidth</b> property to change the width of the month selector to 20mm.</p>
		/// <p class="code">
		/// ASPxCalendar1.Layout.MonthSelectorWidth = New Unit(20, System.Drawing.FontUnit.Mm);<br/>
		/// ASPxCalendar1.Layout.YearSelectorWidth = Unit.Parse("20mm");
		/// ASPxCalendar1.Layout.MonthSelectorWidth = Unit.Parse("20mm");<br/>
		/// ASPxCalendar1.Layout.YearSelectorWidth = new Unit(20, System.Drawing.FontUnit.Mm);
		/// </p>
		/// <seealso cref="YearSelectorWidth"/>
		/// <seealso cref="System.Web.UI.WebControls.Unit"/>
		/// </summary>
		#endregion //MonthSelectorWidth
		
		[ NotifyParentPropertyAttribute(true)
		, LocalizedDescription("LD_CalendarLayout_MonthSelectorWidth")
		, DefaultValue(typeof(Unit), "")
		]
		public Unit MonthSelectorWidth
		{
			get { object monthSelectorWidth = ViewState[MonthSelectorWidthID]; return ( monthSelectorWidth is Unit ) ? ( Unit ) monthSelectorWidth : Unit.Empty; }
			set { ViewState[MonthSelectorWidthID] = value; }
		}

		#region YearSelectorWidth

		/// <summary>
		/// <p class="body">The <b>YearSelectorWidth</b> property indicates the width of the year selector.</p> 
		/// <p class="code">
		/// Public Property YearSelectorWidth As System.Web.UI.WebControls.Unit<br/>
		/// public System.Web.UI.WebControls.Unit YearSelectorWidth { set, get }<br/>
		/// </p>
		/// <p class="body">The default value is <see cref="System.Web.UI.WebControls.Unit.Empty"/>.</p>
		/// <p class="body">The following example uses the <b>YearSelectorWidth</b> property to change the width of the year selector to 20mm.</p>
		/// <p class="code">
		/// ASPxCalendar1.Layout.YearSelectorWidth = New Unit(20, System.Drawing.FontUnit.Mm);<br/>
		/// ASPxCalendar1.Layout.MonthSelectorWidth = Unit.Parse("20mm");
		/// ASPxCalendar1.Layout.<b>YearSelectorWidth</b> = Unit.Parse("20mm");<br/>
		/// ASPxCalendar1.Layout.<b>YearSelectorWidth</b> = new Unit(20, System.Drawing.FontUnit.Mm);
		/// </p>
		/// <seealso cref="MonthSelectorWidth"/>
		/// <seealso cref="System.Web.UI.WebControls.Unit"/>
		/// </summary>
		#endregion //YearSelectorWidth

		[ LocalizedDescription("LD_CalendarLayout_YearSelectorWidth")
		, NotifyParentPropertyAttribute(true)
		, DefaultValue(typeof(Unit), "")
		]
		public Unit YearSelectorWidth
		{
			get { object yearSelectorWidth = ViewState[YearSelectorWidthID]; return ( yearSelectorWidth is Unit ) ? ( Unit ) yearSelectorWidth : Unit.Empty; }
			set { ViewState[YearSelectorWidthID] = value; }
		}

		#region CalendarStyle

		/// <summary>
		/// <p class="body">The <b>CalendarStyle</b> property gets the Style of the whole Calendar.</p> 
		/// <p class="code">
		/// public Style CalendarStyle { get; }
		/// </p>
		/// <p class="body">The following example uses the <b>CalendarStyle</b> property to change the background color of the Calendar.</p>
		/// <p class="code">
		/// DailyCalendar1.Layout.CalendarStyle.BackColor = Color.Crimson;
		/// </p>
		/// </summary>
		#endregion //CalendarStyle

		[ NotifyParentPropertyAttribute( true )
		, LocalizedDescription( "LD_CalendarLayout_ControlStyle" )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style CalendarStyle
		{ 
			get
			{ 
				// Created lazily, so reading the property is enough to create the style.
				// ShouldSerialize, Reset and HasData read the field instead, so they never create
				// one.
				if ( calendarStyle == null ) calendarStyle = CreateStyle();
				return calendarStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCalendarStyle()
		{
			// The true argument is used only for CalendarStyle, here and in ResetCalendarStyle,
			// HasData and Reset(bool). Keep these four calls matched.
			return Style.HasData( calendarStyle, true );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCalendarStyle()
		{
			// A style that was never created has nothing to reset, so the designer is not
			// refreshed either.
			if ( calendarStyle != null )
			{
				calendarStyle.Reset( true );
				UpdateDesigner();
			}
		}

		#region DayHeaderStyle
		/// <summary>
		/// <p class="body">Gets the Style of the Day Header of the Calendar.</p>
		/// </summary>
		#endregion //DayHeaderStyle
		
		[ LocalizedDescription( "LD_CalendarLayout_DayHeaderStyle" )
		, NotifyParentPropertyAttribute( true )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style DayHeaderStyle
		{ 
			get
			{ 
				if ( dayHeaderStyle == null ) dayHeaderStyle = CreateStyle();
				return dayHeaderStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDayHeaderStyle()
		{
			return Style.HasData( dayHeaderStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDayHeaderStyle()
		{
			if ( dayHeaderStyle != null )
			{
				dayHeaderStyle.Reset();
				UpdateDesigner();
			}
		}

		#region DayStyle
		/// <summary>
		/// <p class="body">Gets the Style of the current month's days.</p>
		/// </summary>
		#endregion //DayStyle

		[ NotifyParentPropertyAttribute( true )
		, LocalizedDescription( "LD_CalendarLayout_DayStyle" )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style DayStyle
		{ 
			get
			{ 
				if ( dayStyle == null ) dayStyle = CreateStyle();
				return dayStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDayStyle()
		{
			return Style.HasData( dayStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDayStyle()
		{
			if ( dayStyle != null )
			{
				dayStyle.Reset();
				UpdateDesigner();
			}
		}

		#region NextPrevStyle
		/// <summary>
		/// <p class="body">Gets the Style of the Next Previous links.</p>
		/// </summary>
		#endregion //NextPrevStyle
		
		[ LocalizedDescription( "LD_CalendarLayout_NextPrevStyle" )
		, NotifyParentPropertyAttribute( true )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style NextPrevStyle
		{ 
			get
			{ 
				if ( nextPrevStyle == null ) nextPrevStyle = CreateStyle();
				return nextPrevStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNextPrevStyle()
		{
			return Style.HasData( nextPrevStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNextPrevStyle()
		{
			if ( nextPrevStyle != null )
			{
				nextPrevStyle.Reset();
				UpdateDesigner();
			}
		}

		#region OtherMonthDayStyle
		/// <summary>
		/// <p class="body">Gets the Style of the days that are not current but get shown just to fill a week.</p>
		/// </summary>
		#endregion //OtherMonthDayStyle
		
		[ LocalizedDescription( "LD_CalendarLayout_OtherMonthDayStyle" )
		, NotifyParentPropertyAttribute( true )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style OtherMonthDayStyle
		{ 
			get
			{ 
				if ( otherMonthDayStyle == null ) otherMonthDayStyle = CreateStyle();
				return otherMonthDayStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOtherMonthDayStyle()
		{
			return Style.HasData( otherMonthDayStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOtherMonthDayStyle()
		{
			if ( otherMonthDayStyle != null )
			{
				otherMonthDayStyle.Reset();
				UpdateDesigner();
			}
		}


		#region SelectedDayStyle
		/// <summary>
		/// <p class="body">Gets the Style of the selected day.</p>
		/// </summary>
		#endregion //SelectedDayStyle

		[ NotifyParentPropertyAttribute( true )
		, LocalizedDescription( "LD_CalendarLayout_SelectedDayStyle" )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style SelectedDayStyle
		{ 
			get
			{ 
				if ( selectedDayStyle == null ) selectedDayStyle = CreateStyle();
				return selectedDayStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSelectedDayStyle()
		{
			return Style.HasData( selectedDayStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSelectedDayStyle()
		{
			if ( selectedDayStyle != null )
			{
				selectedDayStyle.Reset();
				UpdateDesigner();
			}
		}

		#region TitleStyle
		/// <summary>
		/// <p class="body">Gets the Style of the Title.</p>
		/// </summary>
		#endregion //TitleStyle

		[ LocalizedDescription( "LD_CalendarLayout_TitleStyle" )
		, NotifyParentPropertyAttribute( true )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style TitleStyle
		{ 
			get
			{ 
				if ( titleStyle == null ) titleStyle = CreateStyle();
				return titleStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTitleStyle()
		{
			return Style.HasData( titleStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTitleStyle()
		{
			if ( titleStyle != null )
			{
				titleStyle.Reset();
				UpdateDesigner();
			}
		}

		#region TodayDayStyle

		/// <summary>
		/// <p class="body">The <b>TodayDayStyle</b> property gets the Style of today's date.</p>
		/// <p class="code">
		/// Public ReadOnly Property TodayDayStyle As Style<br/>
		/// public Style TodayDayStyle { get; }
		/// </p>
		/// <p class="body">The following example uses the <b>TodayDayStyle</b> property to changes the today's date color and background color.</p>
		/// <p class="code">
		/// If Not IsPostBack Then<br/>
		/// <br/>
		/// Me.WebCalendar1.Layout.TodayDayStyle.BackColor = System.Drawing.Color.White<br/>
		/// Me.WebCalendar1.Layout.TodayDayStyle.ForeColor = System.Drawing.Color.Navy<br/>
		/// Me.WebCalendar1.Layout.AllowNull = False<br/>
		/// Me.WebCalendar1.Month.DayHeaderFormatType = DayHeaderFormatMode.DayOfTheMonth<br/>
		/// WebCalendar1.Headers.DayHeader.Text = "Select Item Sort"<br/>
		/// <br/>
		/// End If<br/>
		/// <br/>
		/// If WebCalendar1.Layout.AllowNull = False<br/>
		/// WebCalendar1.Headers.DayHeader.Text = "Select List Sort"<br/>
		/// End If <br/>
		/// <br/>
		/// If Not IsPostBack Then<br/>
		/// <br/>
		///'The SelectDefaultItem method in this application doesn't<br/>
		///'have to be called more than once.  Calling it once in the <br/>
		///'Page_Load of the page does the trick.<br/>
		///'<br/>
		/// SelectDefaultItem(YearListBox, WebCalendar1.Month.Display.Year.ToString)<br/>
		/// SelectDefaultItem(MonthListBox, WebCalendar1.Month.Display.Month.ToString)<br/>
		/// <br/>
		///'This is java calls, but can be written in many scripting tools including javascript <br/>
		///'or jscript, whatever suites coder taste. Please note that the onmouseover is essential <br/>
		///'to have the sort switch from row-wise to column-wise seamlessly since default is column-wise.<br/>
		///'If/when a page sort is desired the effects don't show land as well using onmouseover alone.<br/>
		///<br/>
		/// WebCalendar1.Attributes("onmousedown") = "WebCalendar1Layout_Click();" <br/>
		/// WebCalendar1.Attributes("onmouseover") = "document.forms[0].RowWiseSort.checked = true" <br/>
		/// InputYear.Attributes("onchange") = "YearListBox_SelectedIndexChanged();" <br/>
		/// InputYear.Attributes("onkeypress") = "InputYear_KeyPress(event);" <br/>
		/// InputMonth.Attributes("onchange") = "MonthListBox_SelectedIndexChanged();" <br/>
		/// <br/>
		/// End If <br/>
		/// <br/>
		/// End Sub<br/>
		/// <br/>
		/// void Page_Load(Object sender, EventArgs e){<br/>
		///	<br/>
		///	if (!IsPostBack){<br/>
		///	<br/> 
		///	WebCalendar1.Layout.TodayDayStyle.BackColor = System.Drawing.Color.White;<br/> 
		///	WebCalendar1.Layout.TodayDayStyle.ForeColor = System.Drawing.Color.Navy;<br/> 
		///	WebCalendar1.Layout.AllowNull = false;<br/> 
		///	WebCalendar1.Month.DayHeaderFormatType = DayHeaderFormatMode.DayOfTheMonth;<br/>
		///	WebCalendar1.Headers.ColumnWiseSort = true;<br/>
		///	WebCalendar1.Headers.DayHeader.Text = "Select Item Sort";<br/> 
		///	WebCalendar1.Layout.AllowNull = false;<br/>
		///	<br/>
		///	}<br/>
		///	<br/>
		///	if (WebCalendar1.Layout.AllowNull == false){<br/>
		///	<br/>
		///	WebCalendar1.Headers.DayHeader.Text = "Select List Sort";<br/>
		///	}<br/>
		///	<br/>
		///	if (!IsPostBack){<br/>
		///	<br/>
		///	SelectDefaultItem(YearListBox, WebCalendar1.Month.Display.Year.ToString);<br/>
		///	SelectDefaultItem(MonthListBox, WebCalendar1.Month.Display.Month.ToString);<br/>
		///	<br/>
		///	WebCalendar1.Attributes.Add("onmousedown", "WebCalendar1Layout_Click();");<br/> 
		///	WebCalendar1.Attributes.Add("onmouseover", "document.forms[0].RowWiseSort.checked = true");<br/> 
		///	InputYear.Attributes.Add("onchange", "YearListBox_SelectedIndexChanged();");<br/> 
		///	InputYear.Attributes.Add("onkeypress", "InputYear_KeyPress(event);");<br/> 
		///	InputMonth.Attributes.Add("onchange", "MonthListBox_SelectedIndexChanged();");<br/> 
		///	}<br/>
		///	<br/>
		///	}<br/>
		/// </p>
		/// <seealso cref="WebCalendar.Month"/>
		/// <seealso cref="WebCalendar"/>
		/// </summary>		
		#endregion //TodayDayStyle

		[NotifyParentPropertyAttribute(true)
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, LocalizedDescription( "LD_CalendarLayout_TodayDayStyle" )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style TodayDayStyle
		{ 
			get
			{ 
				if ( todayDayStyle == null ) todayDayStyle = CreateStyle();
				return todayDayStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTodayDayStyle()
		{
			return Style.HasData( todayDayStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTodayDayStyle()
		{
			if ( todayDayStyle != null )
			{
				todayDayStyle.Reset();
				UpdateDesigner();
			}
		}

		#region WeekendDayStyle
		/// <summary>
		/// <p class="body">Gets the Style for weekend days.</p>
		/// </summary>
		#endregion //WeekendDayStyle

		[ NotifyParentPropertyAttribute( true )
		, LocalizedDescription( "LD_CalendarLayout_WeekendDayStyle" )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style WeekendDayStyle
		{ 
			get
			{ 
				if ( weekendDayStyle == null ) weekendDayStyle = CreateStyle();
				return weekendDayStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWeekendDayStyle()
		{
			return Style.HasData( weekendDayStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWeekendDayStyle()
		{
			if ( weekendDayStyle != null )
			{
				weekendDayStyle.Reset();
				UpdateDesigner();
			}
		}

		#region FooterStyle
		/// <summary>
		/// <p class="body">Gets the Style of the Footer.</p>
		/// </summary>
		#endregion //FooterStyle

		[ LocalizedDescription( "LD_CalendarLayout_FooterStyle" )
		, NotifyParentPropertyAttribute( true )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style FooterStyle
		{ 
			get
			{ 
				if ( footerStyle == null ) footerStyle = CreateStyle();
				return footerStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFooterStyle()
		{
			return Style.HasData( footerStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFooterStyle()
		{
			if ( footerStyle != null )
			{
				footerStyle.Reset();
				UpdateDesigner();
			}
		}

		#region DropDownStyle
		/// <summary>
		/// <p class="body">Gets the Style the DropDown.</p>
		/// </summary>
		#endregion //DropDownStyle

		[ LocalizedDescription( "LD_CalendarLayout_DropDownStyle" )
		, NotifyParentPropertyAttribute( true )
		, TypeConverter( typeof( ExpandableObjectConverter ) )
		, Editor( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, PersistenceMode( PersistenceMode.InnerProperty )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Style DropDownStyle
		{ 
			get
			{ 
				if ( dropDownStyle == null ) dropDownStyle = CreateStyle();
				return dropDownStyle;
			} 
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDropDownStyle()
		{
			return Style.HasData( dropDownStyle );
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDropDownStyle()
		{
			if ( dropDownStyle != null )
			{
				dropDownStyle.Reset();
				UpdateDesigner();
			}
		}

		/// <summary>
		/// Returns the localized marker text when HasData is true, otherwise empty. A missing
		/// resource also gives empty instead of throwing.
		/// </summary>
		public override string ToString()
		{
			string s = string.Empty;
			if ( HasData() )
			{
				try
				{
					s = SR.GetString( "ToString_HasData" );
				}
				catch ( MissingManifestResourceException ) {}
			}
			return s;
		}

		/// <summary>
		/// True as soon as any property differs from its default or any created style holds data.
		/// Outside IsDefault, VisibleMonth never returns MinValue because it falls back to Today,
		/// so the first test alone returns true there.
		/// </summary>
		internal bool HasData()
		{
			// Dates are compared by day only, so the time of day never counts as data.
			if ( !EqualDay( DateTime.MinValue, VisibleMonth ) ) return true;
			// Compared with MaxDateDef, the getter's own fallback, so an unset MaxDate counts as
			// default.
			if ( !EqualDay( MaxDateDef, MaxDate ) ) return true;
			if ( !EqualDay( DateTime.MinValue, MinDate ) ) return true;
			// With AllowNull false and IsDefault false, SelectedDate reports Today, so this test
			// is true in that case.
			if ( !EqualDay( DateTime.MinValue, SelectedDate ) )  return true;
			if ( CellPadding != CellPaddingDef ) return true;
			if ( CellSpacing != CellSpacingDef ) return true;
			if ( NextMonthText != NextMonthTextDef ) return true;
			if ( PrevMonthText != PrevMonthTextDef ) return true;
			// Compared with the localized default rather than FooterFormatDef, so an untouched
			// format counts as default even where the resource text differs from the constant.
			if ( FooterFormat != FooterFormatDefault ) return true;
			if ( NextMonthImageUrl.Length > 0 ) return true;
			if ( PrevMonthImageUrl.Length > 0 ) return true;
			if ( DayNameFormat != DayNameFormat.Short ) return true;
			if ( FirstDayOfWeek != FirstDayOfWeek.Default ) return true;
			if ( DropDownYearsNumber != DropDownYearsNumberDef ) return true;
			if ( TitleFormat != TitleFormat.MonthYear ) return true;
			if ( NextPrevFormat != NextPrevFormat.CustomText ) return true;
			if ( ShowGridLines != GridLinesType.None ) return true;
			// These defaults mirror the getters: ReadOnly is false when unset, and the other five
			// flags are true.
			if ( ReadOnly || !ShowMonthDropDown || !AllowNull || !ShowNextPrevMonth || !ShowYearDropDown || !ShowTitle ) return true;
			if ( !GridLineColor.IsEmpty ) return true;
			// The style fields are read, not the properties, so checking for data never creates a
			// style.
			if ( Style.HasData( calendarStyle, true ) ) return true;
			if ( Style.HasData( dayHeaderStyle ) ) return true;
			if ( Style.HasData( dayStyle ) ) return true;
			if ( Style.HasData( weekendDayStyle ) ) return true;
			if ( Style.HasData( todayDayStyle ) ) return true;
			if ( Style.HasData( selectedDayStyle ) ) return true;
			if ( Style.HasData( titleStyle ) ) return true;
			if ( Style.HasData( otherMonthDayStyle ) ) return true;
			if ( Style.HasData( dropDownStyle ) ) return true;
			if ( Style.HasData( footerStyle ) ) return true;
			if ( Style.HasData( nextPrevStyle ) ) return true;
			return false;
		}

		#region Reset

		/// <summary>
		/// Resets the properties of a LayoutStyle object back to their default values.
		/// </summary>
		/// <remarks>This method recursively goes through all of the style objects and clear the properties that developers can use to 
		/// set the color of the elements, which is what resetXXXXcolor methods do in VS.Net</remarks>
		#endregion //Reset

		public void Reset()
		{
			// Clears every stored value and resets every created style.
			Reset( true );
		}

		#region ResetAppearance

		/// <summary>
		/// Resets the style and other visual properties of a LayoutStyle object .
		/// </summary>
		#endregion //ResetAppearance

		public void ResetAppearance()
		{
			// Resets the styles and the A..M keys but keeps every other stored value; see
			// Reset(bool).
			Reset( false );
		}

		/// <summary>
		/// With all true the whole bag is cleared. Otherwise only the one-letter keys from
		/// CellPaddingID ("A") through ShowTitleID ("M") are removed. These cover cell padding and
		/// spacing, the day-name and next/prev formats, both image URLs, the month and year
		/// dropdown flags, the grid line color and grid lines, and the footer, next/prev and title
		/// flags. Keys from "P" on and all two-character keys survive, so texts, the title and
		/// footer formats, the dates, ReadOnly, AllowNull, the year count and the selector widths
		/// are kept. An appearance key added outside A..M, or a data key added inside it, breaks
		/// this split. The styles are reset the same way in both modes.
		/// </summary>
		private void Reset( bool all )
		{
			if ( all && viewState != null ) viewState.Clear();
			else if ( viewState != null ) for ( char c = CellPaddingID[0]; c <= ShowTitleID[0]; c++ )
			{
				// Each char becomes a one-letter key such as "A", so the 13 probes can never match
				// a two-character key like "A1".
				string key = c.ToString();
				if ( viewState[key] != null ) viewState.Remove( key );
			}
			// CalendarStyle alone takes the extra true argument here. The same holds in
			// ShouldSerializeCalendarStyle, ResetCalendarStyle and HasData.
			if ( calendarStyle != null ) calendarStyle.Reset( true );
			if ( dayHeaderStyle != null ) dayHeaderStyle.Reset();
			if ( dayStyle != null ) dayStyle.Reset();
			if ( weekendDayStyle != null ) weekendDayStyle.Reset();
			if ( todayDayStyle != null ) todayDayStyle.Reset();
			if ( selectedDayStyle != null ) selectedDayStyle.Reset();
			if ( titleStyle != null ) titleStyle.Reset();
			if ( otherMonthDayStyle != null ) otherMonthDayStyle.Reset();
			if ( dropDownStyle != null ) dropDownStyle.Reset();
			if ( footerStyle != null ) footerStyle.Reset();
			if ( nextPrevStyle != null ) nextPrevStyle.Reset();
		}

		/// <summary>
		/// Compares the calendar date only. 09:00 and 17:30 on the same day are equal, because time
		/// and DateTimeKind are never read.
		/// </summary>
		internal static bool EqualDay( DateTime d1, DateTime d2 )
		{
			return d1.Day == d2.Day && EqualMonth( d1, d2 );
		}

		/// <summary>
		/// Compares year and month only; the day is ignored.
		/// </summary>
		internal static bool EqualMonth( DateTime d1, DateTime d2 )
		{
			return d1.Month == d2.Month && d1.Year == d2.Year;
		}

		#endregion

		#region Implementation details

		#region Private members/properties

		/// <summary>
		/// True before TrackViewState, while no calendar is attached, or while the calendar reports
		/// designMode. The date getters then hold back their Today fallbacks and report MinValue,
		/// which is what the empty-string DefaultValue attributes on those properties convert to.
		/// </summary>
		internal bool IsDefault
		{
			get { return  !isTrackingViewState || calendar == null || calendar.designMode; }
		}
		
		internal void UpdateDesigner()
		{
			Style.UpdateDesigner( calendar, "Layout" );
		}

		/// <summary>
		/// A new style starts tracking only if the layout already tracks. SetDesignerOwner ties the
		/// style to the calendar held at this moment, under the member name "Layout". A calendar
		/// assigned later does not reach styles that already exist.
		/// </summary>
		private Style CreateStyle()
		{
			Style s = new Style( isTrackingViewState );
			s.SetDesignerOwner( calendar, "Layout" );
			return s;
		}

		#endregion //Private members/properties

		#region IStateManager

		#region ViewState

		/// <exclude />
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected StateBag ViewState
		{
			// The bag is created on first access, so merely reading any property allocates it.
			// StateBag(false) makes the keys case-sensitive. A bag created after tracking has
			// started is put into tracking at once.
			get
			{
				if ( viewState == null )
				{
					viewState = new StateBag( false );
					if ( isTrackingViewState ) ((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		#endregion //ViewState

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return isTrackingViewState;
			}
		}

		/// <summary>
		/// Accepts both shapes SaveViewState can produce: a bare bag state, or an object[] trimmed
		/// to any length from 2 to 12.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			// Anything that is not an array is taken as the bag's own state, and null loads
			// nothing at all.
			if ( !(savedState is object[]) ) 
			{
				if ( savedState != null ) ((IStateManager)ViewState).LoadViewState( savedState );
				return;
			}
			object[] temp = (object[])savedState;
			object o;
			int i = 0;

			// A slot is read only when the array is long enough to hold it and the slot is
			// non-null. A null or missing slot leaves the matching style uncreated.
			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)ViewState).LoadViewState(o);
			++i;

			// Loading goes through the public style properties. These create a missing style on
			// demand, with the current tracking flag, so the saved state always has an object to
			// land in.
			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)CalendarStyle).LoadViewState(o);
			++i;

			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)DayHeaderStyle).LoadViewState(o); //HEADERSTYLE
			++i;

			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)DayStyle).LoadViewState(o); //DayStyle
			++i;

			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)NextPrevStyle).LoadViewState(o);//NextPrevStyle
			++i;

			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)SelectedDayStyle).LoadViewState(o);//SelectedDayStyle
			++i;

			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)TitleStyle).LoadViewState(o);//TitleStyle
			++i;

			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)TodayDayStyle).LoadViewState(o);//TodayDayStyle
			++i;

			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)WeekendDayStyle).LoadViewState(o);//WeekendDayStyle
			++i;

			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)FooterStyle).LoadViewState(o);//FooterStyle
			++i;

			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)DropDownStyle).LoadViewState(o);//DropDownStyle
			++i;

			// OtherMonthDayStyle is the last slot both here and in SaveViewState, although it sits
			// elsewhere in TrackViewState and Reset. Only this sequence and the one in
			// SaveViewState must agree.
			if (temp.Length > i) if ( (o = temp[i]) != null ) ((IStateManager)OtherMonthDayStyle).LoadViewState(o);//OtherMonthDayStyle
			++i;
		}

		/// <summary>
		/// Packs the layout's state into twelve fixed slots. Slot 0 is the layout's own StateBag.
		/// Slots 1 to 11 are, in order, CalendarStyle, DayHeaderStyle, DayStyle, NextPrevStyle,
		/// SelectedDayStyle, TitleStyle, TodayDayStyle, WeekendDayStyle, FooterStyle, DropDownStyle
		/// and OtherMonthDayStyle. LoadViewState reads the slots back by the same index, so a new
		/// style has to be appended at the end, with the array size and the load sequence grown to
		/// match. Inserting one in the middle would shift every later slot and load each style's
		/// state into the wrong style.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			// Twelve slots: the bag plus the eleven styles.
			object[] savedState = new object[12];
			int i = 0;

			// Saving reads the fields, not the properties, so it never creates a style or a bag
			// just to save it.
			savedState[i++] = viewState == null ? null : ((IStateManager)viewState).SaveViewState();
			savedState[i++] = calendarStyle == null ? null : ((IStateManager)calendarStyle).SaveViewState();
			savedState[i++] = dayHeaderStyle == null ? null : ((IStateManager)dayHeaderStyle).SaveViewState(); //HEADERSTYLE
			savedState[i++] = dayStyle == null ? null : ((IStateManager)dayStyle).SaveViewState();// DAYSTYLE
			savedState[i++] = nextPrevStyle == null ? null : ((IStateManager)nextPrevStyle).SaveViewState();
			savedState[i++] = selectedDayStyle == null ? null : ((IStateManager)selectedDayStyle).SaveViewState();
			savedState[i++] = titleStyle == null ? null : ((IStateManager)titleStyle).SaveViewState();
			savedState[i++] = todayDayStyle == null ? null : ((IStateManager)todayDayStyle).SaveViewState();
			savedState[i++] = weekendDayStyle == null ? null : ((IStateManager)weekendDayStyle).SaveViewState();
			savedState[i++] = footerStyle == null ? null : ((IStateManager)footerStyle).SaveViewState();
			savedState[i++] = dropDownStyle == null ? null : ((IStateManager)dropDownStyle).SaveViewState();
			savedState[i++] = otherMonthDayStyle == null ? null : ((IStateManager)otherMonthDayStyle).SaveViewState();

			while ( i-- > 0 ) if ( savedState[i] != null ) break;
			// The loop above walks back from the end and leaves i at the index of the last
			// non-null slot, or at -1 when every slot is null. When nothing beyond slot 0 holds
			// data, the bag's own state is returned bare instead of wrapped in an array, and that
			// is null when the bag is empty or was never created. LoadViewState tells the two
			// shapes apart only by testing for object[], so this bare form depends on the bag's
			// saved state never being an object[] itself.
			if ( i <= 0 ) return savedState[0];
			// Only trailing nulls are dropped. For example, if only slots 0 and 3 hold data, i is
			// 3 and a four-element array is returned. Nulls in front of the last filled slot stay
			// in place so that every index still names the same style.
			object[] ret = new object[ ++i ];
			while ( i-- > 0 ) ret[i] = savedState[i];
			return ret;
		}

		/// <summary>
		/// There is no guard against a second call here, so each call is passed on to the bag and
		/// the styles again. Only styles that already exist are reached. A style created later
		/// picks up the flag in CreateStyle, and a bag created later picks it up in the ViewState
		/// getter.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			// The flag is set first. From here on IsDefault can turn false, given a calendar that
			// is not in design mode, and anything created afterwards starts out tracking.
			isTrackingViewState = true;
			if ( viewState != null  )
				((IStateManager)viewState).TrackViewState();

			// The fields are checked before each call, so no style is created just to start it
			// tracking. Where the call goes through a property, that property returns the same
			// instance that already exists.
			if ( calendarStyle != null ) ((IStateManager)calendarStyle).TrackViewState();
			if ( dayHeaderStyle != null ) ((IStateManager)DayHeaderStyle).TrackViewState(); //HEADERSTYLE
			if ( dayStyle != null ) ((IStateManager)DayStyle).TrackViewState();// DAYSTYLE
			if ( nextPrevStyle != null ) ((IStateManager)NextPrevStyle).TrackViewState();
			if ( otherMonthDayStyle != null ) ((IStateManager)OtherMonthDayStyle).TrackViewState();
			if ( selectedDayStyle != null ) ((IStateManager)selectedDayStyle).TrackViewState();
			if ( titleStyle != null ) ((IStateManager)TitleStyle).TrackViewState();
			if ( todayDayStyle != null ) ((IStateManager)TodayDayStyle).TrackViewState();
			if ( weekendDayStyle != null ) ((IStateManager)WeekendDayStyle).TrackViewState();
			if ( footerStyle != null ) ((IStateManager)footerStyle).TrackViewState();
			if ( dropDownStyle != null ) ((IStateManager)dropDownStyle).TrackViewState();
        }

		#endregion //IStateManager

		#endregion //Implementation details
	}

	#endregion CalendarLayout : IStateManager
}
