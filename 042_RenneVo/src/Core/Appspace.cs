/*
 * Models one appspace: its identity, icon and descriptive text, plus the RegWins and Connectors it
 * holds. Key is derived from Namespace and ID, and a change to either one pushes the old and new
 * key to every RegWin so their references follow. Most queries walk RegWins to gather or search
 * snippets, markers, click-its and mappings. Validation combines those walks with the connector
 * check into one message. The icon is held as an Image and serialized as PNG bytes, with a
 * built-in default used when none is set.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security;
using System.Xml.Serialization;

namespace RenneVo.Core
{
	public class Appspace : IComparable
	{
	    private string _id;
	    private bool _isBlocks;
	    private bool _isWizard;
	    private string _namespace;
	    private string _DefaultRegWinPrototype = null;
	    private System.Drawing.Image _image = null;
	    private System.DateTime _lastSave;
	    /// <summary>
	    /// Set only by UpdateKey, so it changes only when ID or Namespace is assigned.
	    /// </summary>
	    private string _key;
	    private string _description;
	    private string _advertise;
	    private RenneVo.Core.RegWinCollection _regWins;
	    private RenneVo.Core.ConnectorCollection _connectors;
	    private string _publisher;
	    private object _tag;

	    public string ID
	    {
	        get
	        {
	            return _id;
	        }
	        set
	        {
	            _id = value;
                // Assigning ID recomputes Key and rewrites the references in every RegWin from the
                // old key to the new one.
                UpdateKey();
	        }
	    }

	    public string ActionPackKey { get; set; }

	    public bool IsBlocks
	    {
	        get
	        {
	            return _isBlocks;
	        }
	        set
	        {
	            _isBlocks = value;
	        }
	    }

	    public bool IsWizard
	    {
	        get
	        {
	            return _isWizard;
	        }
	        set
	        {
	            _isWizard = value;
                // Turning the wizard flag off also drops ImageBytes; turning it on leaves them
                // untouched.
                if (!value)
                {
                    ImageBytes = null;
                }
	        }
	    }

	    public byte[] ImageBytes { get; set; }

	    public string WizardTemplate { get; set; }

	    public string Namespace
        {
            get
            {
                return _namespace;
            }
            set
            {
                _namespace = value;
                UpdateKey();
            }
        }

        public string Caption { get; set; }

        /// <summary>
        /// Falls back to ID when Caption is null or empty.
        /// </summary>
        public string Title
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                    return Caption;
                return ID;
            }
        }

        public string TemplateMessage { get; set; }
        public string TemplateMessageURL { get; set; }

        public string DefaultRegWinPrototype
		{
			get
			{
				return _DefaultRegWinPrototype;
			}
			set
			{
				_DefaultRegWinPrototype = value;
			}
		}

		/// <summary>
		/// Builds Key as namespace/id with just one trailing slash trimmed from the namespace. For
		/// example, "apps/" and "Mail" give "apps/Mail", while "apps//" would give "apps//Mail". A
		/// null part makes Key null. The old key is captured first so RegWins can move their
		/// references from it.
		/// </summary>
		private void UpdateKey()
		{
			string oldKey = _key;
			if (_namespace == null || _id == null)
			{
				_key = null;
			}
			else
			{
				_key = String.Format("{0}/{1}", _namespace.EndsWith("/") ? _namespace.Substring(0, _namespace.Length - 1) : _namespace, _id);
			}
			UpdateReferences(oldKey, _key);
		}

		private void UpdateReferences(string oldKey, string newKey)
		{
			foreach (RegWin regWin in this.RegWins)
			{
				regWin.UpdateReferences(oldKey, newKey);
			}
		}

		public void ResetIcon()
		{
			IconImage = null;
		}

		public override string ToString()
		{
			return ID;
		}

		[XmlIgnore]
		public Image IconImage
		{
			get
			{
				// With no stored image, each read produces a fresh 16x16 copy of the built-in
				// resource icon, which is why ResetIcon restores the default.
				if (_image != null)
					return _image;
				else
					return Utility.ResizeBitmap(RenneVo.Core.Properties.Resources.AppspaceEditor32.ToBitmap(), 16, 16);
			}
			set
			{
				_image = value;
			}
		}

		/// <summary>
		/// The getter encodes only an explicitly stored image and returns null while the default is
		/// in use, so the default icon is never serialized.
		/// </summary>
		[XmlElement("Icon")]
		public byte[] IconAsByteArray
		{
			get
			{
				MemoryStream stream = new MemoryStream();
				if (_image != null)
				{
					_image.Save(stream, ImageFormat.Png);
					return stream.ToArray();
				}
				else
				{
					return null;
				}
			}
			set
			{
				// The stream is left open because Image.FromStream needs its source stream for the
				// image's whole lifetime.
				MemoryStream stream = new MemoryStream(value);
				_image = Image.FromStream(stream, true);
			}
		}

        public DateTime LastSave
        {
            get
            {
                return _lastSave;
            }
            set
            {
                _lastSave = value;
            }
        }

        public string Key
        {
            get
            {
                return _key;
            }
        }

        public string GetToolTip()
		{
			return string.Format("ID:                 {0}\nDescription:   {1}\nKey:  {2}", ID, Description, Key);
		}

        /// <summary>
        /// Expects Key, then "/", then the RegWin ID, and ignores any later segments. Example: with
        /// Key "apps/Mail", the input "apps/Mail/Inbox/x" leaves "/Inbox/x", which splits into "",
        /// "Inbox" and "x", so "Inbox" is looked up.
        /// </summary>
        public RegWin GetRegWinByKey(string key)
        {
			if (!key.StartsWith(Key))
			{
				return null;
			}
            string remaining = key.Substring(this.Key.Length);
			// Rejects keys that only share a prefix, such as "apps/Mailbox/..." against the Key
			// "apps/Mail".
			if (!remaining.StartsWith("/"))
			{
				return null;
			}
			string[] parts = remaining.Split(new char[] { '/' });
			if (!RegWins.ContainsKey(parts[1]))
			{
				return null;
			}
			return RegWins[parts[1]];
		}

		public string Description
		{
			get
			{
                return _description;
			}
			set
			{
				_description = value;
			}
		}

        public string Advertise
		{
			get
			{
				return _advertise;
			}
			set
			{
				_advertise = value;
			}
		}

		public RenneVo.Core.RegWinCollection RegWins
		{
			get
			{
				return _regWins;
			}
			set
			{
				_regWins = value;
			}
		}

		public void ResolveCompatibilityIssues()
		{
			RenneVo.Core.Scripting.Script.ResoveCompatibility(this);
		}

		public bool IsValidSkipMappings()
		{
			return GetValidationMessage(true) == null;
		}

		public bool IsValid()
		{
			return GetValidationMessage(false) == null;
		}

		/// <summary>
		/// Adds one line for each failed check instead of stopping at the first, and returns null
		/// when every check passes, which is what IsValid and IsValidSkipMappings test for.
		/// </summary>
		public string GetValidationMessage(bool skipMappings)
		{
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (Utility.IsBlank(ID))
			{
                sb.AppendLine("ID is blank");
			}
			if (Utility.IsBlank(Namespace))
			{
                sb.AppendLine("Namespace is blank");
			}
			if (!ConnectorsValid)
			{
                sb.AppendLine("Invalid connectors");
			}
			// When skipMappings is true the condition short-circuits, so the mapping walk does not
			// run at all.
			if (!(skipMappings || MappingsValid))
			{
                sb.AppendLine("Mappings are invalid");
			}
            // A complex snippet counts as broken when resolving the snippets it refers to throws.
            foreach (Snippet snippet in GetInvalidComplexSnippets())
            {
                sb.AppendLine("Complex snippet referential integrity invalid: " + snippet.DisplayName);
            }
            if (sb.ToString() != string.Empty)
            {
                return sb.ToString();
            }
            else
            {
                return null;
            }
		}

		/// <summary>
		/// GetInvalidMappings returns an array built before any removal starts, so removing from
		/// each RegWin's Mappings does not disturb the loop.
		/// </summary>
		public void RemoveInvalidMappings()
		{
			foreach (RenneVo.Core.Mapping mapping in GetInvalidMappings())
			{
				mapping.BoundToRegWin.Mappings.Remove(mapping);
			}
		}
        
		public bool MappingsValid
		{
			get
			{
				return GetInvalidMappings().Length == 0;
			}
		}

		public bool ConnectorsValid
		{
			get
			{
				// An empty connector collection counts as valid.
				foreach (RenneVo.Core.Connector connector in this.Connectors)
				{
					if (!connector.IsValid)
					{
						return false;
					}
				}
				return true;
			}
		}

		[XmlIgnore]
		public string URL { get; set; }

	    public RenneVo.Core.ConnectorCollection Connectors
	    {
	        get
	        {
	            return _connectors;
	        }
	        set
	        {
	            _connectors = value;
	        }
	    }

	    /// <summary>
	    /// The RegWin collection is constructed with a reference to this appspace.
	    /// </summary>
	    public Appspace() : base()
	    {
            _regWins = new RenneVo.Core.RegWinCollection(this);
            _connectors = new RenneVo.Core.ConnectorCollection();
	    }

	    public string Publisher
	    {
	        get
	        {
	            return _publisher;
	        }
	        set
	        {
	            _publisher = value;
	        }
	    }

		/// <summary>
		/// Linear search over a freshly built list of all snippets; returns the first match, or
		/// null if none matches.
		/// </summary>
		public Snippet GetSnippetByKey(string key)
		{
            foreach (Snippet snippet in GetAllSnippets())
			{
				if (snippet.Key == key)
				{
					return snippet;
				}
			}
			return null;
		}

		public string Summary
		{
			get
			{
				// Produces text such as "RWs=3,Snips=12".
				return string.Format("RWs={0},Snips={1}", this.RegWinCount, this.SnippetCount);
			}
		}

		[XmlIgnore]
		public object Tag
		{
			get
			{
				return _tag;
			}
			set
			{
				_tag = value;
			}
		}

		public int RegWinCount
		{
			get
			{
				return this.RegWins.Count;
			}
		}

		public int SnippetCount
		{
			get
			{
				int count = 0;
				foreach (RenneVo.Core.RegWin regWin in this.RegWins)
				{
					count += regWin.Snippets.Count;
				}
				return count;
			}
		}

		/// <summary>
		/// Snippets whose connector is null or invalid are gathered in marked and removed only
		/// after the inner loop ends, since removing them during the foreach would change the
		/// collection being enumerated. marked is cleared for each RegWin, while removedItems
		/// builds up across all of them and is returned.
		/// </summary>
		public Snippet[] RemoveInvalidSnippets()
		{
			ArrayList removedItems = new ArrayList();
			ArrayList marked = new ArrayList();
			foreach (RegWin regWin in RegWins)
			{
				marked.Clear();
				foreach (Snippet snippet in regWin.Snippets)
				{
					if (snippet.Connector == null || !snippet.Connector.IsValid)
					{
						removedItems.Add(snippet);
						marked.Add(snippet);
					}
				}
				foreach (Snippet snippet in marked)
				{
					regWin.Snippets.Remove(snippet);
				}
			}
			return (Snippet[])removedItems.ToArray(typeof(Snippet));
		}

		public Snippet FindSnippet(string regWinID, string snippetID)
		{
			if (RegWins.ContainsKey(regWinID))
			{
				RegWin regWin = RegWins[regWinID];
				if (regWin.Snippets.ContainsKey(snippetID))
				{
					return regWin.Snippets[snippetID];
				}
			}
			return null;
		}

		public Marker FindMarker(string regWinID, string markerID)
		{
			if (RegWins.ContainsKey(regWinID))
			{
				RegWin regWin = RegWins[regWinID];
				if (regWin.Markers.ContainsKey(markerID))
				{
					return regWin.Markers[markerID];
				}
			}
			return null;
		}

		public ClickIt FindClickIt(string regWinID, string clickItID)
		{
			if (RegWins.ContainsKey(regWinID))
			{
				RegWin regWin = RegWins[regWinID];
				if (regWin.ClickIts.ContainsKey(clickItID))
				{
					return regWin.ClickIts[clickItID];
				}
			}
			return null;
		}

		public SnippetCollection GetAllSnippets()
		{
            SnippetCollection addedResults = new SnippetCollection();
			foreach (RenneVo.Core.RegWin regWin in this.RegWins)
			{
				foreach (Snippet snippet in regWin.Snippets)
				{
					addedResults.Add(snippet);
				}
			}
			return addedResults;
		}

		public MarkerCollection GetAllMarkers()
		{
			var result = new MarkerCollection();
			foreach (RenneVo.Core.RegWin regWin in this.RegWins)
			{
				foreach (Marker marker in regWin.Markers)
				{
					result.Add(marker);
				}
			}
			return result;
		}

		public ClickItCollection GetAllClickIts()
		{
			var result = new ClickItCollection();
			foreach (RenneVo.Core.RegWin regWin in this.RegWins)
			{
				foreach (ClickIt clickIt in regWin.ClickIts)
				{
					result.Add(clickIt);
				}
			}
			return result;
		}

		public bool HasAvailableRegWins
		{
			get
			{
				foreach (RenneVo.Core.RegWin regWin in this.RegWins)
				{
					if (regWin.IsAvailable)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Orders appspaces by ID using the culture-sensitive string.CompareTo; obj must be an
		/// Appspace or the cast throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			Appspace appspaceB = (Appspace)obj;
			return this.ID.CompareTo(appspaceB.ID);
		}

		/// <summary>
		/// Unlike the Find methods, an unknown key throws here instead of returning null.
		/// </summary>
		public Mapping GetMappingByKey(string key)
		{
			foreach (RenneVo.Core.RegWin regWin in this.RegWins)
			{
				foreach (Mapping mapping in regWin.Mappings)
				{
					if (mapping.Key == key)
					{
						return mapping;
					}
				}
			}
			throw new Exception("Unknown Mapping: " + key);
		}

        /// <summary>
        /// Any exception from GetComplexSnippets is swallowed and counts that snippet as invalid.
        /// </summary>
        public Snippet[] GetInvalidComplexSnippets()
        {
            System.Collections.Generic.List<Snippet> error = new System.Collections.Generic.List<Snippet>();
            foreach (RegWin regWin in RegWins)
            {
                foreach (Snippet snippet in regWin.Snippets)
                {
                    if (snippet.IsComplex)
                    {
                        try
                        {
                            snippet.GetComplexSnippets();
                        }
                        catch
                        {
                            error.Add(snippet);
                        }
                    }
                }
            }
            return error.ToArray();
        }

		/// <summary>
		/// A mapping is invalid when building its model with GetXModel throws; the exception itself
		/// is discarded.
		/// </summary>
		public Mapping[] GetInvalidMappings()
		{
			System.Collections.Generic.List<Mapping> error = new System.Collections.Generic.List<Mapping>();
			foreach (RegWin regWin in RegWins)
			{
				foreach (Mapping mapping in regWin.Mappings)
				{
					try
					{
						mapping.GetXModel();
					}
					catch
					{
						error.Add(mapping);
					}
				}
			}
			return error.ToArray();
		}

	}

}
