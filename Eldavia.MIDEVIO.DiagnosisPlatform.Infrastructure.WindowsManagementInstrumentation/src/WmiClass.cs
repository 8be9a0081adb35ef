/*
 * Wraps one WMI object's properties in a mutable list, forwarding each ICollection member to it
 * and adding lookup by property name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation
{
    internal class WmiClass : IWmiClass
    {
        private readonly ICollection<IWmiProperty> _properties;

        public WmiClass(ICollection<IWmiProperty> properties)
        {
            // Copies the input so that later changes to the caller's collection are not seen here.
            // A null input yields an empty list, and IsReadOnly is then false.
            _properties = properties?.ToList() ?? new List<IWmiProperty>();
        }

        public int Count => _properties.Count;

        public bool IsReadOnly => _properties.IsReadOnly;

        /// <summary>
        /// Returns the internal list itself, so edits made through it change this object.
        /// </summary>
        public ICollection<IWmiProperty> Properties => _properties;

        public IWmiProperty this[string propertyName]
        {
            get
            {
                // Returns the first property whose name matches exactly, using case-sensitive
                // ordinal comparison, or null if none matches.
                return _properties.FirstOrDefault(property => property.Name == propertyName);
            }
        }

        public void Add(IWmiProperty item)
        {
            _properties.Add(item);
        }

        public void Clear()
        {
            _properties.Clear();
        }

        public bool Contains(IWmiProperty item)
        {
            return _properties.Contains(item);
        }

        public void CopyTo(IWmiProperty[] array, int arrayIndex)
        {
            _properties.CopyTo(array, arrayIndex);
        }

        public IEnumerator<IWmiProperty> GetEnumerator()
        {
            return _properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Remove(IWmiProperty item)
        {
            return _properties.Remove(item);
        }
    }
}
