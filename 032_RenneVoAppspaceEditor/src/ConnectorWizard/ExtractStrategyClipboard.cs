using System;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// ExtractStrategyClipboard implements an ECS using the
	/// windows clipboard for extraction.
	/// </summary>
	public class ExtractStrategyClipboard : ExtractStrategy
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ExtractStrategyClipboard()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public ExtractStrategyClipboard(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "Clipboard Copy";
			}
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "This extraction strategy uses the Windows clipboard as an intermediary.  The target window is sent a message requesting it copy its value to the clipboard. Then, the clipboards value is used as the extracted value.";
			}
		}

		/// <summary>
		/// An empty result could mean either a failed copy or an empty clipboard, so a sentinel is
		/// put on the clipboard first. If the sentinel is still in the result, nothing was copied
		/// over it. The clipboard's previous contents are replaced either way.
		/// </summary>
		public override string Test()
		{
			//pre-stuff the clipboard with junk
			//we have a problem where an empty string is returned
			// both in failure along with an empty clipboard
			Clipboard.SetDataObject("##TESTDATA##");
			string rv = base.Test();

			if(rv.IndexOf("##TESTDATA##")!=-1)
				return "Clipboard extract failed... nothing copied to clipboard.";

			return rv;
		}

		/// <summary>
		/// Extracts the data using the clipboard.
		/// </summary>
		public override string Extract()
		{
			IDataObject dobj = Manager.NodeLink.CopyFromWindowUsingClipboard();
			// A null data object is reported as an exception rather than returned as an empty
			// value.
			if(dobj==null)
				throw new ApplicationException("Clipboard copy failed");
			
			return (string) dobj.GetData(DataFormats.Text);
		}
		
		/// <summary>
		/// Returns the code to implement the Extract throw of the connector.
		/// </summary>
		/// <returns></returns>
		public override string GetCode()
		{
			// DataFormats is fully qualified so the emitted code does not depend on a using for
			// System.Windows.Forms. Each "\n" gets three tabs of indentation when it is inserted.
			return 
"IDataObject dobj = screenLink.CopyFromWindowUsingClipboard();\n" +
"if (dobj==null)\n" +
"\tthrow new ApplicationException(\"Clipboard copy failed\");\n" +
"data = (string) dobj.GetData(System.Windows.Forms.DataFormats.Text);";
		}

	}
}
