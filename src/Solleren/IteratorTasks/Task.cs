using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.IteratorTasks
{
	/// <summary>
	/// A task made of an iterator: it runs as a coroutine (WebAPI.StartTask starts it),
	/// catches what the iterator throws and then calls its completion callbacks.
	/// </summary>
	public class Task : ITask
	{
		private readonly Func<IEnumerator> routine;
		private readonly List<Action<Task>> completions = new List<Action<Task>>();

		public Task(Func<IEnumerator> routine)
		{
			this.routine = routine;
		}

		protected Task()
		{
		}

		public CancellationTokenSource Cancellation { get; set; }

		public bool IsDone { get; private set; }

		/// <summary>True when the task ran to its end without an error.</summary>
		public bool IsCompleted { get { return IsDone && Error == null; } }

		public Exception Error { get; protected set; }

		public void Cancel()
		{
			if (Cancellation != null)
			{
				Cancellation.Cancel();
			}
		}

		public Task OnComplete(Action<Task> callback)
		{
			completions.Add(callback);
			return this;
		}

		/// <summary>Runs this task, then, if it succeeded, the task that next gives.</summary>
		public Task<U> ContinueWithTask<U>(Func<Task<U>> next)
		{
			return new Task<U>(success => Continue(next, success));
		}

		private IEnumerator Continue<U>(Func<Task<U>> next, Action<U> success)
		{
			yield return Run();
			if (Error != null)
			{
				throw Error;
			}
			var nextTask = next();
			yield return nextTask.Run();
			if (nextTask.Error != null)
			{
				throw nextTask.Error;
			}
			success(nextTask.Result);
		}

		protected virtual IEnumerator CreateRoutine()
		{
			return routine();
		}

		/// <summary>The coroutine of the task: steps through nested iterators itself, so that what they throw becomes the task's Error.</summary>
		public IEnumerator Run()
		{
			var stack = new Stack<IEnumerator>();
			try
			{
				stack.Push(CreateRoutine());
			}
			catch (Exception e)
			{
				Error = e;
			}
			while (stack.Count > 0)
			{
				object current = null;
				bool yielded = false;
				try
				{
					var top = stack.Peek();
					if (top.MoveNext())
					{
						current = top.Current;
						yielded = true;
					}
					else
					{
						stack.Pop();
					}
				}
				catch (Exception e)
				{
					Error = e;
					break;
				}
				if (!yielded)
				{
					continue;
				}
				var nested = current as IEnumerator;
				if (nested != null)
				{
					stack.Push(nested);
					continue;
				}
				yield return current;
			}
			IsDone = true;
			foreach (var completion in completions)
			{
				completion(this);
			}
		}
	}
}
