/*
 * Builds the product response sent for a device: Mapster copies the setup flag, installer
 * technology and type from the product model, and the display name is then looked up by product
 * type and the device's hardware platform. The only shared state is the read-only name table. A
 * combination missing from the table gives a null display name, not an error. The Mapster
 * configuration is built anew on every call.
 */
using System.Collections.Generic;

using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

using Mapster;

using Platform = Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations.Platform;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services
{
	public class ProductMapperService : IProductMapperService
	{
		private static readonly Dictionary<(ProductType, Platform), string> _displayNameMapping = new Dictionary<(ProductType, Platform), string>()
		{
			{ (ProductType.XentryDiagnosis, Platform.DiagnosisPad1), "XENTRY Diagnosis Pad" },
			{ (ProductType.XentryDiagnosis, Platform.DiagnosisPad2), "XENTRY Diagnosis Pad 2" },
			{ (ProductType.XentryDiagnosis, Platform.DiagnosisPad3), "XENTRY Diagnosis Pad 5" },
			{ (ProductType.XentryDiagnosis, Platform.OpenShell), "XENTRY Diagnosis Open Shell" },
			{ (ProductType.XentryPassThru, Platform.OpenShell), "XENTRY Diagnosis Pass Thru" }
		};

		public ProductResponse CombineToProductResponse(ProductModel productModel, DeviceInformationModel deviceInformationModel)
		{
			var config = GetProductModelToResponseConfig();

			var response = productModel.Adapt<ProductResponse>(config);

			// A new response is built so that DisplayName comes only from the platform lookup,
			// whatever the adapted response held.
			return new ProductResponse
			{
				Basis = response.Basis,
				DisplayName = ResolveDisplayName(productModel.Type, deviceInformationModel.Platform),
				InstallerTechnology = response.InstallerTechnology,
				Type = response.Type


			};
		}

		private TypeAdapterConfig GetProductModelToResponseConfig()
		{
			var config = new TypeAdapterConfig();
			config.NewConfig<ProductModel, ProductResponse>()
				.Map(dest => dest.Basis, src => src.IsBasisSetup)
				.Map(dest => dest.InstallerTechnology, src => src.InstallationTechnology)
				.Map(dest => dest.Type, src => src.Type);
			return config;
		}

		private string? ResolveDisplayName(ProductType productType, Platform platform)
		{
			// Example: XentryPassThru on DiagnosisPad1 has no entry, so null is returned.
			if (!_displayNameMapping.ContainsKey((productType, platform)))
			{
				return null;
			}

			return _displayNameMapping[(productType, platform)];
		}
	}
}
