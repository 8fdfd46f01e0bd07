/*
 * Helpers that turn a sequence into an ObservableCollection, with or without projecting each item,
 * and read a dictionary entry with a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JalleZa.Api
{
    public static class EnumerableExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            // A null source gives an empty collection instead of an exception, so callers can pass
            // unloaded lists directly.
            if (source == null) return new ObservableCollection<T>();
            return new ObservableCollection<T>(source);
        }

        public static ObservableCollection<TResult> ToObservableCollection<T, TResult>(this IEnumerable<T> source,
            Func<T, TResult> selector)
        {
            if (source == null) return new ObservableCollection<TResult>();
            return new ObservableCollection<TResult>(source.Select(selector));
        }
        
        public static TValue ValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key,
            TValue defaultValue = default)
        {
            // A missing key returns defaultValue, which is default(TValue) when omitted, for
            // example 0 for int.
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }
    }
}
