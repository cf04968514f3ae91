using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

using RenneVo.Scripting.Connectors;
using RenneVo.DMS;

namespace RenneVo.Core
{
  /// The standard core object for a Snippet.
  /// </summary>
  public class Snippet : PathProvider, ICloneable, IExtractPastable
  {
    private SnippetCollection _boundToCollection = null;  //The collection object in which this snippet belongs to.
    private Connector _connector = null;  //The resolved connector to be used for this snippet.
    private string _connectorID = null;   //The ID of the Connector to used by this snippet.
    /// <summary>
    /// Starts as an empty array so callers can loop over the keys and read Length without a null
    /// check.
    /// </summary>
    private string[] _complexSnippetKeys = new string[0];//Must be set to blank, for logic aid.
    private ConnectorParameter[] _connectorParameters = new ConnectorParameter[0];
    private readonly System.Collections.Generic.List<ConnectorParameterOverride> _connectorParameterOverrides = new System.Collections.Generic.List<ConnectorParameterOverride>();

    public bool IsComplex { get; set; }

    public bool Confirm(string data)
    {
      string resultMessage;
      return Confirm(data, out resultMessage);
    }

    public string DisplayName
    {
      get { return string.Format("{0}.{1}.{2}", BoundToAppspace.ID, BoundToRegWin.ID, ID); }
    }

    public int GetPasteTimeout()
    {
      RegWin regWin = this.BoundToRegWin;
      if (regWin == null)
      {
        return 0;
      }
      else
      {
        if ((Connector == null) || (Connector.Runtime == null))
        {
          return 0;
        }

        ConnectorRuntime rtc = Connector.Runtime;
        rtc.SetRuntimeContext(regWin, this);

        try
        {
          return rtc.GetPasteTimeout();
        }
        catch (Exception)
        {
          return 0;
        }
      }
    }

    /// <summary>
    /// Performs a Confirm operation.
    /// </summary>
    public bool Confirm(string data, out string resultMessage)
    {
      RegWin regWin = this.BoundToRegWin;
      if (regWin == null)
      {
        resultMessage = "Unbound snippet cannot paste or extract";
        return false;
      }

      if (regWin.IsAvailable == false)
      {
        resultMessage = "RegWin is unavailable";
        return false;
      }

      // As in Extract and Paste, a complex snippet has no screen link and passes null to the
      // connector.
      ScreenLink link1 = null;
      resultMessage = "";
      if (!IsComplex)
      {
        link1 = GetScreenLink(out resultMessage);
        if (link1 == null)
        {
          return false;
        }
      }

      if ((Connector == null) || (Connector.Runtime == null))
      {
        resultMessage = "Invalid connector or connector not compiled";
        return false;
      }

      ConnectorRuntime rtc = Connector.Runtime;
      rtc.SetRuntimeContext(regWin, this);

      try
      {
        // Retries the connector's Confirm until it returns true or the 500 wait elapses, so a
        // screen that is still settling gets time to accept the value; resultMessage keeps the
        // text set by GetScreenLink, which is empty on success.
        return Utility.WaitUntilTrue(() => { return rtc.Confirm(data, link1); }, 500);
      }
      catch (Exception exc)
      {
        resultMessage = "Connector Exception: " + exc.Message;
        return false;
      }
    }


    #region Override Methods and Properties

    /// <summary>
    /// Sets the ID of the object, and also notifies the <see cref="RegWin"/> component to adjust GUI references.
    /// </summary>
    public override string ID
    {
      get
      {
        return _id;
      }

      set
      {
        // References are only renamed when an existing non-blank ID changes on a bound snippet;
        // setting the first ID, or an ID while unbound, never touches the RegWin references.
        if (this.BoundToRegWin != null && !Utility.IsBlank(value) && !Utility.IsBlank(_id) && value != _id)
        {
          // The old key must be read before base.ID changes, because Key is built from ID; e.g.
          // "Win1/Name" renamed to "Name2" passes ("Win1/Name", "Win1/Name2").
          string oldKey = this.Key;
          base.ID = value;
          this.BoundToRegWin.UpdateReferences(oldKey, this.Key);
        }
        else
        {
          base.ID = value;
        }
      }
    }

