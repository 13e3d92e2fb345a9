/*
 * Tells the shared license provider which products license this listbar. The product table is
 * built once by the static constructor, and every instance of the attribute returns that same
 * array.
 */
using System;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Names the products that license UltraWebListbar, for the UltraLicenseProvider of the
	/// Infragistics.WebUI.Shared assembly.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Class)]
	internal sealed class UltraWebListbarLicenseAttribute : Infragistics.WebUI.Shared.UltraLicenseAttributeBase
	{
		private static UltraProductInfoBase[] products;

		internal UltraWebListbarLicenseAttribute(string componentName) : base(componentName)
		{
		}

		public override UltraProductInfoBase[] LicensedWithProducts 
		{
			get { return products; }
		}

		/// <summary>
		/// Runs once, before the type is first used, so products is already set when
		/// LicensedWithProducts is read.
		/// </summary>
		static UltraWebListbarLicenseAttribute()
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
