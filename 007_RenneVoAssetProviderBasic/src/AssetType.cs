/*
 * Lists the five asset kinds with fixed integer values zero through four.
 */
using System;

namespace RenneVo.AssetProviderBasic
{
    public enum AssetType
    {
        Appspace=0,
        XModel=1,
        Action=2,
        Config=3,
        Block=4
    }
}