    /// <summary>
    /// Resolves every key against the owning RegWin and throws if any key is missing, so callers
    /// get either the full set in key order or an exception; an unbound snippet also throws here.
    /// </summary>
    public Snippet[] GetComplexSnippets()
    {
      System.Collections.Generic.List<Snippet> snippets = new System.Collections.Generic.List<Snippet>();
      foreach (string key in this.ComplexSnippetKeys)
      {
        Snippet snippet = this.BoundToRegWin.GetSnippetByKey(key);
        if (snippet != null)
        {
          snippets.Add(snippet);
        }
        else
        {
          throw new Exception("Complex snippet referential integrity error");
        }
      }
      return snippets.ToArray();
    }


    /// <summary>
    /// Checks if the object is still valid.  In this case, this also checks if the referenced NodeLink is still valid.
    /// </summary>
    public override bool LinkStatus
    {
      get
      {
        // The catch turns a referential integrity error, an unbound snippet or any child failure
        // into false rather than an exception.
        try
        {
          // A complex snippet is linked only when every part is linked; with no keys at all it
          // counts as linked.
          if (this.IsComplex)
          {
            foreach (Snippet snippet in GetComplexSnippets())
            {
              if (snippet.LinkStatus == false)
              {
                return false;
              }
            }
            return true;
          }
          else
          {
            return base.LinkStatus;
          }
        }
        catch
        {
          //If anything happens, just return false.
          return false;
        }
      }
    }
    #endregion

    #region Properties
    public string[] ComplexSnippetKeys
    {
      get
      {
        return _complexSnippetKeys;
      }

      set
      {
        _complexSnippetKeys = value;
      }
    }


    /// <summary>
    /// Gets all the <see cref="XModel"/> which references this snippet.
    /// </summary>
    /// <returns>An array of <see cref="XModel"/> that references this snippet.</returns>
    public Mapping[] GetAssociatedXModels()
    {
      // Each mapping is added at most once, even when several of its elements reference this
      // snippet.
      ArrayList xmodels = new ArrayList();

      //Search all the registered XModels
      foreach (Mapping xmodel in BoundToRegWin.Mappings)
      {
        //Check every element of the XModel if it references this snippet
        foreach (MappingElement element in xmodel.MappingElements)
        {
          if (element.IsAssociated(this))
          {
            //When found, stop searching.
            xmodels.Add(xmodel);
            break;
          }
        }
      }

      return (Mapping[])xmodels.ToArray(typeof(Mapping));
    }

    /// <summary>
    /// Gets all the <see cref="MappingElement"/> which references this snippet.
    /// </summary>
    /// <returns>An array of <see cref="MappingElement"/> that references this snippet.</returns>
    public MappingElement[] GetAssociatedXModelElements()
    {
      // Only the first matching element of each mapping is collected, so a mapping that references
      // this snippet through two elements contributes one.
      ArrayList associations = new ArrayList();

      //Search all the XModels
      foreach (Mapping xmodel in GetAssociatedXModels())
      {
        //Search all the elements of the XModel
        foreach (MappingElement element in xmodel.MappingElements)
        {
          if (element.IsAssociated(this))
          {
            //When found, stop searching
            associations.Add(element);
            break;
          }
        }
      }

      return (MappingElement[])associations.ToArray(typeof(MappingElement));
    }

    /// <summary>
    /// Gets the key of the object.  The key is a combination of the RegWin of the snippet, and the snippet ID.
    /// </summary>
    public string Key
    {
      // An unbound snippet still has a key, with "Unbound" as its window part, e.g.
      // "Unbound/Name".
      get { return string.Format("{0}/{1}", BoundToRegWin == null ? "Unbound" : BoundToRegWin.Key, ID); }
    }

    public AccessPrivilege AccessPrivilege
    {
      get
      {
        // The capability text must match one of these three strings exactly; any other value,
        // including a different case or no connector, gives None.
        switch (Connector == null ? null : Connector.Capability)
        {
          case "Extract":
            return AccessPrivilege.ExtractOnly;

          case "Paste":
            return AccessPrivilege.PasteOnly;

          case "Extract/Paste":
            return AccessPrivilege.ExtractPaste;

          default:
            return AccessPrivilege.None;
        }
      }
    }
    #endregion
    #region Overridden Properties

