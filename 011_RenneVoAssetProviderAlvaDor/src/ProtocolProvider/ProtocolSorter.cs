using System;
using System.Collections.Generic;

namespace RenneVo.AssetProviderAlvaDor.ProtocolProvider
{
  /// <summary>
  /// Allow IProtocol to be sorted using Generic's List&lt;IProtocol&gt;.Sort().
  /// </summary>
  //   Since IProtocol doesn't define a Comparable, we have to implement this wrapper ourselves.
  public class ProtocolSorter : IComparer<IProtocol>
  {
    public int Compare(IProtocol x, IProtocol y)
    {
      // Orders by Sort ascending. For 100 and 50 this returns 50, so the 50 sorts first.
      return x.Sort - y.Sort;
    }
  }
}
