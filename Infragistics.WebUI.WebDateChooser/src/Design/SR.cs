using System;
using System.Resources;
using System.ComponentModel;
using System.Globalization;

#region	Types

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Class for getting a value from a resource string. The SR loader uses a ResourceManager to load resources from the assembly.
	/// </summary>
	internal sealed class SR
	{
		#region Private members.

		private static SR loader		= null;
		private ResourceManager resources   = null;
		/// <exclude />
		private SR()
		{
			// Every lookup goes to this base name in this assembly; a name not found there comes
			// back as null.
			string baseName				= "Infragistics.WebUI.WebSchedule.strings";
			resources					= new System.Resources.ResourceManager(baseName,GetType().Assembly);
		}		

		/// <exclude />
		private static SR GetLoader()
		{
			// The unlocked check lets every call after the first skip the lock.
			if (loader == null)
			{
				System.Type type		= typeof(SR);
				// Locking on the SR type makes concurrent first calls agree on one loader; the
				// inner recheck stops a second thread from replacing it.
				System.Threading.Monitor.Enter(type);
				try
				{
					//Recheck after getting the lock

					if (loader == null)
						loader			= new SR();
				}
				finally
				{
					System.Threading.Monitor.Exit(type);
				}
			}

			return loader;
		}		

		#endregion Private members.
		#region Public methods.

		/// <summary>
		/// Method that gets a string by the name that is specified.
		/// </summary>
		/// <param name="name">Name of the resource from which to retrieve a string.</param>		
		/// <returns>The string from the assembly resources.</returns>
		public static string GetString(string name)
		{
			// A null culture makes ResourceManager use the current UI culture.
			return GetString(null,name);
		}
		/// <summary>
		/// Method that gets a formatted string by the name that is specified.
		/// </summary>
		/// <param name="name">Name of the resource from which to retrieve a string.</param>
		/// <param name="args">object array to use when formatting string.</param>
		/// <returns>The string from the assembly resources.</returns>
		public static string GetString(string name, params object[] args)
		{
			return GetString(null,name,args);
		}
		/// <summary>
		/// Method that gets a string by the name that is specified.
		/// </summary>
		/// <param name="culture">The currently loaded culture.</param>
		/// <param name="name">Name of the resource from which to retrieve a string.</param>		
		/// <returns>The string from the assembly resources.</returns>
		public static string GetString(CultureInfo culture, string name)
		{
			// Passing null args means the text is returned unformatted, so braces in it stay as
			// written.
			return GetString(culture,name,null);
		}
		/// <summary>
		/// Method that gets a formatted string by the name that is specified.
		/// </summary>
		/// <param name="culture">The currently loaded culture.</param>
		/// <param name="name">Name of the resource from which to retrieve a string.</param>
		/// <param name="args">object array to use when formatting string.</param>
		/// <returns>The string from the assembly resources.</returns>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR loader				= GetLoader();
			if (loader == null)
				return null;

			string	resource		= loader.resources.GetString(name,culture);
            
            // Format only when arguments are given; a resource with no placeholders and no args is
            // returned unchanged.
            if (args != null && args.Length > 0)
                resource			= string.Format(resource, args); 

			return resource;
		}

		#endregion Public methods.
    }

	/// <summary>
	/// An attribute class to specifying the property category name to use when localizing the display labels.
	/// </summary>
	[
	AttributeUsage(AttributeTargets.All, 
	Inherited=true)
	]
	internal sealed class LocalizedCategoryAttribute: CategoryAttribute
	{
		/// <summary>
		/// Creates the attribute for the given category resource name.
		/// </summary>
		/// <param name="category">Resource name to lookup.</param>
		public LocalizedCategoryAttribute(string category)
			: base (category)
		{
		}

		/// <summary>
		/// Returns the localized string from resources
		/// </summary>
		/// <param name="value">Resource name to lookup.</param>
		/// <returns>Retuns the string or null</returns>
		protected override string GetLocalizedString(string value)
		{
			// A null result makes CategoryAttribute keep the raw category name.
			return SR.GetString(value);
		}
	}

	/// <summary>
	/// An attribute class to specifying the property description to use when localizing the display labels.
	/// </summary>
	[
	AttributeUsage(AttributeTargets.All, 
	Inherited=true)
	]
	internal sealed class LocalizedDescriptionAttribute: DescriptionAttribute
	{
		/// <summary>
		/// Creates the attribute for the given description resource name.
		/// </summary>
		/// <param name="description">Resource name to lookup.</param>
		public LocalizedDescriptionAttribute(string description)
			: base (description)
		{
		}

		/// <summary>
		/// Returns the localized string from resources, or the resource name when there is none.
		/// </summary>
		public override string Description
		{
			get
			{
				string description = SR.GetString(DescriptionValue);
				// Falls back to the resource name so the property grid never shows an empty
				// description when the lookup finds nothing.
				return description == null ? DescriptionValue : description;
			}
		}
	}
}
#endregion	Types
