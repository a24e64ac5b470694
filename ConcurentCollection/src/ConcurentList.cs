/*
 * A list shared across threads, where every member that touches it locks one private object.
 * GetNext returns items in round-robin order using a cursor, and Remove keeps that cursor on the
 * same next item.
 */
using System;
using System.Collections.Generic;

namespace ConcurentCollection
{
	public class ConcurentList<T>
	{
		List<T> lst = new List<T> ();
		object syncObj = new object ();
		/// <summary>
		/// Index of the item GetNext returns next; it can equal Count after the last item.
		/// </summary>
		int currIdx;

		public ConcurentList ()
		{
			if (lst == null || syncObj == null)
				throw new TypeInitializationException ("ConcurentCollection.ConcurentList", 
					new Exception ("Can not initialize internal objects"));
		}

		public void Add (T elem)
		{
			lock (syncObj) {
				lst.Add (elem);
			}
		}

		public void Remove (T elem)
		{
			lock (syncObj) {
				int idx = lst.IndexOf (elem);
				if (idx < 0)
					return;
				// Removing before the cursor shifts later items down, e.g. cursor 3, remove index
				// 1: the next item is now at 2.
				if (idx < currIdx) --currIdx;
				lst.RemoveAt (idx);
			}
		}

		public T GetNext ()
		{
			lock (syncObj) {
				if (lst.Count == 0)
					return default(T);
				// Past the end the cursor wraps round to the first item.
				if (currIdx < 0)
					currIdx = 0;
				else if (currIdx >= lst.Count)
					currIdx = 0;
				return lst [currIdx++];
			}
		}

		public int Count {
			get {
				int result;
				lock(syncObj) {
					result = lst.Count;
				}
				return result;
			}
		}

		public delegate void ElementFunc (T elem);

		public void ForEach (ElementFunc f)
		{
			if (f == null)
				return;
			lock(syncObj) {
				foreach(T elem in lst) {
					// The delegate runs under the lock, so a delegate that calls Add or Remove
					// changes the list mid-enumeration, which List rejects.
					f(elem);
				}
			}
		}

		public delegate bool ElementBoolFunc (T elem);

		public T Find (ElementBoolFunc f)
		{
			if (f == null)
				return default(T);
			lock (syncObj) {
				foreach (T elem in lst) {
					if (f(elem))
						return elem;
				}
			}
			// Here default(T) means no match, but so does a stored default value.
			return default(T);
		}
	}
}
