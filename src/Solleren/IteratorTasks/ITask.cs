using System;
using System.Collections;

namespace Solleren.IteratorTasks
{
	/// <summary>
	/// A unit of work that runs as a coroutine.
	/// </summary>
	public interface ITask
	{
		bool IsDone { get; }
		bool IsCompleted { get; }
		Exception Error { get; }
		IEnumerator Run();
	}
}
