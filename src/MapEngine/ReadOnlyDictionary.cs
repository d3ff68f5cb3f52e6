using System;
using System.Collections;
using System.Collections.Generic;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// A read-only view over a dictionary: it shows every change its owner makes, and offers no
	/// way to make one.
	/// </summary>
	public class ReadOnlyDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
	{
		private readonly IDictionary<TKey, TValue> dictionary;

		public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");

			this.dictionary = dictionary;
		}

		#region IReadOnlyDictionary

		public TValue this[TKey key]
		{
			get { return dictionary[key]; }
		}

		public IEnumerable<TKey> Keys
		{
			get { return dictionary.Keys; }
		}

		public IEnumerable<TValue> Values
		{
			get { return dictionary.Values; }
		}

		public int Count
		{
			get { return dictionary.Count; }
		}

		public bool ContainsKey(TKey key)
		{
			return dictionary.ContainsKey(key);
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			return dictionary.TryGetValue(key, out value);
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			return dictionary.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