    /// <summary>
    /// Gets the collection object in which this snippet belongs to.
    /// </summary>
    [XmlIgnore()]
    public SnippetCollection BoundToCollection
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

    /// <summary>
    /// Gets the <see cref="RegWin"/> object that owns this snippet.
    /// </summary>
    public override RegWin BoundToRegWin
    {
      get
      {
        //Returns the collection object bound to regwin object.
        if (_boundToCollection == null)
        {
          return null;
        }

        return _boundToCollection.BoundToRegWin;
      }
    }

    /// <summary>
    /// Gets or sets the attached <see cref="Connector"/> object.  Used by Extract and Paste services.
    /// </summary>
    [XmlIgnore()]
    public Connector Connector
    {
      set
      {
        _connector = value;
        if (value != null)
        {
          _connectorID = value.ID;
        }
        else
        {
          _connectorID = null;
        }
      }

      get
      {
        // The connector is looked up lazily, on first read after only its ID was set, so
        // deserialized snippets resolve against the global connectors when first used.
        if ((_connectorID != null) && (_connector == null))
          ResolveConnector();

        return _connector;
      }
    }

    /// <summary>
    /// Resolves the Connector attached to this snippet with the GlobalConnectors.  This is used for linkage in Extract/Paste.
    /// </summary>
    public bool ResolveConnector()
    {
      // If _connectorID is null this passes null to ContainsKey, which throws for a standard
      // dictionary; the getter above only calls this when the ID is set.
      if (GlobalConnector.Manager.GlobalConnectors.ContainsKey(_connectorID))
      {
        _connector = GlobalConnector.Manager.GlobalConnectors[_connectorID];
        return true;
      }
      else
      {
        _connector = null;
        return false;
      }
    }
    

    public ConnectorParameter[] ConnectorParameters
    {
      get
      {
        return _connectorParameters;
      }

      set
      {
        _connectorParameters = value;
      }
    }

    public ConnectorParameter[] GetConfirmedConnectorParameters()
    {
      if ((ConnectorParameters == null) || (ConnectorParameters.Length == 0))
      {
        // With no parameters of its own, the snippet takes the connector's defaults instead of
        // confirming an empty list.
        return Connector.GetDefaultParameters();
      }
      else
      {
        return Connector.ConfirmParameters(ConnectorParameters);
      }
    }

    public string GetConnectorParameterOverride(string key)
    {
      // Returns "" for an unknown key, so callers cannot tell a missing override from one set to
      // an empty string.
      ConnectorParameterOverride found = this._connectorParameterOverrides.Find(ov => ov.Key == key);
      if (found == null)
      {
        return "";
      }

      return found.Value;
    }

    public void SetConnectorParameterOverride(string key, string value)
    {
      ConnectorParameterOverride found = this._connectorParameterOverrides.Find(ov => ov.Key == key);
      // Keys stay unique: an existing override is updated in place, otherwise one is appended.
      if (found == null)
      {
        found = new ConnectorParameterOverride();
        this._connectorParameterOverrides.Add(found);
      }
      found.Key = key;
      found.Value = value;
    }
    #endregion

    public override string RoleForDisplay
    {
      get
      {
        if (IsComplex)
          return "Complex";

        return this.Role.ToString();
      }
    }

    public string ConnectorID
    {
      get
      {
        // Falls back to the stored ID when the connector could not be resolved, so the ID survives
        // a missing global connector.
        if (Connector == null)
          return _connectorID;
        else
          return Connector.ID;
      }

      set
      {
        _connectorID = value;
        // Setting a non-null ID keeps any cached connector, so a different ID only takes effect
        // once the cached connector is null.
        if (value == null)
        {
          _connector = null;
        }
      }
    }

    public override string PathForDisplay
    {
      get
      {
        if (IsComplex)
        {
          return "N/A";
        }
        else
        {
          return Path;
        }
      }
    }

