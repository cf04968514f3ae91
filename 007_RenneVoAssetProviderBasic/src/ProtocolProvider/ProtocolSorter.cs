/*
 * Orders providers by ascending Sort value, so a provider with 0 comes before one with 2.
 */
using System.Collections.Generic;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    public class ProtocolSorter : IComparer<IProtocol>
    {
        #region IComparer<IProtocol> Members

        public int Compare(IProtocol x, IProtocol y)
        {
            return x.Sort - y.Sort;
        }

        #endregion
    }
}
