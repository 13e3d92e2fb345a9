using System;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// This calls checks a list of licensed products to see if the users current combinedEditors
	/// is licensed to work in the present context.  It is the attribute of this name in the  
	/// Infragistics.WebUIShared assembly.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : Infragistics.WebUI.Shared.UltraLicenseAttributeBase
	{
		private static UltraProductInfoBase[] products;

		internal UltraLicenseAttribute(string componentName) : base(componentName)
		{
		}

		/// <summary>
		/// Hands out the shared array itself, not a copy.
		/// </summary>
		public override UltraProductInfoBase[] LicensedWithProducts 
		{
			get { return products; }
		}

		/// <summary>
		/// Runs once before first use, so all instances share one array holding a single product
		/// entry.
		/// </summary>
		static UltraLicenseAttribute()
		{
			UltraProductInfo product1 = new UltraProductInfo("NetAdvantage Suite",
				"Infragistics.NET.Advantage", "8410", new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}") , 
				true, ProductType.PerDeveloper, 4, 2 );
			products = new UltraProductInfoBase[]{
												
												product1
												 };
		}
	}
}
