using Infragistics.WebUI.WebSchedule;

namespace Infragistics.WebUI.WebSchedule
{
	#region VisibleMonthChangedEventHandler
	/// <summary>
	/// A delegate for defining the handler for the  <see cref="Calendar.VisibleMonthChanged"/> event. 
	/// </summary>
	///
	/// <param name="sender">
	/// The source of the event (<see cref="Calendar"/>)
	/// </param>
	///
	/// <param name="e">
	/// an instance of  <see cref="VisibleMonthChangedEventArgs"/>
	/// </param>
	public delegate void VisibleMonthChangedHandler(object sender, VisibleMonthChangedEventArgs e);
	#endregion VisibleMonthChangedEventHandler
	
	#region ValueChangedEventHandler
/// <summary>
    /// A delegate for defining the handler for the  <see cref="Calendar.ValueChanged"/> event. 
    /// </summary>
    ///
    /// <param name="sender">
    /// The source of the event (<see cref="Calendar"/>)
    /// </param>
    ///
    /// <param name="e">
    /// an instance of the <see cref="ValueChangedEventArgs"/>
    /// </param>
    public delegate void ValueChangedHandler(object sender, ValueChangedEventArgs e);
#endregion ValueChangedEventHandler
}
