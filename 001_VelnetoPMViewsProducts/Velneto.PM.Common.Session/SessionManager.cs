using System;
using System.Collections.Generic;
using Velneto.PM.AppObjects;
using Velneto.PM.MIKEObjects;

namespace Velneto.PM.Common.Session
{
	/// <summary>A task's session: the business objects its views share.</summary>
	public interface ISession
	{
		/// <summary>"mike" (the order, MIKE) or "pricing-helper" (its PricingHelper); any other key gives null.</summary>
		object GetBusinessObject(string key);
	}

	/// <summary>Keeps one session per task, made on the first ask for the task's id.</summary>
	public class SessionManager
	{
		private static readonly SessionManager _instance = new SessionManager();
		private readonly Dictionary<Guid, ISession> _sessions = new Dictionary<Guid, ISession>();

		public static SessionManager Instance
		{
			get { return _instance; }
		}

		public ISession GetTaskSession(Guid taskId)
		{
			lock (_sessions)
			{
				ISession session;
				if (!_sessions.TryGetValue(taskId, out session))
				{
					session = new TaskSession();
					_sessions.Add(taskId, session);
				}
				return session;
			}
		}

		/// <summary>The business objects are made on their first ask and kept for the task.</summary>
		private class TaskSession : ISession
		{
			private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

			public object GetBusinessObject(string key)
			{
				object bo;
				if (!_objects.TryGetValue(key, out bo))
				{
					switch (key)
					{
						case "mike":
							bo = new MIKE();
							break;
						case "pricing-helper":
							bo = new PricingHelper((MIKE)GetBusinessObject("mike"));
							break;
						default:
							return null;
					}
					_objects.Add(key, bo);
				}
				return bo;
			}
		}
	}
}