    public bool IsExtractAllowed
    {
      get
      {
        // A runtime that reports no support overrides the capability string; with no runtime, the
        // capability string alone decides.
        if (this.Connector != null && this.Connector.Runtime != null)
        {
          if (!this.Connector.Runtime.IsExtractSupported())
          {
            return false;
          }
        }

        return this.AccessPrivilege == AccessPrivilege.ExtractOnly ||
                this.AccessPrivilege == AccessPrivilege.ExtractPaste;
      }
    }

    public bool IsExtractable
    {
      get
      {
        // Throws on an unbound snippet, since BoundToRegWin is dereferenced without a check.
        return this.IsExtractAllowed && BoundToRegWin.IsAvailable;
      }
    }

    public bool IsPasteAllowed
    {
      get
      {
        if (this.Connector != null && this.Connector.Runtime != null)
        {
          if (!this.Connector.Runtime.IsPasteSupported())
          {
            return false;
          }
        }

        return this.AccessPrivilege == AccessPrivilege.PasteOnly ||
                this.AccessPrivilege == AccessPrivilege.ExtractPaste;
      }
    }

    public bool IsPasteable
    {
      get
      {
        return this.IsPasteAllowed && BoundToRegWin.IsAvailable;
      }
    }

    public bool IsConnectAllowed
    {
      get
      {
        if (this.Connector != null && this.Connector.Runtime != null)
        {
          if (!this.Connector.Runtime.IsConnectSupported())
          {
            return false;
          }
        }

        return true;
      }
    }

    public ScreenLink GetScreenLink()
    {
      string message;
      return GetScreenLink(out message);
    }

    public ScreenLink GetScreenLink(out string resultMessage)
    {
      if (BoundToRegWin == null)
      {
        // Unlike the callers that return messages, this overload throws when unbound.
        throw new Exception("Unbound snippet cannot paste or extract");
      }

      resultMessage = "";

      NodeLink nlink = null;

      if (!IsComplex)
      {
        nlink = BoundToRegWin.GetNodeLink(Path, null, true, null, false);
        if (nlink == null)
        {
          resultMessage = "Unable to create NodeLink";
          return null;
        }
        return new ScreenLink(nlink, BoundToRegWin);
      }
      else
      {
        // A complex snippet has no single path, so it never has a screen link; callers pass null
        // to the connector for it.
        return null;
      }
    }

    public bool Extract(out string data)
    {
      string message;
      return Extract(out data, out message);
    }

    public string Extract()
    {
      string data;
      string message;
      Extract(out data, out message);
      return data;
    }

    /// <summary>
    /// Performs an Extract operation and calls the Connector.Extract method with the corresponding ScreenLink as parameter.
    /// </summary>
    /// <param name="data">The output string of the extraction.</param>
    /// <param name="resultMessage">The result message of the extraction. If this returns as a string other than 'Success', an error occured.</param>
    public bool Extract(out string data, out string resultMessage)
    {
      data = "";

      RegWin regWin = BoundToRegWin;
      if (this.BoundToRegWin == null)
      {
        resultMessage = "Unbound snippet cannot paste or extract";
        return false;
      }

      if (regWin.IsAvailable == false)
      {
        resultMessage = "RegWin is unavailable";
        return false;
      }

      if ((Connector == null) || (Connector.Runtime == null))
      {
        resultMessage = "Invalid connector or connector not compiled";
        return false;
      }

      ScreenLink link1;
      if (IsComplex)
      {
        link1 = null;
      }
      else
      {
        link1 = GetScreenLink(out resultMessage);
        if (link1 == null)
        {
          data = null;
          resultMessage = "Connector Exception: Invalid ScreenLink";
          return false;
        }
      }

      ConnectorRuntime rtc = Connector.Runtime;
      rtc.SetRuntimeContext(regWin, this);

      try
      {
        // A connector returning null is reported as an empty string on success; data is null only
        // on failure after the link is built.
        data = rtc.Extract(link1) ?? "";

        resultMessage = "Success";
        return true;
      }
      catch (Exception exc)
      {
        data = null;
        resultMessage = "Connector Error: " + exc.Message;
        return false;
      }
    }

    /// <summary>
    /// Performs a Paste operation and calls the Connector.Paste method with the corresponding ScreenLink as parameter.
    /// </summary>
    /// <param name="data">The string value to paste on the RegWin.</param>
    /// <returns>True if successful, false otherwise.</returns>
    public bool Paste(string data)
    {
      string message;
      return Paste(data, out message);
    }

