using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using RenneVo.ButtonLib;
using System.Linq;

namespace RenneVo.Core
{
  /// <summary>
  /// This provides a AppspaceManager object
  /// </summary>
  public class AppspaceManager : IConnectorManager, IAppspaceCache
	{
    /// <summary>
    /// Registers this instance in GlobalConnector.Manager before any appspace is loaded, then trims
    /// and re-registers references by client mode and loads every registered appspace, asking about
    /// unregistering those that fail.
    /// </summary>
    public AppspaceManager()
    {
      // register ourselves as the manager
      GlobalConnector.Manager = this;

      // if we're an attended or unattended client then unregister any non-dev appspace files
      bool isKLClient = AssetManager.Current.Provider.IsAlvaDorAttended() || AssetManager.Current.Provider.IsAlvaDorUnattended();
      // Only in attended or unattended mode are klassetfolder references rebuilt; references for
      // which IsDevOnly is true are left registered so local work survives a restart.
      if (isKLClient)
      {
        // unregister all KL folder references (excluding dev folders)
        foreach  (string remove in
                    AssetManager.Current.Provider.AppspaceProvider.GetRegistered()
                      .Where(f => f.StartsWith("klassetfolder://"))
                      .Where(f => !AssetManager.Current.Provider.IsDevOnly(f)))
        {
          AssetManager.Current.Provider.AppspaceProvider.Unregister(remove);
        }

        // pull down the appspaces appropriate for the mode we are in
        if (AssetManager.Current.Provider.IsAlvaDorAttended())
        {
          // register all appspaces marked for default bind
          foreach (string keyPath in AssetManager.Current.Provider.GetAppspaceListToRegister())
          {
            AssetManager.Current.Provider.AppspaceProvider.Register(keyPath);
          }
        }
        else if (AssetManager.Current.Provider.IsAlvaDorUnattended())
        {
        }
      }

      // make sure we load any registered appspaces
      string[] registered = AssetManager.Current.Provider.AppspaceProvider.GetRegistered();
      // Each failure is shown on its own with the message and the reference, and loading carries
      // on so one bad appspace does not stop the rest.
      if (registered != null)
      {
        List<string> failures = new List<string>();

        foreach (String reg in registered)
        {
          try
          {
            Appspace appsp = AssetManager.Current.GetAppspaceAsset(reg).Appspace;
            AddAppspace(appsp);
          }
          catch (Exception arex)
          {
            failures.Add(reg);
            SlideUpMessageBox.ShowMessageRight(arex.Message + "\n\n" + reg, MessageBoxButtons.OK, "Appspace Load Failure");
          }
        }

        // In attended or unattended mode only failed DEV references are offered for removal; other
        // failures are reported above and left registered.
        if (isKLClient)
        {
          bool foundDev = false;
          foreach (string potDev in failures)
          {
              if (AssetManager.Current.Provider.IsDevOnly(potDev))
              {
                foundDev = true;
              }
          }

          if (foundDev)
          {
            if (SlideUpMessageBox.ShowMessageRight("Invalid DEV appspaces were detected.  Do you wish to unregister these invalid DEV appspace references?",
                MessageBoxButtons.YesNo, "Unregister Invalid DEV Appspaces") == DialogResult.Yes)
            {
              foreach (string remove in failures)
              {
                if (AssetManager.Current.Provider.IsDevOnly(remove))
                {
                  AssetManager.Current.Provider.AppspaceProvider.Unregister(remove);
                }
              }
            }
          }
        }
        else if (failures.Count > 0)
        {
          // When the configuration is locked the user is never asked, so failed references stay
          // registered.
          if (!AssetManager.Current.Provider.IsConfigLocked())
          {
            if (SlideUpMessageBox.ShowMessageRight("Invalid appspaces were detected.  Do you wish to unregister these invalid appspace references?",
                                      MessageBoxButtons.YesNo, "Unregister Invalid Appspaces") == DialogResult.Yes)
            {
              foreach (string remove in failures)
              {
                AssetManager.Current.Provider.AppspaceProvider.Unregister(remove);
              }
            }
          }
        }
      }
    }

    public class BadConnectorException : Exception
    {
      public BadConnectorException(string desc)
        : base("Bad Connector: " + desc)
      {

      }
    }

    public class ResolveException : Exception
    {
      public ResolveException(string desc)
        : base("Internal Resolve Failure"+desc)
      {

      }
    }

    /// <summary>
    /// This event is fired just before an appspace is removed giving subscribers an opportunity to inspect the appspace
    /// and possibly cancel the removal
    /// </summary>
    public static event CancelEventHandler AppspaceRemoving;
    public static event EventHandler AppspaceRemoved;
    public static event EventHandler AppspaceAdded;

