/*
 * Holds one measurement line split by GetLineTuple into raw "Key:value" strings; fields the line's
 * layout lacks stay null.
 */
namespace BelvaLor.Galleria
{
    public class LineTuple
    {
        public string F { get; set; }
        public string CH { get; set; }

        public string RZ { get; set; }

        public string XC { get; set; }

        public string Arg { get; set; }

        public string RH1 { get; set; }

        public string XH1 { get; set; }

        public string RH2 { get; set; }

        public string XH2 { get; set; }

        public string CHK { get; set; }
    }
}
