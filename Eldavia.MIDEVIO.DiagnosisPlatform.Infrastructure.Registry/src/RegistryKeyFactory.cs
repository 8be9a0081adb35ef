using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Wrappers;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using IRegistryKeyWrapper = DotNetWrappers.Microsoft.Win32.IRegistryKey;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

/// <summary>
/// Wrapper Interface for Microsoft.Win32.Registry.
/// This wrapper implementation offers the possibility to mock or change behavior of Registry.
/// Errormessage: Use Wrapperinterface instead of Microsoft.Win32.Registry.
/// </summary>
/// <seealso cref="DiagnosisPlatform.Infrastructure.Registry.IRegistryKeyFactory" />
internal class RegistryKeyFactory : IRegistryKeyFactory
{
	private readonly IConvertGlobals _convertGlobals;
	private readonly ILoggerFactory _loggerFactory;

	public RegistryKeyFactory(IConvertGlobals convertGlobals, ILoggerFactory loggerFactory)
	{
		_loggerFactory = loggerFactory ?? NullLoggerFactory.Instance;
		_convertGlobals = convertGlobals;
	}

	public IRegistryKey? Create(IRegistryKeyWrapper registryKey)
	{
		return
			registryKey is null
				? null
				: new RegistryKey(registryKey, _convertGlobals, _loggerFactory.CreateLogger<RegistryKey>());
	}
}
