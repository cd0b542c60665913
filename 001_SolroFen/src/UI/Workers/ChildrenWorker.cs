/*
 * Loads child items through asynchronous delegates that hand their result to a callback, with at
 * most one load running per worker. Request and refresh both go through Worker, which queues the
 * caller's follow-up action and returns at once if a load is already running. The callback stores
 * Children, runs the matching post hook, then drains the queued follow-ups. Once a load has
 * finished, a request that is not forced skips loading and runs its follow-up straight away.
 */
using System;
using System.Collections.Generic;
using SolroFen.Commands;

namespace SolroFen.UI.Workers
{
	public class ChildrenWorker<T> : IChildrenWorker
	{
		readonly List<Action> waitingWorkers = new List<Action>();

		public T[] Children { get; private set; }

		public bool InProgress { get; private set; }
		public bool ChildrenRequested { get; private set; }

		public Action<Action<T[]>> RequestChildren { get; private set; }
		public Action PreRequestChildren { get; set; }
		public Action<T[]> PostRequestChildren { get; set; }

		public Action<Action<T[]>> RefreshChildren { get; private set; }
		public Action PreRefreshChildren { get; set; }
		public Action<T[]> PostRefreshChildren { get; set; }

		public Func<IEnumerable<Executor>> GetCommands { get; set; }

		public ChildrenWorker(Action<Action<T[]>> requestChildren, Action<Action<T[]>> refreshChildren)
		{
			Children = null;
			InProgress = false;
			ChildrenRequested = false;

			RequestChildren = requestChildren;
			RefreshChildren = refreshChildren;
		}

		public void EnsureChildrenRequested()
		{
			InvokeRequestChildren(false, null);
		}

		public void InvokeRefreshChildren()
		{
			InvokeRefreshChildren(null);
		}

		public void InvokeRequestChildren(bool forceRequest, Action postAction)
		{
			if (!forceRequest && ChildrenRequested && !InProgress)
			{
				if (postAction != null) postAction();
				return;
			}

			Worker(RequestChildren, PreRequestChildren, PostRequestChildren, postAction);
		}

		public void InvokeRefreshChildren(Action postAction)
		{
			Worker(RefreshChildren, PreRefreshChildren, PostRefreshChildren, postAction);
		}

		void Worker(Action<Action<T[]>> getChildren, Action pre, Action<T[]> postGetChildren, Action postAction)
		{
			if (postAction != null) waitingWorkers.Add(postAction);

			// A refresh that arrives while a request is running is dropped here, but its follow-up
			// still runs when that request returns.
			if (InProgress) return;

			InProgress = true;

			if (pre != null) pre();

			getChildren((children) =>
			{
				ChildrenRequested = true;
				Children = children;

				// Cleared before the post hook and the follow-ups run, so any of them may start a
				// new load.
				InProgress = false;

				Action[] pending = waitingWorkers.ToArray();
				waitingWorkers.Clear();

				if (postGetChildren != null)
					postGetChildren(children);

				// Actions queued by a handler during this loop stay in the list and wait for the
				// load that the handler started.
				Array.ForEach(pending, (action) =>
				{
					action();
				});
			});
		}
	}
}
