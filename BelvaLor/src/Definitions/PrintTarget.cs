/*
 * Output targets for printing: printer, PDF, HL7 or GDT.
 */
namespace BelvaLor.Definitions
{
    public enum PrintTarget
    {
        Printer,
        Pdf,
        Hl7,
        Gdt
    }
}
