/*
 * Exception for program errors. Its message is the shared ErrorIDMessage prefix followed by the ID
 * text, and IDText keeps the ID text on its own.
 */
using System;

namespace LorveNor.UI.Input {
  public class MtInputBug : MtInputException {

    private static string         s_ErrorIDMessage = "Program Error ID# ";
    
    public MtInputBug(string errorIDText)
      : base(ErrorIDMessage + errorIDText, errorIDText) {
    }


    public MtInputBug(string errorIDText, Exception cause) 
      : base(ErrorIDMessage + errorIDText, errorIDText, cause) {
    }


    /// <summary>
    /// The prefix is static and joined in at construction, so a change affects only exceptions
    /// built afterwards.
    /// </summary>
    public static string ErrorIDMessage {
      get { return s_ErrorIDMessage; }
      set { s_ErrorIDMessage = value; }
    }
  }
}
