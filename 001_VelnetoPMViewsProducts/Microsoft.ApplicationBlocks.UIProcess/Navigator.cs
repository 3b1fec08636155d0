using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Velneto.PM.GUIComponents;

namespace Microsoft.ApplicationBlocks.UIProcess
{
	/// <summary>
	/// Runs one task through the views of a navigation graph: each view names its form and
	/// controller types, its attributes and the view each navigate value leads to. A view's form
	/// and controller are made on its first visit and kept until the task starts over.
	/// </summary>
	public class Navigator
	{
		private class View
		{
			public string Name;
			public Type FormType, ControllerType;
			public Dictionary<string, string> Attributes = new Dictionary<string, string>();
			public Dictionary<string, string> NavigateTo = new Dictionary<string, string>();
			public KioskFormBaseXL Form;
		}

		private readonly Dictionary<string, View> _views = new Dictionary<string, View>();
		private readonly string _startView;
		private readonly Stack<string> _history = new Stack<string>();
		private View _current;
		private KioskFormBaseXL _shownForm;

		/// <summary>
		/// Reads the graph: &lt;navigationGraph startView=".."&gt; with &lt;view name form controller&gt;
		/// elements holding &lt;attribute name value/&gt; and &lt;navigate value view/&gt;.
		/// </summary>
		public Navigator(string graphFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(graphFile);
			_startView = doc.DocumentElement.GetAttribute("startView");
			foreach (XmlElement v in doc.DocumentElement.SelectNodes("view"))
			{
				View view = new View();
				view.Name = v.GetAttribute("name");
				view.FormType = Type.GetType(v.GetAttribute("form"), true);
				view.ControllerType = Type.GetType(v.GetAttribute("controller"), true);
				foreach (XmlElement a in v.SelectNodes("attribute"))
					view.Attributes[a.GetAttribute("name")] = a.GetAttribute("value");
				foreach (XmlElement n in v.SelectNodes("navigate"))
					view.NavigateTo[n.GetAttribute("value")] = n.GetAttribute("view");
				_views.Add(view.Name, view);
			}
			State = new State();
		}

		/// <summary>The task state, kept across the views until the task starts over.</summary>
		public State State { get; private set; }

		public string CurrentView { get { return _current == null ? null : _current.Name; } }

		public KioskFormBaseXL CurrentForm { get { return _shownForm; } }

		/// <summary>True once the task has a view to go back to.</summary>
		public bool CanGoBack { get { return _history.Count > 0; } }

		/// <summary>An attribute of the current view, or the default when the graph has none.</summary>
		public string GetAttribute(string name, string defaultValue)
		{
			string value;
			return _current != null && _current.Attributes.TryGetValue(name, out value) ? value : defaultValue;
		}

		public void Start()
		{
			Show(_startView, false);
		}

		/// <summary>Goes on to the view the navigate value leads to; Previous comes back here.</summary>
		public void Navigate(string navigateValue)
		{
			Show(Target(navigateValue), true);
		}

		/// <summary>Goes on like Navigate, but Previous skips this view.</summary>
		public void Redirect(string navigateValue)
		{
			Show(Target(navigateValue), false);
		}

		public void Previous()
		{
			while (_history.Count > 0)
			{
				if (Show(_history.Pop(), false))
					return;
			}
		}

		/// <summary>Drops the task's views and state and shows the first view again.</summary>
		public void StartOver()
		{
			List<KioskFormBaseXL> old = new List<KioskFormBaseXL>();
			foreach (View view in _views.Values)
			{
				if (view.Form != null)
					old.Add(view.Form);
				view.Form = null;
			}
			_history.Clear();
			_current = null;
			State = new State();
			Show(_startView, false);
			// The old forms may be inside one of their own event handlers, so they are disposed
			// once it has returned.
			foreach (KioskFormBaseXL form in old)
			{
				if (form.IsHandleCreated)
					form.BeginInvoke(new MethodInvoker(form.Dispose));
				else
					form.Dispose();
			}
		}

		private string Target(string navigateValue)
		{
			string target;
			if (_current == null || !_current.NavigateTo.TryGetValue(navigateValue, out target))
				throw new InvalidOperationException("View '" + CurrentView + "' has no navigate value '" + navigateValue + "'");
			return target;
		}

		private bool Show(string name, bool remember)
		{
			View view = _views[name];
			View from = _current;
			if (remember && from != null)
				_history.Push(from.Name);
			_current = view;
			if (view.Form == null)
			{
				KioskFormController controller = (KioskFormController)Activator.CreateInstance(view.ControllerType, this);
				view.Form = (KioskFormBaseXL)Activator.CreateInstance(view.FormType, new ViewSettings(this));
				view.Form.Controller = controller;
			}
			ViewChange change = view.Form.InitializeKioskFormView();
			if (change == ViewChange.Previous || change == ViewChange.Switch)
			{
				// The view is skipped. Unless its controller has already moved on, the task stays
				// where it was.
				if (_current == view)
				{
					_current = from;
					if (remember && from != null)
						_history.Pop();
				}
				return false;
			}
			KioskFormBaseXL old = _shownForm;
			_shownForm = view.Form;
			view.Form.Show();
			if (old != null && old != view.Form)
			{
				old.Hide();
				IKioskViewTransition3 removed = old as IKioskViewTransition3;
				if (removed != null)
					removed.KioskViewRemoved();
			}
			IKioskViewTransition activated = view.Form as IKioskViewTransition;
			if (activated != null)
				activated.KioskViewActivated();
			return true;
		}
	}
}