    private AppspaceCollection _appspaces = new AppspaceCollection();
    public AppspaceCollection Appspaces
    {
      get
      {
        return _appspaces;
      }
      set
      {
        _appspaces = value;
      }
    }

    /// <summary>
    /// This method adds an appspace to the running context, it compiles the connectors, and resolves the ids so the
    /// connector reference can be retrieved by the rule objects
    /// </summary>
    /// <param name="appspace"></param>
    public void AddAppspace(Appspace appspace)
    {
      // Validation, the duplicate check and connector compilation all run before any connector ID
      // is rewritten, so an appspace rejected there is left unchanged. A failure later on can
      // leave some IDs prefixed and the compiled connectors already in GlobalConnectors, while the
      // appspace itself is not added.
      if (!appspace.IsValidSkipMappings())
      {
        string message = appspace.GetValidationMessage(true);
        throw new Exception("Invalid appspace!\n\n" + message);
      }

      foreach (Appspace a in Appspaces)
      {
        if (a.Key == appspace.Key)
        {
          throw new Exception("Attempt to duplicate appspace " + appspace.Key);
        }
      }
      // Connector IDs are made unique across appspaces by prefixing the appspace key, e.g. key
      // "crm" and connector "main" give "crm#main"; references below are prefixed the same way so
      // they resolve against GlobalConnectors.
      foreach(Connector connector in appspace.Connectors)
      {
        if (!connector.Compile())
        {
          throw new BadConnectorException(string.Format("Appspace {0}, Connector {1}",appspace.ID,connector.ID));
        }
        connector.ID = appspace.Key + "#" + connector.ID;
      }
      // Connectors must be in GlobalConnectors before snippets, click-its, markers and button
      // locations resolve their prefixed IDs.
      GlobalConnectors.AddRange(appspace.Connectors);

      foreach (RegWin rw in appspace.RegWins)
      {
        foreach (Snippet sn in rw.Snippets)
        {
          // Every snippet gets the prefix and must resolve, even with an empty ConnectorID;
          // click-its, markers and button locations skip empty IDs.
          sn.ConnectorID = appspace.Key + "#" + sn.ConnectorID;
          if (!sn.ResolveConnector())
          {
            throw new ResolveException(String.Format("Snippet = {0}, Connector = {1}", sn.ID, sn.Connector == null ? "No Connector" : sn.Connector.ID));
          }
        }

        foreach (ClickIt ci in rw.ClickIts)
        {
          if (!String.IsNullOrEmpty(ci.ConnectorID))
          {
            ci.ConnectorID = appspace.Key + "#" + ci.ConnectorID;

            if(!ci.ResolveConnector())
            {
              throw new ResolveException(String.Format("ClickIt = {0}, Connector = {1}", ci.ID, ci.Connector == null ? "No Connector" : ci.Connector.ID));
            }
          }
        }

        foreach (Marker m in rw.Markers)
        {
          if(!String.IsNullOrEmpty(m.NodeValidator.ConnectorID))
          {
            m.NodeValidator.ConnectorID = appspace.Key + "#" + m.NodeValidator.ConnectorID;

            if(!m.NodeValidator.ResolveConnector())
            {
              throw new ResolveException(String.Format("Marker = {0}, Connector = {1}", m.ID, m.NodeValidator.Connector == null ? "No Connector" : m.NodeValidator.Connector.ID));
            }
          }
        }

        // Only the first button location with no anchor and a connector ID is bound to a
        // connector; the loop stops after it.
        foreach (MagicButtonLocation mbl in rw.MagicButtonConfig.Locations)
        {
          if (mbl.Anchor == ButtonAnchorLocations.NotSet && !String.IsNullOrEmpty(mbl.ConnectorID))
          {
            mbl.ConnectorID = appspace.Key + "#" + mbl.ConnectorID;

            if (!mbl.ResolveConnector())
            {
              throw new ResolveException(String.Format("MagicButton {0}, Connector = {1}", rw.ID, mbl.Connector == null ? "No Connector" : mbl.Connector.ID));
            }

            break;
          }
        }
      }

      // This second pass only prefixes marker validators with a non-empty ID that did not already
      // get the prefix in the loop above, so "crm#main" stays "crm#main".
      foreach (RegWin rw in appspace.RegWins)
      {
        foreach (Marker m in rw.Markers)
        {
          if (!String.IsNullOrEmpty(m.NodeValidator.ConnectorID) && !m.NodeValidator.ConnectorID.StartsWith(appspace.Key + "#"))
          {
            m.NodeValidator.ConnectorID = appspace.Key + "#" + m.NodeValidator.ConnectorID;

            if (!m.NodeValidator.ResolveConnector())
            {
              throw new ResolveException(String.Format("Marker = {0}, Connector = {1}", m.ID, m.NodeValidator.Connector == null ? "No Connector" : m.NodeValidator.Connector.ID));
            }
          }
        }
      }
      

      // The appspace is added and AppspaceAdded raised only after every connector and reference
      // has resolved.
      Appspaces.Add(appspace);

      if (AppspaceAdded != null)
        AppspaceAdded(this, EventArgs.Empty);
    }

