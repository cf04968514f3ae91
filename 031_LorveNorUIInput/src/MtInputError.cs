/*
 * Input exception whose message is the static ErrorIDMessage prefix joined to the ID text at
 * construction; it has no constructor that takes an inner exception.
 */
namespace LorveNor.UI.Input {
  public class MtInputError : MtInputException {

    private static string         s_ErrorIDMessage = "Error ID# ";
    
    public MtInputError(string errorIDText)
      : base(ErrorIDMessage + errorIDText, errorIDText) {
    }


    public static string ErrorIDMessage {
      get { return s_ErrorIDMessage; }
      set { s_ErrorIDMessage = value; }
    }
  }
}
