/*
 * Base exception for the input library; besides the message and an optional cause, it carries a
 * separate ID text exposed through IDText.
 */
using System;

namespace LorveNor.UI.Input {
  public class MtInputException : Exception {
    private string        m_IDText;
    
    public MtInputException(string errorMsg, string errorIDText)
      : base(errorMsg) {
      m_IDText = errorIDText;
    }


    public MtInputException(string errorMsg, string errorIDText, Exception cause)
      : base(errorMsg, cause) {
      m_IDText = errorIDText;
    }


    public string IDText {
      get { return m_IDText; }
    }
  }
}
