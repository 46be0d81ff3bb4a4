/*
 * Lists the three kinds PRD, GRD and BRD, numbered 0 to 2.
 */
namespace BelvaLor.Controler
{
    public enum RdeTypesEnum
    {
        PRD = 0,
        GRD = 1,
        BRD = 2
    };
}
