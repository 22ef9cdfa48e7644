/*
 * A bounded first-in-first-out buffer that drops its oldest element once full; elements live in
 * the wrapped inner queue, which Enqueue, Clear and GetArray all use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class FixedSizeQueue<T> : Queue<T>
{
	private Queue<T> queue;
	private int size = 10;


	public FixedSizeQueue()
	{
		queue = new Queue<T>();
	}

	public FixedSizeQueue(int size)
	{
		queue = new Queue<T>();
		this.size = size;
	}
	public T Enqueue(T obj)
	{
		T ret = default(T);
		if (queue.Count >= size)
		{
			// The evicted element is returned, or default(T) when nothing was dropped; with size 3
			// holding a,b,c, enqueuing d evicts a.
			ret = queue.Dequeue();
		}

		queue.Enqueue(obj);
		return ret;
	}

	public new void Clear()
	{
		queue.Clear();
	}

	public T[] GetArray()
	{
		return queue.ToArray();
	}
}
