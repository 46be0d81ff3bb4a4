/*
 * Lists the food types, with None as the zero default.
 */
namespace BelvaLor.Info
{
    public enum FoodTypes
    {
        None = 0,
        SteakType = 1,
        SpaghettiType = 2
    }
}
