/*
 * Keeps a Dictionary behind a ReaderWriterLockSlim so that writes through the indexer and Clear
 * take the write lock, and reading Keys takes the read lock. Keys returns a copied array, so
 * callers can walk it while other threads write. Disposing the map disposes each stored value that
 * implements IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace calsato.TinyIoC
{
    public class SafeDictionary<TKey, TValue> : IDisposable
    {
        /// <summary>
        /// Recursion is allowed, so a thread that already holds the lock can enter it again without
        /// a LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim _padlock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private readonly Dictionary<TKey, TValue> _Dictionary = new Dictionary<TKey, TValue>(25);

        public TValue this[TKey key]
        {
            set
            {
                try
                {
                    _padlock.EnterWriteLock();
                    _Dictionary[key] = value;
                }
                finally
                {
                    // This is checked because the try begins before EnterWriteLock. If entering
                    // fails, exiting a lock that is not held would throw and hide the first error.
                    if (_padlock.IsWriteLockHeld)
                        _padlock.ExitWriteLock();
                }
            }
        }

        public void Clear()
        {
            try
            {
                _padlock.EnterWriteLock();
                _Dictionary.Clear();
            }
            finally
            {
                if (_padlock.IsWriteLockHeld)
                    _padlock.ExitWriteLock();
            }
        }

        public IEnumerable<TKey> Keys
        {
            get
            {
                try
                {
                    _padlock.EnterReadLock();
                    // ToArray copies the keys while the read lock is held. A writer can then
                    // change the dictionary without disturbing a caller that is enumerating the
                    // result.
                    return _Dictionary.Keys.ToArray();
                }
                finally
                {
                    if (_padlock.IsReadLockHeld)
                        _padlock.ExitReadLock();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The Where filter ensures the as cast yields a non-null value for each item.
                var disposableValues =
                    _Dictionary.Values.Where(v => v is IDisposable).Select(v => v as IDisposable);

                foreach (var disposable in disposableValues)
                {
                    try
                    {
                        // An exception from one value is swallowed so that the remaining values
                        // still get disposed.
                        disposable.Dispose();
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
