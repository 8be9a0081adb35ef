using System.Runtime.Versioning;

using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Converters;

using DotNetWrappers.Microsoft.Win32;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using IRegistryKey = Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.IRegistryKey;
using IRegistryKeyWrapper = DotNetWrappers.Microsoft.Win32.IRegistryKey;
using RegistryValueKind = Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.RegistryValueKind;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

/// <summary>
/// Wrapper Interface for Microsoft.Win32.Registry.
/// This wrapper implementation offers the possibility to mock or change behavior of Registry.
/// Errormessage: Use Wrapperinterface instead of Microsoft.Win32.Registry.
/// </summary>
/// <seealso cref="DiagnosisPlatform.Infrastructure.Registry.Contracts.IRegistryService" />
internal class RegistryService : IRegistryService
{
	private readonly ILogger<RegistryService> _logger;
	private readonly IRegistryKeyFactory _registryKeyFactoy;
	private readonly IRegistryKeyGlobals _registryKeyGlobals;
	private readonly IRegistryPathFactory _registryPathFactory;
	private readonly IRegistryValueFactory _registryValueFactory;

	public RegistryService(IRegistryKeyGlobals registryKeyGlobals
												, IRegistryKeyFactory registryKeyFactoy
												, IRegistryPathFactory registryPathFactory
												, IRegistryValueFactory registryValueFactory
												, ILogger<RegistryService> logger)
	{
		_registryKeyGlobals = registryKeyGlobals;
		_registryKeyFactoy = registryKeyFactoy;
		_registryPathFactory = registryPathFactory;
		_registryValueFactory = registryValueFactory;
		_logger = logger ?? NullLogger<RegistryService>.Instance;
	}

	/// <summary>
	/// Gets the default value from registry key.
	/// </summary>
	/// <typeparam name="T">The type of the default value from the registry key</typeparam>
	/// <param name="registryPath">The registry path to the key</param>
	/// <returns>The value of the registry key</returns>
	[SupportedOSPlatform("windows")]
	public T? GetDefaultValueFromRegistryKey<T>(string registryPath)
	{
		using IRegistryKey? key = Open(registryPath, false);

		if (key is null) {
            _logger.LogTrace("RegistryKey {RegistryKey} not found.", registryPath);
            return default;
		}

		return key.GetDefaultRegistryValue<T>();
	}

	/// <summary>
	/// Gets the value from registry key.
	/// </summary>
	/// <typeparam name="T">The type of the value from the registry key</typeparam>
	/// <param name="registryValue">The registry value</param>
	/// <returns>The value of the registry key</returns>
	[SupportedOSPlatform("windows")]
	public T? GetValueFromRegistryKey<T>(string registryValue)
	{
		try
		{
            var registryValueObject = CreateRegistryValueFromString(registryValue);
			return GetValueFromRegistryKey<T>(registryValueObject);
		}
		catch (ArgumentException)
		{
			return default;
		}
	}

	/// <summary>
	/// Opens the specified registry path as registry key.
	/// </summary>
	/// <param name="registryPath">The registry path</param>
	/// <param name="writeable">if the path is writeable</param>
	/// <returns>The opened registry key</returns>
	[SupportedOSPlatform("windows")]
	public IRegistryKey? Open(string registryPath, bool writeable)
	{
        var path = CreateRegistryPathFromString(registryPath);

		return Open(path, writeable);
	}

	/// <summary>
	/// Sets the registry value with the specified registry key, name, value and in the registry value kind, that helps 
	/// the registry to store the value internally but you can select the registry value kind by yourself.
	/// </summary>
	/// <param name="key">The registry key</param>
	/// <param name="valueName">The registry value name</param>
	/// <param name="value">The registry value</param>
	/// <param name="registryValueKind">The registry value kind</param>
	/// <exception cref="System.ArgumentException">if the registry value name parameter is not valid</exception>
	/// <exception cref="System.InvalidOperationException">If the key not exists</exception>
	[SupportedOSPlatform("windows")]
	public void SetRegistryValue(IRegistryKey key, string valueName, object value, RegistryValueKind registryValueKind)
	{
		key.SetRegistryValue(valueName, value, registryValueKind);
	}

	/// <summary>
	/// Sets the registry value with the specified registry key, name, value and an implicit registry value kind,
	/// that helps the registry to store the value internally.
	/// </summary>
	/// <param name="key">The registry key</param>
	/// <param name="valueName">The registry value</param>
	/// <param name="value">The registry value</param>
	/// <exception cref="System.ArgumentException">if the registry value name parameter is not valid</exception>
	/// <exception cref="System.InvalidOperationException">If the key not exists</exception>
	[SupportedOSPlatform("windows")]
	public void SetRegistryValue(IRegistryKey key, string valueName, object value)
	{
		key.SetRegistryValue(valueName, value, RegistryValueKind.Unknown);
	}

	private IRegistryPath CreateRegistryPathFromString(string path)=>
		_registryPathFactory.Create(path);

	private IRegistryValue CreateRegistryValueFromString(string value) =>
		_registryValueFactory.Create(value);

	/// <summary>
	/// Gets the value from registry key.
	/// </summary>
	/// <typeparam name="T">The type of the value from the registry key</typeparam>
	/// <param name="registryValue">The registry value to receive</param>
	/// <returns>The value of the registry key</returns>
	[SupportedOSPlatform("windows")]
	private T? GetValueFromRegistryKey<T>(IRegistryValue registryValue)
	{
		try
		{
			if (registryValue is null || registryValue.Path is null || registryValue.Value is null)
			{
				_logger.LogTrace("Given registryValue {RegistryValue} is not valid .", registryValue);
				return default;
			}

			using IRegistryKey? key = Open(registryValue.Path, false);
			if (key is null)
			{
				_logger.LogTrace("RegistryKey {RegistryKey} not found.", registryValue.Path);
				return default;
			}

			return key.GetRegistryValue<T>(registryValue.Value, true);
		}
		catch (RegistryServiceException exception)
		{
			_logger.LogTrace("Error reading registry value {RegistryValue}. {ExceptionMessage}",
							 registryValue,
							 exception.Message);
			return default;
		}
	}

	/// <summary>
	/// Opens the specified registry path as registry key.
	/// </summary>
	/// <param name="path">The registry path</param>
	/// <param name="writeable">The registry path is writeable</param>
	/// <returns>
	/// The opened registry key, or null if the subkey was not found.
	/// </returns>
	/// <exception cref="System.ArgumentException">if the parameter Path is null or empty</exception>
	[SupportedOSPlatform("windows")]
	private IRegistryKey? Open(IRegistryPath path, bool writeable)
	{
		IRegistryKeyWrapper hive = _registryKeyGlobals.OpenBaseKey(path.RegistryHive, RegistryView.Registry64);
		_logger.LogTrace("Registry hive {RegistryHive} opened.", path.RegistryHive);

		if (string.IsNullOrEmpty(path.Subkey))
		{
			return _registryKeyFactoy.Create(hive);
		}

		IRegistryKeyWrapper? key = hive.OpenSubKey(path.Subkey, writeable);

		if (key is null)
		{
            _logger.LogTrace("RegistrySubkey {RegistrySubkey} not found.", path.Subkey);
            return default;
		}

		_logger.LogTrace("RegistrySubkey {RegistrySubkey} opened.", path.Subkey);
        return _registryKeyFactoy.Create(key);
	}
}
