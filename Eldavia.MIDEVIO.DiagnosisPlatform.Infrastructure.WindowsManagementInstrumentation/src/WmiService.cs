/*
 * Runs WQL queries through System.Management and copies each result into WmiClassCollection,
 * WmiClass and WmiProperty objects. A query string is built from a class name, an optional
 * property list and an optional condition. ManagementObjectSearcher executes it in the given
 * scope, and ParseObjectCollection then materialises and disposes the result. Shorter overloads
 * pass null for the missing arguments, and PropertyQuery narrows a query to the first property of
 * the first returned object. During parsing only ManagementException is caught; it is logged and
 * turned into an empty result.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management;
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation
{
    internal class WmiService : IWmiService
    {
        #region Members

        private readonly ILogger<WmiService> _logger;

        #endregion

        #region Constructor
        
        public WmiService(ILogger<WmiService> logger)
        {
            // A null logger is replaced with NullLogger, so the warning in ParseObjectCollection
            // needs no null check.
            _logger = logger ?? NullLogger<WmiService>.Instance;
        }

        #endregion
        
        [SupportedOSPlatform("windows")]
        public IWmiProperty PropertyQuery(string wmiClass, string wmiProperty, string condition, string scope)
        {
            // Selects just the one property: for example, PropertyQuery("Win32_BIOS", "Version")
            // runs "SELECT Version FROM Win32_BIOS". An empty result at any step gives null rather
            // than an exception.
            var objectCollection = GetObjectCollection(wmiClass, wmiProperty, condition, scope);

            var wmiClassCollection = ParseObjectCollection(objectCollection);
            if (wmiClassCollection == null)
            {
                return null;
            }
            var firstClass = wmiClassCollection.FirstOrDefault();
            if (firstClass == null)
            {
                return null;
            }
            var properties = firstClass.Properties;
            if (properties == null)
            {
                return null;
            }
            
            return properties.FirstOrDefault();
        }

        [SupportedOSPlatform("windows")]
        public IWmiProperty PropertyQuery(string wmiClass, string wmiProperty, string condition)
        {
            return PropertyQuery(wmiClass, wmiProperty, condition, null);
        }

        [SupportedOSPlatform("windows")]
        public IWmiProperty PropertyQuery(string wmiClass, string wmiProperty)
        {
            return PropertyQuery(wmiClass, wmiProperty, null);
        }

        [SupportedOSPlatform("windows")]
        public T PropertyQuery<T>(string wmiClass, string wmiProperty, string condition, string scope)
        {
            var value = PropertyQuery(wmiClass, wmiProperty, condition, scope)?.Value;

            // A missing object and a null value both return default(T), for example 0 for int,
            // which cannot be told apart from a real zero.
            if (value == null)
            {
                return default(T);
            }
            
            // The cast unboxes, so T must be the exact runtime type that WMI supplies: a UInt32
            // value read as int throws InvalidCastException.
            return (T)value;
        }

        [SupportedOSPlatform("windows")]
        public T PropertyQuery<T>(string wmiClass, string wmiProperty, string condition)
        {
            return PropertyQuery<T>(wmiClass, wmiProperty, condition, null);
        }

        [SupportedOSPlatform("windows")]
        public T PropertyQuery<T>(string wmiClass, string wmiProperty)
        {
            return PropertyQuery<T>(wmiClass, wmiProperty, null);
        }

        [SupportedOSPlatform("windows")]
        public IWmiClassCollection Query(string wmiClass, string[] wmiProperties, string condition, string scope)
        {
            var objectCollection = GetObjectCollection(wmiClass, wmiProperties, condition, scope);

            return ParseObjectCollection(objectCollection);
        }

        [SupportedOSPlatform("windows")]
        public IWmiClassCollection Query(string wmiClass, string[] wmiProperties, string condition)
        {
            return Query(wmiClass, wmiProperties, condition, null);
        }

        [SupportedOSPlatform("windows")]
        public IWmiClassCollection Query(string wmiClass, string[] wmiProperties)
        {
            return Query(wmiClass, wmiProperties, null);
        }

        [SupportedOSPlatform("windows")]
        public IWmiClassCollection Query(string wmiClass)
        {
            // With no property list the query becomes "SELECT * FROM" the class, with no WHERE
            // clause.
            return Query(wmiClass, null, null);
        }

        [SupportedOSPlatform("windows")]
        private static ManagementObjectCollection GetObjectCollection(string query, string scope)
        {
            var objectQuery = new ObjectQuery(query);
            // The searcher is disposed on return, while the returned collection is left for
            // ParseObjectCollection to enumerate and dispose.
            using (var searcher = new ManagementObjectSearcher(new ManagementScope(scope), objectQuery))
            {
                return searcher.Get();
            }
        }

        [SupportedOSPlatform("windows")]
        private ManagementObjectCollection GetObjectCollection(
            string wmiclass,
            string[] properties,
            string condition,
            string scope)
        {
            // Names and condition are inserted verbatim. For example, class Win32_BIOS, properties
            // Manufacturer and Version, and condition "PrimaryBIOS = TRUE" give "SELECT
            // Manufacturer,Version FROM Win32_BIOS WHERE PrimaryBIOS = TRUE". Null properties
            // select *.
            var propertyList = properties == null ? "*" : string.Join(",", properties);
            // A null or empty condition leaves the WHERE keyword out entirely.
            var whereClause = string.IsNullOrEmpty(condition) ? string.Empty : " WHERE " + condition;

            return GetObjectCollection($"SELECT {propertyList} FROM {wmiclass}{whereClause}", scope);
        }

        [SupportedOSPlatform("windows")]
        private ManagementObjectCollection GetObjectCollection(
            string wmiclass,
            string property,
            string condition,
            string scope)
        {
            return GetObjectCollection(wmiclass, new[] { property }, condition, scope);
        }

        [SupportedOSPlatform("windows")]
        private IWmiClassCollection ParseObjectCollection(ManagementObjectCollection objectCollection)
        {
            try
            {
                // Enumerating here is what runs the query, and ToList copies every name and value
                // before the finally block disposes the native collection.
                return new WmiClassCollection(objectCollection
                    .Cast<ManagementBaseObject>()
                    .Select(x => new WmiClass(x.Properties.Cast<PropertyData>()
                        .Select(y => new WmiProperty(y.Name, y.Value)).ToList<IWmiProperty>())).ToList<IWmiClass>());
            }
            catch (ManagementException ex)
            {
                _logger.LogWarning(ex, "Error while parsing the WMI query");

                return new WmiClassCollection(new List<IWmiClass>());
            }
            finally
            {
                // Disposal runs on success and failure alike, and the copied results stay usable
                // afterwards.
                objectCollection?.Dispose();
            }
        }
    }
}