    /// <summary>
    /// Returns true when nobody subscribes. With subscribers, the sender is the appspace found by
    /// key, which is null when the key is unknown.
    /// </summary>
    public bool CanRemove(string key)
    {
      // give listeners a chance to cancel the removal
      if (AppspaceRemoving != null)
      {
        Appspace as1 = Appspaces.GetAppspaceByKey(key);
        CancelEventArgs ea = new CancelEventArgs();
        AppspaceRemoving(as1, ea);
        if (ea.Cancel)
          return false;
      }

      return true;
    }

    /// <summary>
    /// Unknown keys are ignored. AppspaceRemoving is not raised here; callers use CanRemove first
    /// when removal should be cancellable.
    /// </summary>
    public void RemoveAppspace(string key)
    {
      Appspace a = Appspaces.GetAppspaceByKey(key);
      if(a == null)
        return;

      // remove the appspaces from the collection
      Appspaces.Remove(a);

      // remove the global connectors
      foreach (Connector c in a.Connectors)
      {
        GlobalConnectors.Remove(c);
      }

      FireRemoved(a);
    }

    private ConnectorCollection _connectors = new ConnectorCollection();
    public ConnectorCollection GlobalConnectors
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
    public Connector ConnectorImport()
    {
      throw (new NotImplementedException()); 
    }

    public Connector ConnectorImport(string fileName)
    {
      throw (new NotImplementedException());
    }

    public void ConnectorRemove(Connector c)
    {
      throw (new NotImplementedException());
    }

    public void ConnectorRefresh(Connector connector)
    {
      throw (new NotImplementedException());
    }

    public void ConnectorAdd(Connector connector)
    {
      throw (new NotImplementedException());
    }

    public void FireRemoved(Appspace a)
    {
      if (AppspaceRemoved != null)
        AppspaceRemoved(a, EventArgs.Empty);
    }
    #region IAppspaceManager Members

    /// <summary>
    /// URLs are matched through Utility.CompareURI rather than plain string equality.
    /// </summary>
    public bool IsURLCached(string uri)
    {
       foreach (Appspace a in Appspaces)
       {
         if (Utility.CompareURI(a.URL, uri))
           return true;
       }
       return false;
    }

    /// <summary>
    /// Returns a cached appspace by URL, then by the loaded asset's key, and only loads and adds a
    /// new one when neither matches; AddAppspace may throw.
    /// </summary>
    public Appspace GetAppspace(string uri)
    {
      foreach (Appspace a in Appspaces)
      {
        if (Utility.CompareURI(a.URL, uri))
          return a;
      }
      // An asset reached by a different URL can carry a key already loaded, so the existing
      // instance is returned instead of being added twice.
      Appspace newAppspace = AssetManager.Current.GetAppspaceAsset(uri).Appspace;
      foreach (Appspace a in Appspaces)
      {
        if (a.Key == newAppspace.Key)
          return a;
      }
      AddAppspace(newAppspace);
      return newAppspace;
    }

    public Appspace[] GetAppspaces()
    {
      List<Appspace> forReturn = new List<Appspace>();
      foreach (Appspace a in Appspaces)
      {
        forReturn.Add(a);
      }
      return forReturn.ToArray();
    }
    #endregion

    #region IAppspaceCache Members

    public bool IsCached(string uri)
    {
      foreach (Appspace a in _appspaces)
      {
        if (Utility.CompareURI(a.URL, uri))
          return true;
      }
      return false;
    }

    public Appspace GetAppspaceByLocation(string uri)
    {
      foreach (Appspace a in _appspaces)
      {
        if (Utility.CompareURI(a.URL, uri))
          return a;
      }
      return null;
    }

    /// <summary>
    /// Keys are compared with Utility.CompareURI, the same rule Exists uses.
    /// </summary>
    public Appspace GetAppspaceByKey(string key)
    {
      foreach (Appspace a in _appspaces)
      {
        if (Utility.CompareURI(a.Key, key))
          return a;
      }
      return null;
    }

