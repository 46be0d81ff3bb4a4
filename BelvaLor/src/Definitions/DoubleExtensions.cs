/*
 * Rounds a double with the framework's CommercialRound at zero decimal places and casts the result
 * to Int32.
 */
#region

using System;

#endregion

namespace BelvaLor.Definitions
{
    public static class DoubleExtensions
    {
        public static Int32 CommericalRound(this Double x)
        {
            return (Int32)Framework.Mathematics.CommercialRound(x, 0);
        }
    }
}
