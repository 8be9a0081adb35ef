/*
 * Wraps an injected registry key so callers can check, read, list, open and write registry data
 * through IRegistryKey. Read values pass through the injected converter to the requested type. A
 * fixed set of exception types is caught in every operation. The existence check only logs those
 * failures, while the other operations rethrow them as RegistryServiceException. Opened subkeys
 * are wrapped in a new instance that shares this converter and logger, and disposing an instance
 * disposes its wrapped key once.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Wrappers;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

[SupportedOSPlatform("windows")]
internal class RegistryKey : IRegistryKey, IDisposable
{
   private readonly IConvertGlobals _convertGlobals;
   private readonly ILogger<RegistryKey> _logger;

   private readonly DotNetWrappers.Microsoft.Win32.IRegistryKey _registryKey;

   private bool disposedValue;

   public RegistryKey(DotNetWrappers.Microsoft.Win32.IRegistryKey registryKey, IConvertGlobals convertGlobals, ILogger<RegistryKey>? logger)
   {
      _registryKey = registryKey;
      _convertGlobals = convertGlobals;
      _logger = logger ?? NullLogger<RegistryKey>.Instance;
   }

   /// <summary>
   /// Matched by exact runtime type through a set lookup, so derived exception types are not caught
   /// unless listed; this is why ArgumentNullException appears next to ArgumentException.
   /// </summary>
   private static readonly IReadOnlyCollection<Type> RegistryAccessDenied = new HashSet<Type>
   {
      typeof(ArgumentException),
      typeof(ArgumentNullException),
      typeof(System.Security.SecurityException),
      typeof(ObjectDisposedException),
      typeof(UnauthorizedAccessException),
      typeof(IOException)
   };

   public bool ExistsRegistryValue(string valueName)
   {
      // Stays false when listing fails, so to the caller an unreadable key looks the same as a
      // missing value.
      bool valueExists = false;

      try
      {
         // Registry value names are case-insensitive, and null entries in the name list never
         // match.
         valueExists = _registryKey.GetValueNames().Any(x => x?.Equals(valueName, StringComparison.OrdinalIgnoreCase) ?? false);
         _logger.LogTrace("Registry value {RegistryValueName} exists: {RegistyValueExists}", valueName, valueExists);
      }
      catch (Exception ex) when (RegistryAccessDenied.Contains(ex.GetType()))
      {
         _logger.LogTrace("Error while reading registry value {RegistryValueName} from registry key {RegistryKey}. {ExceptionMessage}",
             valueName, _registryKey.Name, ex.Message);
      }

      return valueExists;
   }

   public T? GetDefaultRegistryValue<T>()
   {
      try
      {
         // The value kind costs an extra registry call, so it is fetched only when trace output
         // would actually be written.
         if (_logger.IsEnabled(LogLevel.Trace))
         {
            // A null name addresses the key's default (unnamed) value, here and in the GetValue
            // call below.
            DotNetWrappers.Microsoft.Win32.RegistryValueKind registryValueKind = _registryKey.GetValueKind(null);
            _logger.LogTrace("ValueKind is {RegistryValueKind}", registryValueKind);
         }

         var value = _registryKey.GetValue(null);

         // For a nullable value type the converter targets the inner type; for example, T = int?
         // converts to int, and the boxed result still casts to int?.
         Type? underlyingType = Nullable.GetUnderlyingType(typeof(T));

         if (underlyingType == null)
         {
            return (T)_convertGlobals.ChangeType(value, typeof(T));
         }
         else
         {
            return (T)_convertGlobals.ChangeType(value, underlyingType);
         }
      }
      catch (Exception ex) when (RegistryAccessDenied.Contains(ex.GetType())
         || ex is InvalidCastException
         || ex is FormatException
         || ex is OverflowException)
      {
         throw new RegistryServiceException($"Error while reading value from registry key '{_registryKey.Name}'.", ex);
      }
   }

   public IReadOnlyCollection<string> GetRegistrySubKeyNames()
   {
      try
      {
         return _registryKey.GetSubKeyNames().ToList();
      }
      catch (Exception ex) when (RegistryAccessDenied.Contains(ex.GetType()))
      {
         throw new RegistryServiceException($"Error reading all subkey names from registry key '{_registryKey.Name}'.", ex);
      }
   }

   public T? GetRegistryValue<T>(string valueName, bool expandEnvironmentNames = true)
   {
      try
      {
         // default(T) is the fallback for a missing value; for T = int that is a boxed 0, so the
         // null check below does not fire and the method returns 0. Only reference or nullable T
         // gets null back.
         var value = _registryKey.GetValue(valueName, default(T), expandEnvironmentNames
            ? DotNetWrappers.Microsoft.Win32.RegistryValueOptions.None
            : DotNetWrappers.Microsoft.Win32.RegistryValueOptions.DoNotExpandEnvironmentNames);

         if (value == null)
         {
            return default(T?);
         }

         if (_logger.IsEnabled(LogLevel.Trace))
         {
            DotNetWrappers.Microsoft.Win32.RegistryValueKind registryValueKind = _registryKey.GetValueKind(valueName);
            _logger.LogTrace("ValueKind is {RegistryValueKind}", registryValueKind);
         }

         Type? underlyingType = Nullable.GetUnderlyingType(typeof(T));

         T? convertedValue;

         if (underlyingType == null)
         {
            convertedValue = (T)_convertGlobals.ChangeType(value, typeof(T));
         }
         else
         {
            convertedValue = (T)_convertGlobals.ChangeType(value, underlyingType);
         }

         _logger.LogTrace("Registry value '{RegistryValueName}' is {ConvertedValue}", valueName, convertedValue);

         return convertedValue;
      }
      catch (Exception ex) when (RegistryAccessDenied.Contains(ex.GetType())
         || ex is InvalidCastException
         || ex is FormatException
         || ex is OverflowException)
      {
         throw new RegistryServiceException($"Error reading value '{valueName}' from registry key '{_registryKey.Name}'.", ex);
      }
   }

   public IReadOnlyCollection<string> GetRegistryValueNames()
   {
      try
      {
         return _registryKey.GetValueNames().ToList();
      }
      catch (Exception ex) when (RegistryAccessDenied.Contains(ex.GetType()))
      {
         throw new RegistryServiceException($"Error reading all value names from registry key '{_registryKey.Name}'.", ex);
      }
   }

   public IRegistryKey? OpenSubKey(string keyName, bool writable = false)
   {
      try
      {
         var subKey = _registryKey.OpenSubKey(keyName, writable);
         
         if(subKey == null)
         {
            return null;
         }

         // The returned wrapper owns the opened subkey and releases it when it is itself disposed.
         return new RegistryKey(subKey, _convertGlobals, _logger);
      }
      catch (Exception ex) when (RegistryAccessDenied.Contains(ex.GetType()))
      {
         throw new RegistryServiceException($"Error opening subkey from registry key '{_registryKey.Name}'.", ex);
      }
   }

   public void SetRegistryValue(string valueName, object value, RegistryValueKind registryValueKind)
   {
      try
      {
         // The contract enum is cast by numeric value to the wrapper enum, so both enums must keep
         // identical underlying values.
         _registryKey.SetValue(valueName, value, (DotNetWrappers.Microsoft.Win32.RegistryValueKind)registryValueKind);
      }
      catch (Exception ex) when (RegistryAccessDenied.Contains(ex.GetType()))
      {
         throw new RegistryServiceException($"Error writing value into '{valueName}' as '{registryValueKind}' to registry key '{_registryKey.Name}'.", ex);
      }
   }

   #region IDisposable Support
   /// <summary>
   /// disposedValue makes repeated calls harmless; the class has no finalizer, so only the
   /// disposing path releases the wrapped key.
   /// </summary>
   protected virtual void Dispose(bool disposing)
   {
      if (!disposedValue)
      {
         if (disposing)
         {
            _registryKey?.Dispose();
         }

         disposedValue = true;
      }
   }

   public void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }
   #endregion
}
