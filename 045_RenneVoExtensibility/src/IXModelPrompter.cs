/*
 * UI control that asks for a model from the given choices, reporting readiness and auto-advance
 * through the two handlers passed to Init.
 */
using System.Windows.Forms;

namespace RenneVo.Extensibility
{
    public interface IXModelPrompter
    {

        void Init(IXModel[] xmodels, IXModelPrompterReadyHandler readyHandler, IXModelPrompterAutoNextHandler autoNextHandler);

        UserControl GetControl();

        bool IsXModelReady();

        string Title { get; }
        string Subtitle { get; }

        string GetXModelURI();
    }
}
