/*
 * Contract for options controls, which only need to save.
 */
namespace BelvaLor.Controls.Options
{
    interface IOptionsControl
    {
        void Save();
    }
}
