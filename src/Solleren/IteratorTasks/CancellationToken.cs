using System;

namespace Solleren.IteratorTasks
{
	public struct CancellationToken
	{
		private readonly CancellationTokenSource source;

		public CancellationToken(CancellationTokenSource source)
		{
			this.source = source;
		}

		public bool IsCancellationRequested
		{
			get { return source != null && source.IsCancellationRequested; }
		}

		public void ThrowIfCancellationRequested()
		{
			if (IsCancellationRequested)
			{
				throw new OperationCanceledException();
			}
		}
	}
}
