/*
 * Serializable base for an operation's outcome, holding a numeric code, a message and a sync code
 * string; success is derived from the code alone.
 */
using System;

namespace RenneVo.Core
{
	[Serializable]
	public abstract class BaseResult
	{
		private int _resultCode;
        private string _dbSyncCode;
		private string _resultMessage = "";

		public BaseResult()
		{}

		public BaseResult(int resultCode, string resultMessage)
		{
			this._resultCode = resultCode;
			this._resultMessage = resultMessage;
		}

		public int ResultCode
		{
			get { return _resultCode; }
			set { _resultCode = value; }
		}

		public string ResultMessage
		{
			get { return _resultMessage; }
			set { _resultMessage = value; }
		}

        public bool Success
        {
            get
            {
                // Only zero means success; any other value, negatives included, is a failure, and
                // the parameterless constructor leaves the code at zero.
                return this._resultCode == 0;
            }
        }

        public string DBSyncCode
        {
            get { return _dbSyncCode; }
            set { this._dbSyncCode = value; }
        }

	}
}
