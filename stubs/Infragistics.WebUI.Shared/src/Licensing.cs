// Stands in for the maker's licensing in Infragistics.WebUI.Shared, which is not part of this project.
// There is no key and none is made: UltraLicenseProvider refuses every component.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A component that carries the licence it was created with.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>The component's licence, or null.</summary>
		UltraLicense License { get; }
	}

	/// <summary>
	/// The licence granted to a licensed component.
	/// </summary>
	public class UltraLicense : License
	{
		private string licenseKey;

		/// <summary>Creates a licence with the given key.</summary>
		public UltraLicense(string licenseKey)
		{
			this.licenseKey = licenseKey;
		}

		/// <summary>The licence key.</summary>
		public override string LicenseKey
		{
			get { return licenseKey; }
		}

		/// <summary>Releases the licence.</summary>
		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// How a product is licensed.
	/// </summary>
	public enum ProductType
	{
		/// <summary>One licence per developer.</summary>
		PerDeveloper
	}

	/// <summary>
	/// A product that can license components.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
		/// <summary>The product's name.</summary>
		public abstract string Name { get; }

		/// <summary>The product's version, as major.minor.</summary>
		public abstract Version Version { get; }
	}

	/// <summary>
	/// A product of the maker's suite that can license components.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		private string name;
		private Version version;

		/// <summary>Describes a product.</summary>
		public UltraProductInfo(string name, string key, string code, Guid id, bool isSuite, ProductType productType, int majorVersion, int minorVersion)
		{
			this.name = name;
			this.version = new Version(majorVersion, minorVersion);
		}

		/// <summary>The product's name.</summary>
		public override string Name
		{
			get { return name; }
		}

		/// <summary>The product's version.</summary>
		public override Version Version
		{
			get { return version; }
		}
	}

	/// <summary>
	/// Names the products that license the component it is applied to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private string componentName;

		/// <summary>Names the licensed component.</summary>
		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName;
		}

		/// <summary>The licensed component's name.</summary>
		public string ComponentName
		{
			get { return componentName; }
		}

		/// <summary>The products that license the component.</summary>
		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// The licence provider of the licensed controls. No licence for the maker's products is
	/// installed here, so it grants none.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Refuses the licence: returns null, or throws a LicenseException naming the component
		/// and the products that would license it when exceptions are allowed.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// This stub never grants a licence, unlike the library's provider, which grants one
			// when a licence for the product is installed.
			if (!allowExceptions)
				return null;
			string component = type.Name;
			string products = "";
			UltraLicenseAttributeBase attribute = (UltraLicenseAttributeBase)Attribute.GetCustomAttribute(type, typeof(UltraLicenseAttributeBase));
			if (attribute != null)
			{
				component = attribute.ComponentName;
				foreach (UltraProductInfoBase product in attribute.LicensedWithProducts)
					products += (products.Length > 0 ? ", " : "") + product.Name + " " + product.Version;
			}
			throw new LicenseException(type, instance, component + " is not licensed" + (products.Length > 0 ? ": no licence for " + products + " is installed." : "."));
		}
	}
}
