/*
 * Design-time property editor that lets the user pick a file in an open-file dialog and returns a
 * path for the property. A file in the process's current directory yields just its file name. For
 * a file elsewhere, the user may copy it into that directory, which also yields the file name.
 * Otherwise the full path is returned. The current directory is captured before the dialog and
 * restored afterwards.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;

namespace Infragistics.WebUI.UltraWebTab
{
    using System.Security.Permissions;

    /// <summary>
    /// Class FilePathUIEditor. User Interface Editor for file path properties.
    /// </summary>
	public sealed class FilePathUIEditor : UITypeEditor
	{
		private static Form parentForm;

		internal static void setDesignerForm(System.Windows.Forms.Form parForm)
		{
			parentForm = parForm;
		}

		/// <summary>
		/// Overridden. Edit the value of the object.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) 
		{
			// Without a context instance and a provider, the incoming value is returned unchanged.
			if(context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				
				if(edSvc != null)
				{
					OpenFileDialog fd = new OpenFileDialog();

					fd.Title = SR.GetString("UltraWebTab_FilePathEditor_Title");
					fd.DefaultExt = SR.GetString("UltraWebTab_FilePathEditor_Ext");
					fd.Filter = SR.GetString("UltraWebTab_FilePathEditor_Filter");
					// Captured before the dialog opens, so the chosen folder can be compared
					// against it and the process directory reset later.
					string curDir = Directory.GetCurrentDirectory();
					fd.InitialDirectory = curDir;
					fd.RestoreDirectory = true;

					if(fd.ShowDialog() == DialogResult.OK)
					{
						string new_curDir = Path.GetDirectoryName(fd.FileName);
						string fileName = null;
						// This is an exact string comparison. For example, curDir C:\site and
						// C:\site\a.gif give "a.gif". A difference only in letter case takes the
						// copy branch.
						if(new_curDir == curDir)
						{
							fileName = fd.FileName;
							value = Path.GetFileName(fileName);
						}
						else
						{
							DialogResult res;
							res = MessageBox.Show("Do you want to copy the file to the project directory?", 
								"Image File Chooser", MessageBoxButtons.YesNo);
							if (res == DialogResult.Yes)
							{
								string projFile = curDir;
								projFile += Path.DirectorySeparatorChar;
								projFile += Path.GetFileName(fd.FileName);
								if (File.Exists(projFile))
								{
									res = MessageBox.Show("The file already exists.  Do you want ot overwrite it?", 
										"Image File Chooser", MessageBoxButtons.YesNo);
									// Declining the overwrite returns the absolute source path
									// with backslashes turned into forward slashes, disposing the
									// dialog first.
									if (res == DialogResult.No)
									{
										fileName = fd.FileName;
										fileName = fileName.Replace("\\","/");
										value = fileName;
										fd.Dispose();
										return (value);
									}
								}
								// Overwrite is passed as true because the target is either absent
								// or the user has just agreed to replace it.
								File.Copy(fd.FileName, projFile, true);
								fileName = fd.FileName;
								value = Path.GetFileName(fileName);
							}
							else
								value = fd.FileName;
						}
					}
					// Runs whether the dialog returned OK or was cancelled.
					Directory.SetCurrentDirectory(curDir);
					fd.Dispose();
				}
			}
			return(value);
		}

		/// <summary>
		/// Overridden. Gets the edit style for this editor.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if(context != null && context.Instance != null)
			{
				// Modal style makes the property grid call EditValue through an ellipsis button.
				return UITypeEditorEditStyle.Modal;
			}

			return base.GetEditStyle(context);
		}
		
		/// <summary>
		/// Overridden. Gets a value indicating whether GDI+ painting is supported.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) 
		{
			return false;
		}

		// Class members...
		private IWindowsFormsEditorService edSvc = null;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public FilePathUIEditor() 
		{
		}
	}
}
