using System.Collections.Generic;

namespace RenneVo.Scripting.Actions
{
	#region ChoiceString, ChoiceObject

	/// <summary>
	/// Class for aggregating string choices
	/// </summary>
	internal class ChoiceString : IChoice
	{
		/// <summary>
		/// The caption is exactly the string given, and selecting it does nothing.
		/// </summary>
		private  readonly string _choice;
		public ChoiceString(string choice)
		{
			_choice = choice;
		}

		#region IChoice Members

		public string GetCaption()
		{
			return _choice;
		}

		public void OnSelected()
		{
			
		}

		#endregion
	}

	/// <summary>
	/// The caption comes from the wrapped object's ToString, so a null object throws when the
	/// caption is read.
	/// </summary>
	internal class ChoiceObject : IChoice
	{
		private object _o;
		internal ChoiceObject(object o)
		{
			_o = o;
		}
		#region IChoice Members

		public string GetCaption()
		{
			return _o.ToString();
		}

		public void OnSelected()
		{
		
		}

		#endregion
	}
	#endregion

	#region ChoicDefinition
	/// <summary>
	/// This object stores a collection of an enumerable number of strings to use
	/// for a list management choice at parking pause or screen curtain pause.
	/// </summary>
	public class ChoiceDefinition
	{
		/// <summary>
		/// This starts as an empty array rather than null, so Choices never returns null.
		/// </summary>
		private IChoice[] _choices = new IChoice[] {};
		public ChoiceDefinition()
		{
		}
		/// <summary>
		/// Collection of choices for the drop down menu
		/// </summary>
		public IChoice[] Choices
		{
			get
			{
				return _choices;
			}
			set
			{
				// Assigning null stores an empty array, which keeps Choices non-null.
				_choices = value == null ? new IChoice[] {} : value;
			}
		}

		/// <summary>
		/// Adds a single choice to the definition
		/// </summary>
		/// <param name="choice"></param>
		public void AddChoice(IChoice choice)
		{
			// Each add copies into a new array, so an array already read from Choices does not
			// change when choices are added later.
			List<IChoice> list = new List<IChoice>(_choices) ;
			list.Add(choice);
			_choices = list.ToArray();
		}

		/// <summary>
		/// Adds a single string choice to the definition
		/// </summary>
		/// <param name="choice"></param>
		public void AddChoice(string choice)
		{
			List<IChoice> list = new List<IChoice>(_choices);
            ChoiceString value = new ChoiceString(choice);
			list.Add(value);
			_choices = list.ToArray();
		}

		/// <summary>
		/// Heading used at parking pause and screen curtain pause
		/// </summary>
		public string Heading{get; set;}

		/// <summary>
		/// Text to display in the menu area
		/// </summary>
		public string Description{get; set;}

		/// <summary>
		/// Show the menu at the next parking pause
		/// </summary>
		public bool ParkingPause{get; set;}

		/// <summary>
		/// Show the menu and temporarily lock out remote keyboard and mouse actions
		/// at the next point where action execution pauses.
		/// </summary>
		public bool ScreenCurtainPause{get; set;}

		/// <summary>
		/// Contains the selected choice on the previous pause
		/// </summary>
		public IChoice SelectedChoice{get; set;}

		/// <summary>
		/// The number of rows to be displayed in the list box
		/// </summary>
		public int VisibleRows{get; set;}

		/// <summary>
		/// The width of the window, including the caption bar
		/// </summary>
		public int OverallWidth{get; set;}
	}
	#endregion
}
