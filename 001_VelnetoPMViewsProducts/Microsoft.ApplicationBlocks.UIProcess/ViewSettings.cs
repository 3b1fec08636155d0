using System;
using System.Collections;

namespace Microsoft.ApplicationBlocks.UIProcess
{
	/// <summary>What a view is made with: the navigator that shows it.</summary>
	public class ViewSettings
	{
		public ViewSettings(Navigator navigator)
		{
			Navigator = navigator;
		}

		public Navigator Navigator { get; private set; }
	}

	/// <summary>
	/// A view's answer to InitializeKioskFormView. Previous and Switch skip the view (Switch when
	/// its controller has moved on itself); every other value shows it.
	/// </summary>
	public enum ViewChange
	{
		Default,
		Show,
		None,
		Keep,
		DoNotChange,
		StayOnThisForm,
		Previous,
		Switch
	}

	/// <summary>The task state: values by key, kept across the views of one task.</summary>
	public class State : Hashtable
	{
		private readonly Guid _taskId = Guid.NewGuid();

		public Guid TaskId { get { return _taskId; } }
	}

	public interface IKioskViewTransition
	{
		void KioskViewActivated();
	}

	public interface IKioskViewTransition3 : IKioskViewTransition
	{
		void KioskViewRemoved();
	}

	public interface IKioskActionSettings
	{
		bool ActionVisible { get; }
		string ActionGraphicKey { get; }
		string ActionTextKey { get; }
	}

	public interface IKioskQueueManagerButtonSettings
	{
		bool QueueManagerButtonVisible { get; }
		bool QueueManagerButtonVisibleWhenIdle { get; }
	}
}
