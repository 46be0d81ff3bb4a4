/*
 * Measurement-finished delegate; the sender is the parsed result object, not the meter.
 */
using BelvaLor.Galleria.Definitions;
using System;

namespace BelvaLor.Galleria
{
    public delegate void MeasureEventHandler(Object sender, MeasureEventArgs e);
}
