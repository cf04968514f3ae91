/*
 * Maps the modifier key chosen in the options to a WinForms Keys flag and tests whether that key
 * is held down right now.
 */
using System;
using System.Windows.Forms;

using System.Timers;


namespace RenneVo.Core
{
   public static class SuppressKey
   {
       public enum AvailableKeys
       {
           Ctrl,
           Alt,
           Shift
       };

       public static Keys Key
       {
           get
           {
               System.Windows.Forms.Keys key = 0;

               // Read on every access, so a changed option takes effect immediately. A value
               // outside the three enum members throws.
               switch (CommanderOptions.Current.SuppressKey)
               {
                   case AvailableKeys.Ctrl:
                       key = Keys.Control;
                       break;
                   case AvailableKeys.Alt:
                       key = Keys.Alt;
                       break;
                   case AvailableKeys.Shift:
                       key = Keys.Shift;
                       break;
                   default:
                       throw new Exception("Invalid supress key in enumeration");
               }
               return key;
           }
       }

       public static bool IsPressed
       {
           get
           {
               // Masks the modifiers currently held with the one configured flag. With Ctrl
               // configured, holding Ctrl+Shift counts as pressed but Shift alone does not.
               return (Control.ModifierKeys & Key) != 0;
           }
       }
   }   
}