    /// <summary>
    /// Performs a Paste operation and calls the Connector.Paste method with the corresponding ScreenLink as parameter.
    /// </summary>
    /// <param name="data">The string value to paste on the RegWin.</param>
    /// <param name="resultMessage">The result error message.</param>
    /// <returns>True if successful, false otherwise.</returns>
    public bool Paste(string data, out string resultMessage)
    {
      RegWin regWin = BoundToRegWin;
      // Paste throws when unbound, whereas Extract and Confirm return false with a message.
      if (this.BoundToRegWin == null)
      {
        throw new Exception("Unbound snippet cannot paste or extract");
      }

      if (regWin.IsAvailable == false)
      {
        resultMessage = "RegWin is unavailable";
        return false;
      }

      if ((Connector == null) || (Connector.Runtime == null))
      {
        resultMessage = "Invalid connector or connector not compiled";
        return false;
      }

      ScreenLink link1 = null;
      if (!IsComplex)
      {
        link1 = GetScreenLink(out resultMessage);
        if (link1 == null)
        {
          resultMessage = "Connector Exception: Invalid ScreenLink";
          return false;
        }
      }

      ConnectorRuntime rtc = Connector.Runtime;
      rtc.SetRuntimeContext(regWin, this);

      try
      {
        rtc.Paste(link1, data);
        // The paste sound plays only when the connector call did not throw; a failure in the sound
        // itself is reported as a paste failure.
        SoundManager.Current.PlayPaste();
      }
      catch (Exception exc)
      {
        resultMessage = exc.Message;
        return false;
      }

      // On success the message is null here, while Extract reports "Success".
      resultMessage = null;
      return true;
    }

    public bool Connect(System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> inputData, out System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> outputData, out string resultMessage)
    {
      // outputData starts as the input dictionary itself, so on every failure path the caller gets
      // its own input back.
      outputData = inputData;

      RegWin regWin = BoundToRegWin;
      if (regWin == null)
      {
        resultMessage = "Unbound Element cannot connect";
        return false;
      }

      if (regWin.IsAvailable == false)
      {
        resultMessage = "Screen is unavailable";
        return false;
      }

      if ((Connector == null) || (Connector.Runtime == null))
      {
        resultMessage = "Invalid connector or connector not compiled";
        return false;
      }

      ScreenLink link1;
      if (IsComplex)
      {
        link1 = null;
      }
      else
      {
        link1 = GetScreenLink(out resultMessage);
        if (link1 == null)
        {
          resultMessage = "Connector Exception: Invalid ScreenLink";
          return false;
        }
      }

      ConnectorRuntime rtc = Connector.Runtime;
      rtc.SetRuntimeContext(regWin, this);

      try
      {
        outputData = rtc.Connect(link1, inputData);
        resultMessage = "Success";
        return true;
      }
      catch (Exception exc)
      {
        resultMessage = "Connector Error: " + exc.Message;
        return false;
      }
    }

    public Rectangle[] GetRectangles()
    {
      if (this.IsComplex)
      {
        System.Collections.Generic.List<Rectangle> rectangles = new System.Collections.Generic.List<Rectangle>();
        foreach (string key in this.ComplexSnippetKeys)
        {
          // Parts are expanded recursively in key order; a missing key throws a null dereference
          // here rather than the integrity error.
          foreach (Rectangle rectangle in this.BoundToRegWin.GetSnippetByKey(key).GetRectangles())
          {
            rectangles.Add(rectangle);
          }
        }
        return rectangles.ToArray();
      }
      else
      {
        // An unresolvable path yields an empty array instead of null.
        NodeLink link = this.BoundToRegWin.GetNodeLink(this.Path, null, true, null, false);
        if (link != null)
        {
          return new Rectangle[] { link.Location };
        }
        else
        {
          return new Rectangle[0];
        }
      }
    }

