using ActiproSoftware.SyntaxEditor;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RenneVo.Core
{
	/// <summary>Summary description for MappingElement.</summary>
	public class MappingElement : System.ICloneable
	{
		private string _iD;
		private MappingElementCollection _boundToCollection;
		/// <summary>
		/// Starts as BindingNone so IsBound, ExtractorPastor and Clone work before any binding is
		/// assigned.
		/// </summary>
		private Binding _binding = new BindingNone();
		
		public MappingElement()
		{
		}


		public MappingElement(XModelElement xme)
		{
		
			Description = xme.Description;
			ID = xme.ID;
			// Only model elements with an initial constant start bound. Others keep the
			// BindingNone default.
			if (xme.HasInitialConstant)
				Binding = new BindingConstant(new ConstantExtractorPastor(xme.InitialConstant));
		}
		
		public string Tag { get; set; }


		public string Description { get; set; }


		public string DisplayName
		{
			get
			{
				if (BoundToMapping == null)
					return null;
				// Mapping ID "M1" and element ID "Name" give "M1.Name". The result is null until
				// the element is in a collection owned by a mapping.
				return string.Format("{0}.{1}", BoundToMapping.ID, ID);
			}
		}


		public event System.EventHandler ExtractorPastorChanged;

		/// <summary>The ID must be unique and is used as the node tag name when serializing.</summary>
		public string ID
		{
			get
			{
				return _iD;
			}
			set
			{
				_iD = value;
			}
		}

		/// <summary>Every mapping element must be bound to something.  Binding.None is available.</summary>
		public Binding Binding
		{
			get
			{
				return _binding;
			}
			set
			{
				_binding = value;
			}
		}

		/// <summary>Bound to what?  The possibilities are none, a snippet, or a constant.</summary>
		public bool IsBoundToSnippet
		{
			get
			{
				return Binding is BindingSnippet;
			}
		}

		/// <summary>Bound to what?  The possibilities are none, a snippet, or a constant.</summary>
		public bool IsBoundToConstant
		{
			get
			{
				return Binding is BindingConstant;
			}
		}

		public bool IsBound
		{
			get
			{
				return (Binding != null && !(Binding is BindingNone));
			}
		}

		/// <summary>True if not bound to a snippet or bould to a snippet that is still in the regwin.</summary>
		public bool IsAvailable
		{
			get
			{

				// Action-override mappings count as available whatever state the snippet is in.
				if (BoundToMapping != null && BoundToMapping.IsActionOverride)
					return true;

				Snippet s = GetSnippet();
				// Unbound and constant-bound elements are always available. A snippet binding
				// needs its snippet found and alive.
				return !IsBoundToSnippet
				       || (s != null && s.IsAlive());
			}
		}

		/// <returns>True if it can hilight aka bound to a snippet</returns>
		public bool CanHilight
		{
			get
			{
				return IsBoundToSnippet;
			}
		}

		/// <returns>True if it has a displayable screen link, not really used anymore.</returns>
		public bool HasScreenLink
		{
			get
			{
				return IsBoundToSnippet;
			}
		}

		/// <summary>Where in the BoundToMapping collection is this mapping?</summary>
		/// <returns>The index</returns>
		public int Index
		{
			get
			{
				// Needs an owning mapping, and throws without one.
				return BoundToMapping.MappingElements.IndexOf(this);
			}
		}

		/// <summary>Checks for pre-paste confirmation against the snippet bound to.</summary>
		public bool Confirm(string data)
		{
			if (IsBoundToSnippet)
			{
				Snippet s = GetSnippet();
				if (s == null)
					return false;
				return s.Confirm(data);
			}
			return true;
		}


		/// <summary>Checks for pre-paste confirmation again the snippet bound to, but displaying a prompt form.</summary>
		public bool PromptConfirm(string data)
		{
			if (IsBoundToSnippet)
				return PasteConfirmPromptForm.Prompt(GetSnippet(), data);
			return true;
		}




		public void DoDefaultAction()
		{
			// Requires a snippet binding whose snippet can be found, because GetSnippet returns
			// null otherwise.
			GetSnippet().DoDefaultAction();
		}

		/// <summary>Gets the rectangles that describe the highlighted portion of region.</summary>
		public Rectangle[] GetRectangles()
		{
			if (CanHilight)
			{
				Snippet s = GetSnippet();
				if (s != null)
					return s.GetRectangles();
				return new Rectangle[0];
			}
			return new Rectangle[0];
		}


		/// <summary>This is used by the MappingCollection when a region is deleted.</summary>
		public void SnippetDeleted(string key)
		{
			Snippet s = GetSnippet();
			if (s != null)
			{
				// The binding is cleared only when the resolved snippet has the deleted key. If
				// the snippet is already gone, the binding stays as it is.
				if (s.Key == key)
					Binding = new BindingNone();
			}
		}

		public Snippet GetSnippet()
		{
			if (IsBoundToSnippet)
			{
				if (BoundToMapping == null || BoundToMapping.BoundToRegWin == null || Binding == null)
					return null;
				// Looked up by key on every call rather than cached, so renames and deletions in
				// the region window show up here.
				return BoundToMapping.BoundToRegWin.GetSnippetByKey(Binding.Key);
			}
			
			return null;
		}

		public ConstantExtractorPastor GetConstant()
		{
			if (IsBoundToConstant)
			{
				return ((BindingConstant)Binding).ConstantExtractorPastor;
			}
			return null;
		}


		/// <param name="snippet">The snippet to test if the mapping element is associated</param>
		public bool IsAssociated(Snippet snippet)
		{
			if (IsBoundToSnippet)
			{
				Snippet regWinSnippet = GetSnippet();
				if (regWinSnippet != null)
					return regWinSnippet.Key == snippet.Key;
			}
			return false;
		}

		/// <summary>Extracts the data associated with the mapping element.</summary>
		public string Extract()
		{
			if (!IsBound)
				return null;

			string data;
			IExtractPastable ep = ExtractorPastor;
			// Returns null when unbound, but an empty string when bound and the extract fails or
			// the target is missing.
			if (ep != null && ep.Extract(out data))
				return data;
			return "";
		}
	

		/// <summary>The BoundToMapping is a lazy-load or inherited by the owner, ie the mapping.</summary>
		[XmlIgnore]
		public MappingElementCollection BoundToCollection
		{
			get
			{
				return _boundToCollection;
			}
			set
			{
				_boundToCollection = value;
			}
		}

		[XmlIgnore]
		public Mapping BoundToMapping
		{
			get
			{
				if (BoundToCollection != null)
					return BoundToCollection.BoundToMapping;
				return null;
			}
		}


		/// <summary>Sets the extractor pastor and calls ExtractorPastorChanged to signal.</summary>
		[XmlIgnore]
		public IExtractPastable ExtractorPastor
		{
			get
			{
				if (IsBoundToSnippet)
					return GetSnippet();
				if (IsBoundToConstant)
					return GetConstant();
				return null;
			}
			set
			{
				// Null resets to the shared None. Any other unrecognized type leaves Binding
				// unchanged, but the event is still raised.
				if (value == null)
					Binding = RenneVo.Core.Binding.None;
				else if (value is Snippet)
					Binding = new BindingSnippet(((Snippet)value).Key);
				else if (value is ConstantExtractorPastor)
					Binding = new BindingConstant((ConstantExtractorPastor)value);

				if (ExtractorPastorChanged != null)
					ExtractorPastorChanged(this, EventArgs.Empty);
			}
		}


		public string Key
		{
			get
			{
				// Unlike DisplayName and ClassKey, this throws when there is no owning mapping.
				return BoundToMapping.Key + "." + ID;
			}
		}

		public string ClassKey
		{
			get
			{
				if (BoundToMapping == null)
					return null;
				// URI "u" and ID "Name" give "u#Name".
				return String.Format("{0}#{1}", BoundToMapping.URI, ID);
			}
		}

		public string GetToolTip()
		{
			// Requires an owning mapping.
			return
				String.Format("XModel ID: {0}\nXModel URI: {1}\nGroup: {2}\nXModelElement ID: {3}\nDescription: {4}",
					BoundToMapping.ID, BoundToMapping.URI, BoundToMapping.ID ?? "None", ID, Description);
		}

		public object Clone()
		{
			// The clone has no collection, so BoundToMapping stays null until it is added to one.
			// Tag is not copied.
			return
				new MappingElement()
				{
					ID = this.ID,
					Description = this.Description,
					Binding = (Binding)this.Binding.Clone()
				};
		}

		/// <summary>Paste data using a paste engine.</summary>
		public bool Paste(string data)
		{
			string resultMessage;
			return Paste(data, out resultMessage);
		}

		/// <summary>Paste data using a paste engine.</summary>
		public bool Paste(string data, out string resultMessage)
		{
			if (IsBound)
				return ExtractorPastor.Paste(data, out resultMessage);
			resultMessage = "Not bound";
			return false;
		}


		public int GetPasteTimeout()
		{
			if (IsBoundToSnippet)
			{
				Snippet snippet = GetSnippet();
				// Returns 0 when the bound snippet cannot be found, and 1000 for constant or
				// unbound elements.
				if (snippet == null)
					return 0;
				return snippet.GetPasteTimeout();
			}
			return 1000;
		}


		public bool Extract(out string data, out string resultMessage)
		{
			// Checked before IsBound, and needs an owning mapping. Action-override mappings only
			// allow extraction of the whole group.
			if (BoundToMapping.IsActionOverride)
			{
				resultMessage = "MappingElement.Extract failed: this mapping only support group extraction.";
				data = "";
				return false;

			}
			
			if (IsBound)
				return ExtractorPastor.Extract(out data, out resultMessage);
			resultMessage = "Not bound";
			data = "";
			return false;
		}

		public bool Extract(out string data)
		{
			string resultMessage;
			return Extract(out data, out resultMessage);
		}

		/// <returns>True if the snippet is still alive and the extractor is bound to a snippet</returns>
		public bool IsExtractAllowed
		{
			get
			{
				if (IsBoundToSnippet)
				{
					Snippet s = GetSnippet();
					return s != null && s.IsExtractAllowed;
				}
				// Constants can always be extracted. Unbound elements never can.
				if (IsBoundToConstant)
					return true;
				return false;
			}
		}



		/// <returns>True if the extractor pastor can provide data.</returns>
		public bool IsExtractable
		{
			get
			{
				// Adds the region window's availability to IsExtractAllowed. Needs an owning
				// mapping.
				return IsExtractAllowed && this.BoundToMapping.BoundToRegWin != null && this.BoundToMapping.BoundToRegWin.IsAvailable;
			}
		}


		/// <returns>True if the extrator pastor can take paste data</returns>
		public bool IsPasteAllowed
		{
			get
			{
				if (IsBoundToSnippet)
				{
					Snippet s = GetSnippet();
					return s != null && s.IsPasteAllowed;
				}
				// Only snippet bindings accept pastes. Constant bindings are extract-only here.
				return false;
			}
		}


		/// <returns>True if the snippet is still alive and the extractor pastor is bound to a paste capable entity.</returns>
		public bool IsPasteable
		{
			get
			{
				return IsPasteAllowed && this.BoundToMapping.BoundToRegWin != null && this.BoundToMapping.BoundToRegWin.IsAvailable;
			}
		}
	}
}
