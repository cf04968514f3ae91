using System.IO;
using System.Linq;
using System.Windows.Forms;
using RenneVo.BlockEditor;
using RenneVo.BlockEditor.Interop;
using RenneVo.Core;
using Xunit;

namespace BlockEditor.Tests
{
    public class BlockEditorFormTests
    {
        [Fact]
        public void The_editor_starts_in_an_installation_up_to_the_page_host()
        {
            Installation.Run(typeof(BlockEditorFormTests).FullName + "." + nameof(FormStart));
        }

        /// <summary>
        /// The form as Main creates it: the asset manager, licence and options start, the dev asset folder exists,
        /// the page messages are routed to this form, and the page host fills the window with the script editor
        /// hidden until a connector is edited. The page itself (WebView2's browser runtime) is Windows only.
        /// </summary>
        public static void FormStart()
        {
            using (var form = new BlockEditorForm())
            {
                Assert.Same(form, WebviewInterop.BlockEditorForm);
                Assert.True(Directory.Exists(AssetManager.Current.GetDevAssetFolderPath()));
                Assert.Contains(form.webView, form.Controls.Cast<Control>());
                Assert.Equal(form.ClientSize, form.webView.Size);
                Assert.False(form.scriptEditorControl1.Visible);
                Assert.NotNull(form.Icon);
            }
        }
    }
}
