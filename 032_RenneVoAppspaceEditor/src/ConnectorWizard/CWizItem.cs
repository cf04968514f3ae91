using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;
using DictionaryExpandableObjectConverter = RenneVo.Core.StringTransformer.DictionaryExpandableObjectConverter;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public abstract class CWizItem
	{
		private ICWizManager _manager = null;
		private bool _isValid = true;
		
		#region ClassConstructors
		
		/// <summary>
		/// This Class cannot be called by itself... it is meant to be an MustInherit class for all the connectors
		/// </summary>
		
		public CWizItem()
		{
		}

		/// <summary>
		/// Calls the Manager setter, so the instance is built the same way as when the manager is
		/// assigned later.
		/// </summary>
		public CWizItem(ICWizManager manager)
		{
			this.Manager = manager;
		}
        #endregion
        #region AbstractMembers
		
		/// <summary>
		/// Message/Description to display
		/// </summary>
		[Browsable(false)]
		public abstract string Caption { get; }
		
		/// <summary>
		/// Message/Tooltip to display in the designer
		/// </summary>
		[Browsable(false)]
		public abstract string Description { get; }
		
		/// <summary>
		/// Test this connection node
		/// Return a string with some action/result to post back to the user
		/// </summary>
		public abstract string Test();
		
		/// <summary>
		/// Message/Caption to use for the testing
		/// </summary>
		[Browsable(false)]
		public abstract string TestCaption { get; }
        #endregion
        #region VirtualMethods


        /// <summary>
        /// The action to actually BeginEdit on the GeneratedCode on this item.
        /// The resulting string will be the actual code that goes into the Host.
        /// </summary>
        public virtual string GetCode()
		{
			// An empty string means this item contributes no code to the host.
			return "";
		}

		/// <summary>
        /// Return the usings that are needed to build (or rebuild) this object. Example: string[] { "Microsoft.Win32;", "System.Collections;", &c. }
		/// </summary>
		public virtual string[] GetUsings()
		{
			// Returns an empty array rather than null, so callers can enumerate the result without
			// a null check.
			return new string[]{};
		}

		/// <summary>
		/// For something that needs support methods outside on the two methods... put them here.
		/// Must return in a nice clean format to insert into a scriptunit
		/// </summary>
		public virtual string GetSupportingMethods()
		{
			return "";
		}

		/// <summary>
        /// This indicates whether this object is "complex" (3 or more properties, or a datamodel field)
		/// </summary>
		[Browsable(false)]
		public virtual bool IsComplex 
		{
			get { return false; }
		}

        /// <summary>
        /// Indicates whether this is available for the current Application
        /// </summary>
        [Browsable(false)]
        public virtual bool IsAvailable
        {
            get { return true; }
        }

        #endregion

        #region PublicProperties
        /// <summary>
		/// the object that governs the functionality of the CWizItems
		/// </summary>
		
		[Browsable(false)]
		[XmlIgnore]
		public ICWizManager Manager
		{
			get { return _manager; }
			set 
			{ 
				this._manager = value;
			}
		}

        /// <summary>
        /// Raised when the IsValid state changes
        /// </summary>
        public event EventHandler ValidChanged;

        /// <summary>
		/// In the designer this indicates whether this item is correct (will have a green or red check)
        /// Indicates correctness of a CWizItem.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public bool IsValid
		{
			get {return _isValid;}
			set 
			{
				// ValidChanged fires only on an actual transition. Assigning the current value
				// again is a no-op and raises nothing.
				if(value != _isValid)
				{
					this._isValid = value;
					// Handlers are invoked synchronously on the setter's thread, with the item as
					// sender.
					if(ValidChanged != null)
                    {
                    	ValidChanged(this,new EventArgs());
                    }
				}
				else
				{
					this._isValid = value;
				}
			}
        }

		public virtual object[] GetPropertyGridObjects()
		{
			// By default the item itself is shown in the property grid. Overrides can return
			// several objects so they are edited together.
			return new object[]{this};
		}

		public virtual void OnSelected()
		{
			
		}
		#endregion
        #region GeneralMethods
        /// <summary>
        /// Public method to retrieve comments describing the state of this object. Specific instances can override this and add more information if 
		/// needed.
        /// </summary>
        public virtual string GetComments()
		{
			System.Text.StringBuilder scriptSource = new System.Text.StringBuilder();
			Type objType = this.GetType();

			// The header uses the runtime type name, so each derived connector reports itself
			// rather than CWizItem. For example, a subclass named Foo with Find set to "a" would
			// yield "// Foo with properties: Find=a".
			scriptSource.Append(String.Format("// {0} with properties: ",objType.Name));

			foreach(PropertyInfo propInfo in objType.GetProperties())
			{
				// Only properties explicitly marked Browsable(true) are listed. Properties without
				// the attribute are skipped, and so are those marked Browsable(false), such as
				// Caption, IsValid and Manager.
				foreach(Attribute attr in propInfo.GetCustomAttributes( typeof(BrowsableAttribute), true ))
				{
					if( ((BrowsableAttribute)attr).Browsable == true )
					{
						// A null property value is formatted as an empty string, so it appears as
						// "Name=,". Values are not escaped, so a value containing a comma or a
						// newline is written as it stands.
						scriptSource.Append(String.Format("{0}={1},", propInfo.Name, propInfo.GetValue(this,null)));
					}
				}
			}
			// Trims the trailing comma from the last property written. If no property carries
			// Browsable(true), it removes the trailing space after "properties:" instead, so the
			// header text is never left empty.
			scriptSource.Remove(scriptSource.Length-1,1);
			scriptSource.Append( System.Environment.NewLine );
			return scriptSource.ToString();
		}
        #endregion
    }

	/// <summary>
	/// Class to support a dictionary type pair of properties. This is used for the 'transform properties' methods
	/// and their ContentMapping objects.
	/// </summary>
	[TypeConverter(typeof(DictionaryExpandableObjectConverter))]
	public class DictionaryItem
	{
		/// <summary>
		/// Both fields start as empty strings, so Find and ReplaceWith never return null unless
		/// null is assigned to them.
		/// </summary>
		private System.String _target = "";
		private System.String _replacement = "";

		/// <summary>
		/// Creates a DictionaryItem instance
		/// </summary>
		
		public DictionaryItem()
		{
		}

		/// <summary>
        /// property for the property name for the target object
		/// </summary>

		[Browsable(true)]
		public string Find
		{
			get{return this._target;}
			set{this._target = value;}
		}

		/// <summary>
		/// Property for the property name for the replacement object
		/// </summary>
		
		[Browsable(true)]
		public string ReplaceWith
		{
			get{return this._replacement;}
			set{this._replacement = value;}
		}
	}
}
