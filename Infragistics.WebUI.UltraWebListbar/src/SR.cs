using System;
using System.Resources;
using System.ComponentModel;

#region	Types

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Class for getting a value from a resource string. The SR loader uses a ResourceManager to load resources from the assembly.
	/// </summary>
	internal sealed class SR
	{
		#region Private members.

		/// <summary>
		/// Created once, on the first GetString, and shared by every caller.
		/// </summary>
		private static SR loader		= null;
		private ResourceManager resources   = null;
		/// <exclude />
		private SR()
		{
			string baseName				= AssemblyRef.BaseResourceName;
			resources					= new System.Resources.ResourceManager(baseName,GetType().Assembly);
		}		

		/// <exclude />
		private static SR GetLoader()
		{
			// The check outside the lock skips locking once the loader exists; the recheck inside
			// stops two threads from both creating one.
			if (loader == null)
			{
				System.Type type		= typeof(SR);
				// The lock is taken on the SR type object itself.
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
			// ResourceManager.GetString returns null for a name with no resource and looks it up
			// for the current UI culture.
			return GetLoader().resources.GetString(name);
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
			// A null here makes CategoryAttribute use the resource name itself as the category.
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
				// A missing resource shows its name instead of an empty description.
				return description == null ? DescriptionValue : description;
			}
		}
	}
}
#endregion	Types
