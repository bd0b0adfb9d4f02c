/*
 * Small extension helpers that copy a Dictionary into a SerializableDictionary, turn an untyped
 * IList into a typed List, and add or replace a dictionary entry.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using SPACommon;


namespace SPAInternal
{
    public static class CollectionExtensions
    {

        /// <summary>
        /// Adds every key and value of the source to a new SerializableDictionary; the source
        /// dictionary itself is not changed.
        /// </summary>
        public static SerializableDictionary<TKey, TValue> ToSerializableDictionary<TKey, TValue>(this Dictionary<TKey, TValue> source)
        {
            SerializableDictionary<TKey, TValue> result = new SerializableDictionary<TKey, TValue>();
            foreach (TKey key in source.Keys)
            {
                result.Add(key, source[key]);
            }
            return result;
        }

        /// <summary>
        /// Casts each element to T in list order and throws InvalidCastException at the first
        /// element that is not a T; the capacity is preset to the source count.
        /// </summary>
        public static List<T> ToList<T>(this IList listObjects)
        {
            List<T> list = new List<T>(listObjects.Count);
            foreach (object obj in listObjects)
            {
                list.Add((T)obj);
            }
            return list;
        }
        public static void Upsert<TKey, TValue>(this Dictionary<TKey, TValue> item, TKey key, TValue val)
        {
            if (item.ContainsKey(key))
            {
                item[key] = val;
            }
            else
            {
                item.Add(key, val);
            }
        }
    }
}
