/*
 * Gives scripts a handle on a Hilighter whose only operation is Close, passed straight to the
 * wrapped instance.
 */
using RenneVo.Core.Hilighting;

namespace RenneVo.Scripting.Actions
{
    public class HilighterInfo
    {
        private readonly Hilighter _hilighter;

        internal HilighterInfo(Hilighter hilighter)
        {
            _hilighter = hilighter;
        }

        public void Close()
        {
            _hilighter.Close();
        }
    }
}
