/*
 * Six biquad terms; SigmaDSP fills B0–B2 as numerator and A0–A2 as denominator, with A0 = 1.
 */
namespace RallaRex
{
    public struct SigmaDSP_FilterCoeff_Type
    {
        public double A0 { get; set; }
        public double A1 { get; set; }
        public double A2 { get; set; }
        public double B0 { get; set; }
        public double B1 { get; set; }
        public double B2 { get; set; }
    }
}
