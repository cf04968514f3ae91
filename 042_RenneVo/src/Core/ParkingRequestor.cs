/*
 * Tracks one requestor's lifecycle (start once, pause, resume, stop) and passes each accepted
 * transition on to ParkingManager. Calls made before Start or after Stop return without effect. A
 * user break marks the requestor as stopped and raises its handler.
 */
using System;
using System.Windows.Forms;

namespace RenneVo.Core
{
	/// <summary>
	/// Allows interested requestors to request cursor parking (or not) via the
	/// ParkingMananager. This class acts effectively as a proxy for performing
	/// parking requests.
	/// </summary>
	public class ParkingRequestor
	{
		private readonly EventHandler _breakDetectedHandler;
		private bool _paused = false;
		private bool _started = false;
		private bool _stopped = false;
		private bool _blocking = false;

		public ParkingRequestor(int timeoutMS, EventHandler breakDetectedHandler)
		{
			_breakDetectedHandler = breakDetectedHandler;
		}

		public void Pause()
		{
			if (!Started || Stopped)
			{
				return;
			}
			else
			{
				_paused = true;
				// Blocking is cleared here because TurnOff reads the front requestor's Blocking
				// flag when deciding whether to resume after requestors above this one are
				// removed.
				_blocking = false;
				ParkingManager.Pause(this);
			}
		}

		public void Resume()
		{
			// Acts only after a Pause, so a requestor that is already blocking never sends a
			// second resume.
			if (!Started || (Stopped || !_paused))
			{
				return;
			}
			else
			{
				_paused = false;
				_blocking = true;
				ParkingManager.Resume(this);
			}
		}

		public void Stop()
		{
			if (!Started || Stopped)
			{
				return;
			}
			else
			{
				_stopped = true;
				_paused = false;
				ParkingManager.TurnOff(this);
			}
		}

		public bool Started
		{
			get
			{
				return _started;
			}
		}

		public bool Stopped
		{
			get
			{
				return _stopped;
			}
		}

		public void Start()
		{
 			if (_started)
			{
				throw new Exception("ParkingRequestor can only start once per instance");
			}
			_paused = false;
			_started = true;
			_blocking = true;
			ParkingManager.TurnOn(this);
		}

		public bool Blocking
		{
			get
			{
				return _blocking;
			}
		}

		internal void RaiseUserBreak()
		{
			// ParkingManager has already stopped parking and dropped this requestor, so marking it
			// stopped makes a later Stop return early instead of calling TurnOff with an unknown
			// requestor.
			_blocking = false;
			_stopped = true;
			if (_breakDetectedHandler != null)
			{
				_breakDetectedHandler(this, EventArgs.Empty);
			}
		}
		
	}
}
