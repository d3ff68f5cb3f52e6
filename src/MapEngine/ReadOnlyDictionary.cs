using System.Collections;
using System.Collections.Generic;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// A read-only view over a dictionary: it shows every change its owner makes, and offers no
	/// way to make one.
	/// </summary>
	public class ReadOnlyDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
	{
		private readonly IDictionary<TKey, TValue> dictionary;

		public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
		{
			this.dictionary = dictionary;
		}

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

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			return dictionary.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
