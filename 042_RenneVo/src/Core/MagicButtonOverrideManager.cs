/*
 * Keeps one process-wide list of magic button overrides, which the static constructor loads from a
 * serialized config value and which Save writes back after each change. Mutators replace the whole
 * array instead of editing it, then call Save, which persists the list and raises ListChanged.
 * Removal of an action or appspace, and changes to three option keys, trigger CleanUpOverrides,
 * which drops overrides that fail IsValid or no longer find their RegWin. Lookups scan the array
 * in order, by RegWin key or by window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RenneVo.ButtonLib;
using static RenneVo.Core.Serializers;

namespace RenneVo.Core
{
  public class MagicButtonOverrideManager
  {
    #region CurrentStuff
    public static MagicButtonOverrideManager Current
    {
      get { return _current; }
    }
    private static readonly MagicButtonOverrideManager _current;

    public const string CONFIGOWNERKEY = "http://rennevo.com/Commander/MagicButtonOverrideManager";

    static MagicButtonOverrideManager()
    {
      if (_current == null)
      {
        // With no stored value this is null and the parameterless constructor is used; an
        // exception while deserializing also yields an empty manager instead of failing type
        // initialization.
        string serializedOverrides = CommanderOptions.Current.ConfigGetValue(CONFIGOWNERKEY, "SerializedOverrides", null);
        
        try
        {
          var overrides = MagicButtonOverridesSerializer.DeserializeFromString(serializedOverrides);
          _current = (serializedOverrides != null) ? new MagicButtonOverrideManager(overrides) : new MagicButtonOverrideManager();
        }
        catch (Exception)
        {
          _current = new MagicButtonOverrideManager();
        }
      }
    }

    #endregion

    public MagicButtonOverrideManager() : this(null) { }
    private MagicButtonOverride[] _overrides = new MagicButtonOverride[0];

    public MagicButtonOverrideManager(IEnumerable<MagicButtonOverride> overrides)
    {
      if (overrides != null)
      {
        List<MagicButtonOverride> mbos = new List<MagicButtonOverride>();
        foreach (MagicButtonOverride over in overrides)
        {
          mbos.Add(over);
        }

        _overrides = mbos.ToArray();
      }
      // These subscriptions let edits elsewhere prune stale overrides without callers asking for
      // it.
      CommanderOptions.Current.PropertyChanged += CommanderOptionsPropertyChangedHandler;
      ActionManager.ActionRemoved += ActionManagerActionRemovedHandler;
      AppspaceManager.AppspaceRemoved += AppspaceManagerAppspaceRemovedHandler;
    }

    private void ActionManagerActionRemovedHandler(Object sender, EventArgs e)
    {
      CleanUpOverrides();
    }

    private void AppspaceManagerAppspaceRemovedHandler(Object sender, EventArgs e)
    {
      CleanUpOverrides();
    }

    private void CommanderOptionsPropertyChangedHandler(object sender, CommanderOptions.CommanderOptionsPropertyChangedEventArgs e)
    {
      if (e.PropKey == "ButtonOverridesKey" || e.PropKey == "AnchorLocation" || e.PropKey == "QuickCopyEntries")
        CleanUpOverrides();
    }

    public MagicButtonOverride[] GetOverrides() { return _overrides; }

    public void CleanUpOverrides()
    {
      // Entries are gathered first and then removed one at a time; each RemoveOverride call saves,
      // so pruning two overrides writes the config twice and raises ListChanged twice.
      List<MagicButtonOverride> removeThem = new List<MagicButtonOverride>();
      foreach (MagicButtonOverride mo in _overrides)
      {
        if (!mo.IsValid() || mo.GetRegWin() == null)
        {
          removeThem.Add(mo);
        }
      }

      foreach (MagicButtonOverride mo in removeThem)
      {
        RemoveOverride(mo);
      }
    }

    public void AddOverride(MagicButtonOverride mbo) 
    {
      // A new array is built, so an array already returned by GetOverrides keeps its old contents;
      // duplicates are not checked.
      List<MagicButtonOverride> mbos = new List<MagicButtonOverride>(_overrides);
      mbos.Add(mbo);
      this._overrides = mbos.ToArray();

      Save(); 
    }

    public void RemoveOverride(MagicButtonOverride removeMBO)
    {
      List<MagicButtonOverride> remainingMBOs = new List<MagicButtonOverride>();
      foreach (MagicButtonOverride mbo in _overrides)
      {
        // Every entry matching removeMBO is dropped, not only the first, and the rest keep their
        // order.
        if (mbo != removeMBO)
        {
          remainingMBOs.Add(mbo);
        }
      }

      this._overrides = remainingMBOs.ToArray();

      Save();
    }
      
    public bool ContainsOverride(RegWin rw)
    {
      if (rw == null) return false;

      foreach (MagicButtonOverride mbo in GetOverrides()) 
      {
        // Matches on RegWin Key, so an override counts even if its RegWin object is a different
        // instance with the same key.
        if (mbo != null && mbo.GetRegWin() != null && mbo.GetRegWin().Key == rw.Key)
        {
          return true;
        }
      }
      return false;
    }

    public MagicButtonOverride GetOverride(RegWin regWin)
    {
      foreach (MagicButtonOverride mbo in _overrides)
      {
        // Unlike ContainsOverride, this matches by Window and skips RegWins that are not
        // available, returning the first hit.
        if (mbo != null && mbo.GetRegWin() != null && mbo.GetRegWin().IsAvailable && mbo.GetRegWin().Window == regWin.Window)
        {
          return mbo;
        }
      }
      return null;
    }

    public override string ToString()
    {
      return String.Format("{0} overrides", GetOverrides().Length);
    }

    public void Save()
    {
      List<MagicButtonOverride> mbos = new List<MagicButtonOverride>();
      foreach (MagicButtonOverride over in GetOverrides())
      {
        mbos.Add(over);
      }

      string serializedString = MagicButtonOverridesSerializer.SerializeToString(mbos.ToArray());
      CommanderOptions.Current.ConfigSetValue(CONFIGOWNERKEY, "SerializedOverrides", serializedString);

      if (ListChanged != null)
      {
        ListChanged(this, EventArgs.Empty);
      }
    }

    public event EventHandler ListChanged;

    public void SetOverrides(MagicButtonOverride[] overrides)
    {
      // The caller's array is stored as is, so later edits to that array change the manager's list
      // without a Save.
      this._overrides = overrides;
      Save();
    }

    public MagicButtonOverride GetAutoLoadForRegWin(RegWin rw)
    {
      foreach (MagicButtonOverride over in this._overrides)
      {
        // Only overrides flagged AutoRun qualify; the first one whose RegWin key matches wins.
        if (over.AutoRun && over.GetRegWin() != null && over.GetRegWin().Key == rw.Key)
        {
          return over;
        }
      }
      return null;
    }
  }
}
