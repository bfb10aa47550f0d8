using System;
using System.Collections;

namespace Solleren.IteratorTasks
{
	/// <summary>
	/// A task whose iterator hands its result to a success callback.
	/// </summary>
	public class Task<T> : Task
	{
		private readonly Func<Action<T>, IEnumerator> routine;

		public Task(Func<Action<T>, IEnumerator> routine)
		{
			this.routine = routine;
		}

		public T Result { get; private set; }

		public Task<T> OnComplete(Action<Task<T>> callback)
		{
			base.OnComplete(t => callback(this));
			return this;
		}

		protected override IEnumerator CreateRoutine()
		{
			return routine(result => Result = result);
		}
	}
}
