/*
 * Names six table kinds, numbered zero through five in declaration order.
 */
namespace BelvaLor.DataAccess {
public enum TableTypes
{
    KeyTable,
    Category,
    OptionTable,
    Patient,
    Messung,
    AdipositasRisikoCheck
}

}
