/*
 * Shares one lazily created ParkingComponent among many ParkingRequestor objects, kept in a list
 * with the most recent requestor at the front. Each public entry point first marshals onto the
 * thread of the first open form. TurnOn pushes a requestor and makes sure parking runs and blocks.
 * TurnOff removes one, then either stops parking or makes blocking match the new front requestor.
 * Pause and Resume act only for the front requestor, and a user break stops parking and notifies
 * and forgets every requestor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core
{
	/// <summary>
	/// Manages parking requests for all components within RenneVo.  It is not API
	/// safe to use external to the RenneVo environment. However, it can be made API
	/// safe in the future, if needed.
	/// </summary>
	public static class ParkingManager
	{
		private static ParkingComponent _parkingComponent = null;
		/// <summary>
		/// Index 0 is the newest requestor, and its Blocking flag decides the component's state
		/// after a removal.
		/// </summary>
		private readonly static List<ParkingRequestor> _requestList = new List<ParkingRequestor>();

		public static void SetFreeZone(Rectangle rect)
		{
			// Requires at least one open form, which acts as the marshalling target so that list
			// and component access all happen on its thread.
			if (Application.OpenForms[0].InvokeRequired)
			{
				Application.OpenForms[0].Invoke(new SetFreeZoneDelegate(SetFreeZone), new object[] { rect });
			}
			else
			{
				if (_parkingComponent != null)
				{
					_parkingComponent.SetFreeZone(rect);
				}
			}
		}

		public static void TurnOn(ParkingRequestor requestor)
		{
			if (Application.OpenForms[0].InvokeRequired)
			{
				Application.OpenForms[0].Invoke(new ParkingRequestDelegate(TurnOn), new object[] { requestor });
			} 
			else
			{
				if (_parkingComponent == null)
				{
					_parkingComponent = new ParkingComponent(new EventHandler(UserBreakDetectedHandler));
				}
				// A new requestor always goes to the front, so parking blocks even if an earlier
				// requestor had paused it.
				_requestList.Insert(0, requestor);
				if (!_parkingComponent.IsStarted)
				{
					_parkingComponent.Start();
				}
				// Start already turns blocking on; this branch covers a component left paused by
				// an earlier requestor.
				if (!_parkingComponent.IsBlocking)
				{
					_parkingComponent.Resume();
				}
			}
		}

		private static void UserBreakDetectedHandler(object sender, EventArgs e)
		{
			_parkingComponent.Stop();
			// Notify all requestors of user break
			ParkingRequestor[] brokenRequestors = _requestList.ToArray();
			_requestList.Clear();
			foreach (ParkingRequestor requestor in brokenRequestors)
			{
				requestor.RaiseUserBreak();
			}
		}

		public static void TurnOff(ParkingRequestor requestor)
		{
			if (Application.OpenForms[0].InvokeRequired)
			{
				Application.OpenForms[0].Invoke(new ParkingRequestDelegate(TurnOff), new object[] { requestor });
			} 
			else
			{
				if (!_requestList.Contains(requestor))
				{
					throw new Exception("Parking manager has been passed invalid parking requestor");
				}
				_requestList.Remove(requestor);
				if (_requestList.Count == 0)
				{
					_parkingComponent.Stop();
				}
				else
				{
					// Example: A starts blocking, then B is pushed and paused, which pauses the
					// component. Removing B leaves A at the front with Blocking true while the
					// component is not blocking, so Resume runs.
					if (!_requestList[0].Blocking && _parkingComponent.IsBlocking)
					{
						_parkingComponent.Pause();
					}
					else if (_requestList[0].Blocking && !_parkingComponent.IsBlocking)
					{
						_parkingComponent.Resume();
					}
				}
			}
		}

		public static void Pause(ParkingRequestor requestor)
		{
			if (Application.OpenForms[0].InvokeRequired)
			{
				Application.OpenForms[0].Invoke(new ParkingRequestDelegate(Pause), new object[] { requestor });
			} 
			else
			{
				if (!_requestList.Contains(requestor))
				{
					throw new Exception("Parking manager has been passed invalid parking requestor");
				}
				// Only pause if we're the top-level requestor
				if (_requestList[0] == requestor)
				{
					_parkingComponent.Pause();
				}
			}
		}

		public static void Resume(ParkingRequestor requestor)
		{
			if (Application.OpenForms[0].InvokeRequired)
			{
				Application.OpenForms[0].Invoke(new ParkingRequestDelegate(Resume), new object[] { requestor });
			} 
			else
			{
				if (!_requestList.Contains(requestor))
				{
					throw new Exception("Parking manager has been passed invalid parking requestor");
				}
				// Only resume if we're the top-level requestor
				if (_requestList[0] == requestor)
				{
					_parkingComponent.Resume();
				}
			}
		}

		public static bool IsParked
		{
            get { return _parkingComponent == null ? false : _parkingComponent.IsStarted; }
		}

        public static bool IsBlocking
        {
            get { return _parkingComponent == null || !_parkingComponent.IsStarted ? false : _parkingComponent.IsBlocking; }
        }

		delegate void ParkingRequestDelegate(ParkingRequestor requestor);
		
		delegate void SetFreeZoneDelegate(Rectangle rect);
	}
}
