/*
 * Callback a model prompter uses to advance to the next step.
 */
using System.Windows.Forms;

namespace RenneVo.Extensibility
{
    public interface IXModelPrompterAutoNextHandler
    {

        void AutoNext();

    }
}
