/*
 * Callback a model prompter calls when its ready state changes.
 */
using System.Windows.Forms;

namespace RenneVo.Extensibility
{
    public interface IXModelPrompterReadyHandler
    {

        void ReadyChanged();

    }
}
