/*
 * Describes what an action waits for: one or more ActionState values, a timeout, an optional start
 * message, and flags for parking pause and for showing the message. When no start message is set,
 * StartMessageBest falls back to a text built from each state's caption joined by OR.
 */
using System;
using System.Collections.Generic;

namespace RenneVo.Scripting.Actions
{
	/// <summary>
	/// Describes an action or command wait condition
	/// </summary>
	internal class WaitCondition
	{
		private string _startMessage;

		#region Constructors
		public WaitCondition()
		{
		}

		public WaitCondition(string message, ActionState state, TimeSpan timeout)
			:this(message, new ActionState[]{state}, timeout)
		{
		}

		/// <summary>
		/// Rejects a null or empty state array; the parameterless constructor instead starts with
		/// an empty array and a zero timeout.
		/// </summary>
		public WaitCondition(string message, ActionState[] states, TimeSpan timeout)
		{
			if(states == null || states.Length == 0)
			{
				throw new ArgumentException("WaitCondition requires at least one ActionState object");
			}
			_startMessage = message;
			_states = states;
			_timeout = timeout;
		}
		#endregion
	
		public bool ParkingPause{get; set;}

		public bool ShowMessage{get; set;}

		/// <summary>
		/// A message to display on the status message label, echoing all states
		/// being waited for.
		/// </summary>
		public string StateMessage
		{
			get
			{
				List<string> names = new List<string>();
				foreach(ActionState state in _states)
				{
					names.Add(state.GetCaption());
				}
				return "Waiting for " + ArrayToDelimitedString(names.ToArray(), " OR ");
			}
		}

		/// <summary>
		/// Appends the delimiter after every item and then cuts off the last one; {"A","B"} with "
		/// OR " gives "A OR B", and an empty array gives "".
		/// </summary>
		public static string ArrayToDelimitedString(string[] array, string delimiter)
		{
			string sResult = "";
			foreach (string str in array)
			{
				sResult +=  str + delimiter;
			}
			if (sResult != string.Empty)
			{
				sResult = sResult.Substring(0, sResult.Length - delimiter.Length);
			}
			return sResult;
		}

		public string StartMessageBest
		{
			get
			{
				if(string.IsNullOrEmpty(_startMessage))
				{
					return StateMessage;
				}
				return _startMessage;
			}
		}

		protected ActionState[] _states = new ActionState[0];
		protected TimeSpan _timeout = TimeSpan.Zero;

		public string StartMessage
		{
			get
			{
				return _startMessage;
			}
			set
			{
				_startMessage = value;
			}
		}

		public ActionState[] States
		{
			get
			{
				return _states;
			}
			set
			{
				_states = value;
			}
		}

		public TimeSpan Timeout
		{
			get
			{
				return _timeout;
			}
			set
			{
				_timeout = value;
			}
		}

		/// <summary>
		/// Copies the array into a list and back, so each call allocates a new array; duplicate
		/// states are kept.
		/// </summary>
		public void AddState(ActionState state)
		{
			List<ActionState> list = new List<ActionState>(_states);
			list.Add(state);
			_states = list.ToArray();
		}

	}
}
