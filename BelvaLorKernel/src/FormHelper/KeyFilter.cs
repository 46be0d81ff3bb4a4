using System;
using System.Windows.Forms;

namespace BelvaLor.Kernel.FormHelper
{
  /// <summary>
  /// Klasse zur behandlung von gefilterter Eingabe
  /// </summary>
  public sealed class KeyFilter
  {
    static KeyFilter()
    {
    }

    /// <summary>
    /// Methode zur keypressed handling - nur unsigned int erlaubt
    /// </summary>
    /// <param name="sender">Textbox</param>
    /// <param name="keyArgs">Pressed Key</param>
    public static void KeyFilter4UInt(Object sender, KeyPressEventArgs keyArgs)
    {
      int keyCode = keyArgs.KeyChar;
      // Only Backspace (8) and the digits '0'..'9' (48..57) get through; anything else, including
      // '-' and '.', is marked handled and dropped, so only unsigned whole numbers can be typed.
      if ( keyCode != 8  && (keyCode < 48 || keyCode > 57))
        keyArgs.Handled = true;
      return;
    }
  } // class KeyFilter
}
