using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Design time drop down editor for date values.
	/// </summary>
	public class DateValueEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc;

		//storing the selected date in a member variable
		private DateTime selectedDate = DateTime.MinValue;

		/// <summary>
		/// Creates an instance of the object 
		/// </summary>
		public DateValueEditor()
		{
		}

		
		/// <summary>
		/// Gets the design time editor style 
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a container, its components and a property descriptor, None hides the
			// drop-down button, so EditValue is never offered.
			if (context == null || context.Container == null || context.Container.Components == null 
				|| context.PropertyDescriptor == null)
			{
				return UITypeEditorEditStyle.None;
			}

			return UITypeEditorEditStyle.DropDown;
		}
		/// <summary>
		/// Provides an editing user interface for the DateTime values. 
		/// This method is called when the user clicks the button displayed in the PropertyGrid. 
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Container == null || context.Instance == null || context.Container.Components == null 
				|| context.PropertyDescriptor == null)
			{
				return value;
			}

			MonthCalendar mc = new MonthCalendar();
			// Cleared on every open so a date picked in an earlier drop-down is not returned when
			// this one closes without a pick.
			selectedDate = DateTime.MinValue;

			if (value != null && value is DateTime)
			{
				mc.SetDate((DateTime)value);
			}

			edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;	
			if (edSvc == null)
			{
				mc.Dispose();
				return value;
			}

			mc.DateSelected += new DateRangeEventHandler(DateSelected);
			mc.MaxSelectionCount = 1;

			// Blocks until the drop-down closes; DateSelected closes it after a pick.
			edSvc.DropDownControl(mc);
			mc.Dispose();

			// MinValue doubles as "nothing picked", so closing without a pick keeps the original
			// value.
			if (selectedDate != DateTime.MinValue)
				return selectedDate;

			return value;
		}

		private void DateSelected(object sender, DateRangeEventArgs e)
		{
			// With MaxSelectionCount 1, SelectionStart is the single day picked.
			selectedDate = ((MonthCalendar)sender).SelectionStart;
			edSvc.CloseDropDown();
		}
	}
}
