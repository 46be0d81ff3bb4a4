/*
 * Lists the option controls; only the password option exists.
 */
namespace BelvaLor.Controls.Options
{
    public enum OptionControls
    {
        PasswordOptionControl
    }
}
