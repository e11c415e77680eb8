/*
 * Exposes a generic enumerator of string/JsonData pairs through the non-generic
 * IDictionaryEnumerator interface. Each member forwards to the wrapped enumerator.
 */
using System.Collections;
using System.Collections.Generic;

namespace LitJson {

	internal class OrderedDictionaryEnumerator : IDictionaryEnumerator {

		private IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;

		public OrderedDictionaryEnumerator(IEnumerator<KeyValuePair<string, JsonData>> enumerator) {
			list_enumerator = enumerator;
		}

		public object Current {
			get {
				return Entry;
			}
		}

		public DictionaryEntry Entry {
			get {
				// Builds a new DictionaryEntry from the current pair on every read, so Current and
				// Entry return equal but separate values.
				KeyValuePair<string, JsonData> current = list_enumerator.Current;
				return new DictionaryEntry(current.Key, current.Value);
			}
		}

		public object Key {
			get {
				return list_enumerator.Current.Key;
			}
		}

		public object Value {
			get {
				return list_enumerator.Current.Value;
			}
		}

		public bool MoveNext() {
			return list_enumerator.MoveNext();
		}

		public void Reset() {
			list_enumerator.Reset();
		}
	}
}
