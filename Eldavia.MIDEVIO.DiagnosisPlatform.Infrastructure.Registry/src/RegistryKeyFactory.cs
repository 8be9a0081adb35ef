/*
 * Wraps an opened wrapper key in a RegistryKey that shares the one conversion helper and gets its
 * own typed logger. It returns null when no key is given.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Wrappers;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using IRegistryKeyWrapper = DotNetWrappers.Microsoft.Win32.IRegistryKey;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

/// <summary>
/// Wraps an opened key of the registry wrapper in a <see cref="IRegistryKey"/>.
/// </summary>
/// <seealso cref="DiagnosisPlatform.Infrastructure.Registry.IRegistryKeyFactory" />
internal class RegistryKeyFactory : IRegistryKeyFactory
{
	private readonly IConvertGlobals _convertGlobals;
	private readonly ILoggerFactory _loggerFactory;

	public RegistryKeyFactory(IConvertGlobals convertGlobals, ILoggerFactory loggerFactory)
	{
		// A null logger factory falls back to the no-op instance, so Create can always call
		// CreateLogger.
		_loggerFactory = loggerFactory ?? NullLoggerFactory.Instance;
		_convertGlobals = convertGlobals;
	}

	public IRegistryKey? Create(IRegistryKeyWrapper registryKey)
	{
		// A null wrapper yields null rather than a RegistryKey around nothing.
		return
			registryKey is null
				? null
				: new RegistryKey(registryKey, _convertGlobals, _loggerFactory.CreateLogger<RegistryKey>());
	}
}
