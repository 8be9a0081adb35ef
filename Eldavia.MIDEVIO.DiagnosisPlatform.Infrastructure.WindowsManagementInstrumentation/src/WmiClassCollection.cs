/*
 * Wraps the objects of one WMI query result in a mutable list, forwarding each ICollection member
 * to it and adding access by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation
{
    internal class WmiClassCollection : IWmiClassCollection
    {
        private readonly IList<IWmiClass> _classes;

        public WmiClassCollection(ICollection<IWmiClass> classes)
        {
            // Copies the input into a new list, so the caller's collection stays separate. A null
            // input yields an empty collection.
            _classes = classes
                    ?.ToList()
                ?? new List<IWmiClass>();
        }

        /// <summary>
        /// Hands out the internal list itself, so changes made through it affect this collection.
        /// </summary>
        public ICollection<IWmiClass> Classes
        {
            get { return _classes; }
        }

        public int Count => _classes.Count;

        public bool IsReadOnly => _classes.IsReadOnly;

        public IWmiClass this[int classIndex]
        {
            get
            {
                // An index outside 0 to Count-1 throws ArgumentOutOfRangeException, unlike the
                // name lookup in WmiClass, which returns null.
                return _classes[classIndex];
            }
        }

        public void Add(IWmiClass item)
        {
            _classes.Add(item);
        }

        public void Clear()
        {
            _classes.Clear();
        }

        public bool Contains(IWmiClass item)
        {
            return _classes.Contains(item);
        }

        public void CopyTo(IWmiClass[] array, int arrayIndex)
        {
            _classes.CopyTo(array, arrayIndex);
        }

        public IEnumerator<IWmiClass> GetEnumerator()
        {
            return _classes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The explicit generic enumerator routes to the public one, so every enumeration path
        /// iterates the same internal list.
        /// </summary>
        IEnumerator<IWmiClass> IEnumerable<IWmiClass>.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Remove(IWmiClass item)
        {
            return _classes.Remove(item);
        }
    }
}
