using System;

namespace Microsoft.ApplicationBlocks.UIProcess
{
	/// <summary>
	/// Base of the controllers: the task state and the moves through the navigation graph.
	/// </summary>
	public class KioskFormController
	{
		private readonly Navigator _navigator;

		public KioskFormController(Navigator navigator)
		{
			_navigator = navigator;
		}

		public Navigator Navigator { get { return _navigator; } }

		public State State { get { return _navigator.State; } }

		public void Navigate(string navigateValue)
		{
			_navigator.Navigate(navigateValue);
		}

		public void Redirect(string navigateValue)
		{
			_navigator.Redirect(navigateValue);
		}

		/// <summary>The view's action (Done) goes on with the navigate value "action".</summary>
		public virtual void HandleAction()
		{
			Navigate("action");
		}

		public virtual void HandlePrevious()
		{
			_navigator.Previous();
		}

		public virtual bool HandleStartOver()
		{
			_navigator.StartOver();
			return true;
		}
	}
}
