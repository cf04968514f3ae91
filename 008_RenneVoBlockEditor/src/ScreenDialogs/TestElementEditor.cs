using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.BlockEditor.ScreenDialogs
{
	/// <summary>
	/// Tests one element's connector: the test-connect page sends the variables (WebviewInteropForTestConnect), the
	/// element connects with them and the form shows the result message; closeTestConnector closes the form.
	/// </summary>
	public class TestElementEditor : ScreenDialogForm
	{
		private readonly Snippet _snippet;
		private readonly Label _result;

		public TestElementEditor(Snippet snippet) : base("Test Element: " + snippet.ID)
		{
			_snippet = snippet;
			_result = AddRow("Result", new Label { AutoSize = true });
		}

		public void TestConnector(Dictionary<string, Dictionary<string, string>> variables)
		{
			Dictionary<string, Dictionary<string, string>> output;
			string message;
			var ok = _snippet.Connect(variables, out output, out message);
			_result.Text = (ok ? "OK" : "Failed") + (string.IsNullOrEmpty(message) ? "" : ": " + message);
		}

		public void CloseTestConnector()
		{
			Close();
		}
	}
}
