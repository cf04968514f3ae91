/*
 * Gives an action under test simulated service contexts. Each getter builds its context once,
 * stores it on the engine and returns that same context on later calls. Because of this, the
 * arguments of later calls are ignored. Close ends only the cloud simulation.
 */
using System;
using RenneVo.Core;

namespace RenneVo.Scripting.Actions
{
	public class ActionTestSimulator
	{
        private ActionContext _context;
        private Core.Action _action;
        private ActionEngine _engine;
        public string OptionalBlockTestData;

        internal ActionTestSimulator(ActionContext context, Core.Action action, ActionEngine engine, string optionalBlockTestData = null)
		{
            _context = context;
            _action = action;
            _engine = engine;
            OptionalBlockTestData = optionalBlockTestData;
        }

        public CloudContext GetCloudSimulator(string jobNumber, PayloadTypes type, string payload, string jobTypeKey, string batchStamp)
        {
            if (_engine.CloudContext == null)
            {
                _engine.CloudContext = CloudContext.GetCloudSimulatorContext(_action, _context, jobNumber, type, payload, jobTypeKey, batchStamp);
            }
            return _engine.CloudContext;
        }

        public KLContext GetAlvaDorSimulator(int jobId, Guid runId, int runNumber, string rawPayload, Guid automationId, string batchName, Guid? batchId = null)
        {
            // A null payload is turned into an empty string before the simulator is built.
            if (rawPayload == null) rawPayload = "";

            // If the engine already holds a context, it is returned as it is, even if the
            // arguments differ.
            if (_engine.KLContext == null)
            {
                _engine.KLContext = KLContext.GetKLSimulatorService(_action, _context, runId, jobId, runNumber, rawPayload, automationId, batchName, batchId);
            }
            return _engine.KLContext;
        }

        public KLButtonContext GetAlvaDorButtonSimulator(string rawPayload)
        {
            if (_engine.KLButtonContext == null)
            {
                // The raw payload is passed on as given, including null.
                _engine.KLButtonContext = KLButtonContext.GetKLButtonSimulatorService(rawPayload);
            }
            return _engine.KLButtonContext;
        }

        internal void Close(bool success)
		{
	       // Does nothing when no cloud simulator was requested. Otherwise it reports the outcome,
	       // stops the simulation and then ends the last simulator process, in that order.
	       if (_engine.CloudContext != null)
			{
                _engine.CloudContext.OnActionEnd(success);
				_engine.CloudContext.StopSimulation();
                _engine.CloudContext.KillLastSimulatorProcess();
			}
		}
		
	}
}
