/*
 * Immutable record of one event, holding its key, data, RegWinKey and ClickItID, all set at
 * construction. Only code in the same assembly can create one, because the constructor is
 * internal.
 */
namespace RenneVo.Scripting.Actions
{
	public class EventInfo
	{
        private readonly string _eventKey;
		private readonly string _eventData;
		private readonly string _regWinKey;
        private readonly string _clickItID;

		internal EventInfo(string eventKey, string eventData, string regWinKey, string clickItID)
		{
			_eventKey = eventKey;
			_eventData = eventData;
			_regWinKey = regWinKey;
			_clickItID = clickItID;
		}

        public string EventKey
        {
            get {return _eventKey;}
        }

        public string EventData
        {
            get { return _eventData; }
        }

        public string RegWinKey
        {
            get { return _regWinKey; }
        }

        public string ClickItID
        {
            get { return _clickItID; }
        }
		
	}
}
