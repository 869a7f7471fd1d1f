/*
 * Keeps one process-wide cache of records keyed first by type and then by ID, so each record is
 * read from the database once and the same instance is handed out afterwards. Fetch gets the
 * per-type dictionary through GetCache, then returns the cached record or builds, loads and stores
 * a new one. Clear drops every cached instance at once.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal;

namespace SyreTra.Internal
{
    /// <summary>
    /// The purpose of this CacheManager is to manage records which can only be referrenced but never
    /// directly created or updated.  Some examples are Branches and WorkFlowStatus.  
    /// 
    /// The cacheManager works more or less like a dictionary [Type -> Dictionary[int -> ICacheable]
    /// </summary>
    internal static class RecordCacheManager
    {
        /// <summary>
        /// This is a dictionary containing a dictionary of type 
        /// </summary>
        static Dictionary<Type, Dictionary<int, ICacheable>> Index = new Dictionary<Type, Dictionary<int, ICacheable>>();

        /// <summary>
        /// Get a ICacheable.
        /// </summary>
        /// <param name="type">The type to cache</param>
        /// <param name="id">The unique</param>
        public static ICacheable Fetch(Type type, int id)
        {
            return Fetch(type, id, false);
        }

        /// <summary>
        /// Gets a ICacheable.  If freshCopy is true, the object will make a requery to the database.
        /// </summary>
        public static ICacheable Fetch(Type type, int id, bool freshCopy)
        {
            //see if there is a dictionary for this type
            Dictionary<int, ICacheable> TypeCache = GetCache(type);
            ICacheable record = null;
            

            //check if the cache dictionary contains the ID that we are looking for.
            if (TypeCache.ContainsKey(id))
            {
                record = TypeCache[id];
                // A fresh copy reloads the cached instance in place, so every holder of that
                // object sees the new values; no new object is made.
                if(freshCopy)
                    record.Get(id);
                //return the cached record
                return record;
            }
            else
            {
                // The type needs a public parameterless constructor for Activator.CreateInstance;
                // a type that builds but is not ICacheable gives null and an EvolutionException.
                // The record is stored only after Get returns, so a load that throws caches
                // nothing and the next Fetch tries again.
                record = Activator.CreateInstance(type) as ICacheable;
                if (record == null)
                    throw new EvolutionException("Record is not cacheable.");
                //get the record from the database
                record.Get(id);
                //cache the record into the typecache
                TypeCache[id] = record;
                //return the record
                return record;
            }

        }

        private static Dictionary<int, ICacheable> GetCache(Type type)
        {
            Dictionary<int, ICacheable> TypeCache = null;
            // The first request for a type registers an empty dictionary, so Fetch always gets a
            // dictionary back.
            if (Index.ContainsKey(type))
            {
                TypeCache = Index[type];
            }
            else
            {
                TypeCache = new Dictionary<int, ICacheable>();
                Index.Add(type,TypeCache);
            }
            return TypeCache;
        }

        /// <summary>
        /// Clears the cache.  
        /// 
        /// Warning: The CacheManager opens an connection and will not close it.  If Clear() is called, it will
        /// discard all Belsadex.Record objects - but the database connection will still be open.
        /// </summary>
        internal static void Clear()
        {
            Index.Clear();
        }


    }
}
