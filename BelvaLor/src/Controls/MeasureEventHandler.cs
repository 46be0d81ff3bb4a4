/*
 * Delegate type for handlers receiving a sender and MeasureEventArgs.
 */
namespace BelvaLor.Controls
{
    public delegate void MeasureEventHandler(object sender, MeasureEventArgs e);


}
