/*
 * Delegate for handlers that receive one Rz/Xc reading through MeasureEventArgs.
 */
using BelvaLor.Galleria.Definitions;

namespace BelvaLor.Galleria
{
    public delegate void MeasureEventHandler(object sender, MeasureEventArgs e);
}
