using System;

namespace Solleren.IteratorTasks
{
	public static class TaskExtensions
	{
		/// <summary>OnComplete with its result type named: task.OnComplete&lt;T&gt;(t => ...).</summary>
		public static Task<T> OnComplete<T>(this Task<T> task, Action<Task<T>> callback)
		{
			return task.OnComplete(callback);
		}
	}
}
