/*
 * Event data that pairs the changed mapping element with the value it held before the change.
 */
using System;

namespace RenneVo.Core
{   
  public class ChangeArgs :EventArgs 
    {
        public MappingElement _mappingElement;
        public object LastValue;
        public ChangeArgs(MappingElement binderElement, object lastValue)
        {
            this._mappingElement = binderElement;
            LastValue = lastValue;
        }
    }
}
