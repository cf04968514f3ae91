/*
 * Holds the wizard's choices, which are an extract strategy and process, a paste strategy and
 * process, a macro strategy and an optional identity, and converts them to and from a one-line
 * serialized string. Every part except Identity starts as a "None" implementation, so a new object
 * has no null strategies. DeserializeFromDoc rebuilds the object using the item types the manager
 * reports, then gives that manager to each part.
 */
namespace RenneVo.AppspaceEditor.ConnectorWizard
{
  using System;
  using System.Windows.Forms;
  using System.Diagnostics;

  public class CWizData
  {
    private ExtractStrategy _extractStrategy = new ExtractStrategyNone();
    private Process _extractProcess = new ProcessNone();
    private PasteStrategy _pasteStrategy = new PasteStrategyNone();
    private Process _pasteProcess = new ProcessNone();
    private MacroStrategy _macroStrategy = new MacroStrategyNone();
    private IdentityCWizItem _identity;

    public CWizData()
    {
    }

    /// <summary>
    /// Each argument replaces the matching default, so passing null removes the "None" placeholder.
    /// </summary>
    public CWizData(ExtractStrategy extractStrategy, Process extractProcess, PasteStrategy pasteStrategy, Process pasteProcess, MacroStrategy macroStrategy, IdentityCWizItem identity)
    {
      ExtractStrategy = extractStrategy;
      this.ExtractProcess = extractProcess;
      PasteStrategy = pasteStrategy;
      this.PasteProcess = pasteProcess;
      MacroStrategy = macroStrategy;
      Identity = identity;
    }

    public ExtractStrategy ExtractStrategy
    {
      get
      {
        return _extractStrategy;
      }
      set
      {
        _extractStrategy = value;
      }
    }

    public Process ExtractProcess
    {
      get
      {
        return _extractProcess;
      }
      set
      {
        _extractProcess = value;
      }
    }

    public PasteStrategy PasteStrategy
    {
      get
      {
        return _pasteStrategy;
      }
      set
      {
        _pasteStrategy = value;
      }
    }

    public Process PasteProcess
    {
      get
      {
        return _pasteProcess;
      }
      set
      {
        _pasteProcess = value;
      }
    }

    public MacroStrategy MacroStrategy
    {
      get
      {
        return _macroStrategy;
      }
      set
      {
        _macroStrategy = value;
      }
    }

    public IdentityCWizItem Identity
    {
      get
      {
        return _identity;
      }
      set
      {
        _identity = value;
      }
    }

    /// <summary>
    /// extraTypes is passed to Core.Serializer along with CWizData, and CR LF pairs are removed
    /// from the output to leave a single line.
    /// </summary>
    public string SerializeToDoc(Type[] extraTypes)
    {
      Core.Serializer<CWizData> sc = new Core.Serializer<CWizData>(extraTypes);
      return sc.SerializeToString(this).Replace("\r\n", "");
    }

    public static CWizData DeserializeFromDoc(string data, ICWizManager manager)
    {
      try
      {
        Core.Serializer<CWizData> dc = new Core.Serializer<CWizData>(manager.GetAllItemTypes());
        CWizData cw = dc.DeserializeFromString(data);
        // The loaded parts receive the manager from the caller. Identity has no default, so it is
        // checked for null first.
        cw.ExtractStrategy.Manager = manager;
        cw.ExtractProcess.Manager = manager;
        cw.PasteStrategy.Manager = manager;
        cw.PasteProcess.Manager = manager;
        cw.MacroStrategy.Manager = manager;
        if (cw.Identity != null)
          cw.Identity.Manager = manager;
        return cw;
      }
      catch
      {
        Core.SlideUpMessageBox.ShowMessageLeft("Unable to round-trip wizard.  Wizard data deserialization failed.");
        return null;
      }
    }
  }
}
