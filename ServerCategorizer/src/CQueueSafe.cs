/*
 * A queue whose Dequeue, Enqueue and Peek all take one private lock, so these three calls do not
 * interleave across threads.
 */
using System;
using System.Collections.Generic;

namespace ServerCategorizer
{
    /// <summary>
    /// Потокобезопасная очередь
    /// </summary>
	internal class CQueueSafe<T> : Queue<T>
	{
		private readonly Object synchronization = new Object();

		/// <summary>
		/// Declared with new, so the locking version runs only for calls made through a
		/// CQueueSafe&lt;T&gt; reference.
		/// </summary>
		public new T Dequeue()
		{
			T obj;

			lock(synchronization)
			{
					obj = base.Dequeue();
			}	// lock

			return obj;
		}

		public new void Enqueue(T item)
		{
			lock(synchronization)
			{
				base.Enqueue(item);
			}	// lock
		}

		public new T Peek()
		{
			T obj;

			lock(synchronization)
			{
				obj = base.Peek();
			}

			return obj;
		}

	}	// CQueueSafe<T>
}