    #region IExtractPasteable Members
    public bool Locate(out Rectangle targetRectangle, out IntPtr targetWindowHandle, out Rectangle mainWindowRectangle, out IntPtr mainWindowHandle, out string resultMessage)
    {
      targetRectangle = Rectangle.Empty;
      mainWindowRectangle = Rectangle.Empty;
      targetWindowHandle = IntPtr.Zero;
      mainWindowHandle = IntPtr.Zero;
      // Uses Path directly, so a complex snippet is located by its own path, not by its parts.
      NodeLink nodeLink = this.BoundToRegWin.GetNodeLink(Path, null, true, null, false);

      if (nodeLink == null)
      {
        resultMessage = "NodeLink Failed.";
        return false;
      }
      else
      {
        targetRectangle = nodeLink.Location;
        targetWindowHandle = nodeLink.WindowHandle;
        // The main window rectangle is read from the live window handle at call time.
        mainWindowRectangle = new Win32Window(nodeLink.MainWindowHandle).GetWindowRectangle();
        mainWindowHandle = nodeLink.MainWindowHandle;
        resultMessage = "";
        return true;
      }
    }


    #endregion

    public void CopyFrom(Snippet s)
    {
      // Connector is set before ConnectorID, because setting Connector overwrites the stored ID.
      this.Connector = s.Connector;
      this.ConnectorID = s.ConnectorID;

      this.Description = s.Description;
      // ID is assigned through the overriding setter, so on a bound snippet this can rename
      // references in the RegWin.
      this.ID = s.ID;
      this.Path = s.Path;
      this.Role = s.Role;
    }

    public object Clone()
    {
      // The clone is unbound, so the ID assignment below never triggers reference updates;
      // overrides are not copied.
      Snippet newObject = new Snippet();
      newObject.Connector = this.Connector;
      newObject.ConnectorID = this.ConnectorID;

      newObject.Description = this.Description;
      newObject.ID = this.ID;
      newObject.Path = this.Path;
      newObject.Role = this.Role;
      newObject.IsComplex = this.IsComplex;

      // The key array is copied so editing one snippet's keys never changes the other's; the
      // connector itself is shared.
      newObject.ComplexSnippetKeys = (string[])this.ComplexSnippetKeys.Clone();

      System.Collections.Generic.List<ConnectorParameter> clonedList = new System.Collections.Generic.List<ConnectorParameter>();
      foreach (ConnectorParameter param in this.ConnectorParameters)
      {
        clonedList.Add((ConnectorParameter)param.Clone());
      }
      newObject.ConnectorParameters = clonedList.ToArray();

      return newObject;

    }

    public bool IsHilightable
    {
      get
      {
        // A complex snippet needs at least one part and a simple one a non-blank path to be
        // highlighted.
        return (IsComplex && ComplexSnippetKeys.Length != 0) || (!IsComplex && !Utility.IsBlank(Path));
      }
    }

    public int Index
    {
      // Returns -1 when this instance is not in the RegWin list, as IndexOf compares references
      // unless equality is overridden.
      get { return BoundToRegWin.Snippets.IndexOf(this); }
    }

    public void DoDefaultAction()
    {
      NodeLink link1 = BoundToRegWin.GetNodeLink(Path, null, true, null, false);
      if (link1 != null)
        link1.DoDefaultAction();
    }

    public bool IsAlive()
    {
      if (IsComplex)
      {
        foreach (string key in this.ComplexSnippetKeys)
        {
          // Parts are resolved through the appspace here, not the RegWin as elsewhere, so keys
          // from other windows can be found.
          Snippet snippet = BoundToAppspace.GetSnippetByKey(key);
          if (snippet == null)
            return false;

          if (snippet.IsAlive() == false)
            return false;
        }
        return true;
      }
      else
      {
        if (BoundToRegWin.GetNodeLink(this.Path, null, true, null, false) == null)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Prompts a confirm dialog using the PasteConfirmPromptForm.  This only exists here for coding convenience sake.
    /// </summary>
    /// <param name="value">The original value.</param>
    public bool PromptConfirm(string value)
    {
      return PasteConfirmPromptForm.Prompt(this, value);
    }

    internal void ClearConnectorParameterOverrides()
    {
      this._connectorParameterOverrides.Clear();
    }
  }

  public class ConnectorParameterOverride
  {
    public string Key;
    public string Value;
  }
}