    /// <summary>
    /// Iterates over a copy because the loop removes and adds appspaces. Errors are gathered and
    /// thrown together after Reloaded fires, so subscribers are notified even when some reloads
    /// fail.
    /// </summary>
    public void Reload()
    {
      string reloadException = "";

      foreach (Appspace appspace in _appspaces.ToArray())
      {
        try
        {
          // The new asset is fetched before the old appspace is removed, so a failed fetch keeps
          // the old one loaded; a failure in AddAppspace leaves it removed.
          Appspace newAppspace = AssetManager.Current.GetAppspaceAsset(appspace.URL).Appspace;
          Appspaces.Remove(appspace);
          foreach (Connector connector in appspace.Connectors)
          {
            GlobalConnectors.Remove(connector);
          }

          AddAppspace(newAppspace);
        }
        catch (Exception e)
        {
          // Messages are joined with " /// ", e.g. "a /// b /// ".
          reloadException += e.Message + " /// ";
        }

      }

      if (Reloaded != null)
        Reloaded(this, EventArgs.Empty);
       
      if (reloadException.Length > 0)
        throw new Exception("Appspace Reload failed: " + reloadException);

    }

    /// <summary>
    /// Returns null outside attended and unattended modes; otherwise returns the exceptions and the
    /// references that failed to load.
    /// </summary>
    public Tuple<List<Exception>,List<String>> RebindRegisteredAppspaces()
    {
      // make sure we are attended and have the ability to do this
      if (!AssetManager.Current.Provider.IsAlvaDorAttended() && !AssetManager.Current.Provider.IsAlvaDorUnattended())
      {
        // nothing we can do.
        return null;
      }

      // get a new set of keypaths to register from the provider
      List<string> keyPathsToRegister = AssetManager.Current.Provider.GetAppspaceListToRegister();

      // get the list of all currently registered from the appspace provider
      List<string> currentRegistration = AssetManager.Current.Provider.AppspaceProvider
                              .GetRegistered()
                              .Where(f => f.StartsWith("klassetfolder://"))
                              .Where(f => !AssetManager.Current.Provider.IsDevOnly(f)).ToList();

      // make list of items to unregister (currentRegistered ^ toRegister)
      // allow for the possibility of messing with the same item between bindings
      List<string> unregisterList = currentRegistration.Except(keyPathsToRegister).ToList();

      // make a list of items to register (toRegister ^ currentRegistered)
      // allow for the possibility of messing with the same item between bindings
      List<string> registerList = keyPathsToRegister.Except(currentRegistration).ToList();

      // unregister the items that don't belong
      foreach (string unregister in unregisterList)
      {
        // Only non-DEV klassetfolder references are compared, so DEV and other references are
        // neither unregistered nor re-registered here.
        AssetManager.Current.Provider.AppspaceProvider.Unregister(unregister);
      }
      
      // register the items that do belong
      foreach (string register in registerList)
      {
        AssetManager.Current.Provider.AppspaceProvider.Register(register);
      }

      // now we need to remove appspaces not matching, and upsert the new set
      List<Exception> errors = new List<Exception>();
      List<String> failures = new List<String>();

      // remove all currently registered if possible
      foreach (Appspace appspace in CommanderServiceManager.Current.AppspaceManager.Appspaces.ToArray())
      {
        try
        {
          // All loaded appspaces are dropped, not just those unregistered, and then everything
          // registered is loaded again.
          RemoveAppspace(appspace.Key);
        }
        catch (Exception e)
        {
          errors.Add(e); // ignore errors on removal, but accumulate them; we want to push everything we can into the mix
        }
      }

      // insert appspaces if possible
      foreach (string reg in AssetManager.Current.Provider.AppspaceProvider.GetRegistered())
      {
        try
        {
          AppspaceAsset appspaceAsset = AssetManager.Current.GetAppspaceAsset(reg);
          AddAppspace(appspaceAsset.Appspace);
        }
        catch (Exception e)
        {
          failures.Add(reg);
          errors.Add(e);
        }
      }

      // return a list of errors and exceptions that occurred so that a higher level
      // can report it as needed. 
      return new Tuple<List<Exception>,List<string>>(errors, failures);
    }

    public event EventHandler Reloaded;
    public bool Exists(string key)
    {
      foreach (Appspace a in _appspaces)
      {
        if (Utility.CompareURI(a.Key, key))
          return true;
      }
      return false;
    }

    public bool ExistURL(string url)
    {
      foreach (Appspace a in _appspaces)
      {
        if (Utility.CompareURI(a.URL, url))
          return true;
      }
      return false;
    }

    public RegWin[] GetScannerRegWins()
    {
      List<RegWin> forReturn = new List<RegWin>();

      foreach (Appspace appspace in Appspaces.ToArray())
      {
        foreach (RegWin rw in appspace.RegWins) 
        {
          if (rw.ScannerCandidate)
          {
            forReturn.Add(rw);
          }
        }
      }

      return forReturn.ToArray();
    }
    #endregion
  }

  public class LocationOffset
  {
    public int OffsetX;
    public int OffsetY;
    public int Width;
    public int Height;

    public LocationOffset(int offsetX, int offsetY, int width, int height)
    {
      OffsetX = offsetX;
      OffsetY = offsetY;
      Width = width;
      Height = height;
    }
  }

}
