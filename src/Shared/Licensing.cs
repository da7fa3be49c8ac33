using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The licence of a component. It is always the unregistered trial licence: it holds no key.
	/// </summary>
	public class UltraLicense : License
	{
		private string componentName;

		/// <summary>
		/// Creates the trial licence of the named component.
		/// </summary>
		public UltraLicense(string componentName)
		{
			this.componentName = componentName;
		}

		/// <summary>
		/// The name of the licensed component.
		/// </summary>
		public string ComponentName
		{
			get { return componentName; }
		}

		/// <summary>
		/// Always empty: the trial licence has no key.
		/// </summary>
		public override string LicenseKey
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Releases the licence.
		/// </summary>
		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// Hands out the trial licence for the component named by the type's UltraLicenseAttribute.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Returns the trial UltraLicense of the component.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			UltraLicenseAttributeBase attribute = (UltraLicenseAttributeBase)Attribute.GetCustomAttribute(type, typeof(UltraLicenseAttributeBase), true);
			return new UltraLicense(attribute != null ? attribute.ComponentName : type.Name);
		}
	}

	/// <summary>
	/// Names the licensed component and the products it is licensed with.
	/// </summary>
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private string componentName;

		/// <summary>
		/// Creates the attribute for the named component.
		/// </summary>
		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName;
		}

		/// <summary>
		/// The name of the licensed component.
		/// </summary>
		public string ComponentName
		{
			get { return componentName; }
		}

		/// <summary>
		/// The products the component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// Describes a product a component is licensed with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>
	/// Describes a product a component is licensed with.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		/// <summary>
		/// Creates the product description.
		/// </summary>
		public UltraProductInfo(string name, string registryPath, string productCode, Guid id, bool isSuite, ProductType productType, int majorVersion, int minorVersion)
		{
		}
	}

	/// <summary>
	/// A component that carries an UltraLicense.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>The component's licence.</summary>
		UltraLicense License { get; }
	}
}
