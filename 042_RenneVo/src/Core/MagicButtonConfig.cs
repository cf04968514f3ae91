/*
 * Holds where a magic button may be anchored, plus two flags, and supports deep copying so that an
 * edited copy does not share location objects with the original.
 */
using System;
using System.Collections.Generic;
using RenneVo.ButtonLib;

namespace RenneVo.Core
{
	public class MagicButtonConfig : ICloneable
	{

		#region Fields and Constructors

		private MagicButtonLocation[] _locations;

		private bool _forcedPolling;
		private bool _mainModule;

		/// <summary>
		/// The parameterless constructor seeds three default anchors in a fixed order (top right,
		/// center right, caption) and leaves both flags false.
		/// </summary>
		public MagicButtonConfig()
		{
			Locations = new MagicButtonLocation[] {
				new MagicButtonLocation(ButtonAnchorLocations.TopRight),
                new MagicButtonLocation(ButtonAnchorLocations.CenterRight),
                new MagicButtonLocation(ButtonAnchorLocations.Caption)
			};
		}

		public MagicButtonConfig(MagicButtonLocation[] locations, bool forcedPolling, bool mainModule)
		{
			Locations = locations;
			ForcedPolling = forcedPolling;
			MainModule = mainModule;
		}

		#endregion

		#region Properties

		public MagicButtonLocation[] Locations
		{
			get { return _locations; }
			set 
			{
				_locations = value;
			}
		}

		public bool ForcedPolling
		{
			get { return _forcedPolling; }
			set { _forcedPolling = value; }
		}

		public bool MainModule
		{
			get { return _mainModule; }
			set { _mainModule = value; }
		}

		public object Clone()
		{
			// MemberwiseClone copies the two flags. Each location is then cloned into a new array.
			// A null Locations array makes the foreach throw.
			var clone = (MagicButtonConfig)this.MemberwiseClone();
			var locations = new List<MagicButtonLocation>();
			foreach (var loc in Locations)
				locations.Add((MagicButtonLocation)loc.Clone());
			
			clone.Locations = locations.ToArray();
			return clone;
		}


		#endregion
	}
}
