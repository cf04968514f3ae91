// Older duplicate of RenneVo.Core.TextParsingForm (Core/TextParsingForm.cs is the copy that is built) and of the
// TextPartValidationDelegate declared in GenericInterfaces.cs; moved out of TextParsingForm.cs and kept out of the
// build (<Compile Remove> in RenneVo.Core.csproj), because it calls engine members and types that no longer exist.
using System;
using System.Diagnostics;
using RenneVo.Core.Data;
using RenneVo.Input;

namespace RenneVo.Scripting.Actions
{
    /// <summary>
    /// Returns false and sets error when a part's input is not accepted.
    /// </summary>
    public delegate bool TextPartValidationDelegate(string input, out string error);
}

namespace RenneVo.Core
{
    internal class TextParsingForm
    {
        /// <summary>
        /// Shows the parsing dialog modally, pausing parking or the screen curtain around it when
        /// requested.
        /// </summary>
        static internal void Prompt(ActionEngine engine, TextParsingDefinition textParsingDefinition)
        {
            string formName = textParsingDefinition.TitlebarText;
            if (formName == null) { throw new Exception("You must supply a title bar name for ActionTextParser"); }
            try
            {
                // Parking takes precedence; the screen curtain is paused only when parking is off.
                if (textParsingDefinition.ParkingPause)
                {
                    engine.ParkingEventFire(new ParkingArgs(Mouse.Position, PauseType.Start));
                }
                else
                {
                    if (textParsingDefinition.ScreenCurtainPause)
                    {
                        engine.ScreenCurtainEventFire(new ScreenCurtainArgs(PauseType.Start, false));
                    }
                }
                RunParsingForm(formName, textParsingDefinition);
            }
            finally
            {
                if (textParsingDefinition.ParkingPause)
                {
                    engine.ParkingEventFire(new ParkingArgs(PauseType.End));
                }
                else
                {
                    if (textParsingDefinition.ScreenCurtainPause)
                    {
                        engine.ScreenCurtainEventFire(new ScreenCurtainArgs(PauseType.End, false));
                    }
                }
            }
        }

        private static void RunParsingForm(string name, TextParsingDefinition textParsingDefinition)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            ParsingForm form = new ParsingForm(textParsingDefinition);
            try
            {
                form.ShowDialog();
            }
            finally
            {
                sw.Stop();
                // Nested finally ensures Dispose runs even if Close throws.
                try
                {
                    form.Close();
                }
                finally
                {
                    form.Dispose();
                }
            }
        }
    }
}
