using DRAROLIO.Communication.Contracts.Pipeline;
using System.Collections.Concurrent;

namespace DRAROLIO.Communication.Pipeline
{
}
