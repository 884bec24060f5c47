/*
 * Checks the biquad coefficients from SigmaDSP's filter calculators by evaluating their frequency
 * response at chosen frequencies. Also checks the curves FilterHelper plots for crossovers. GainDb
 * turns one coefficient set and a frequency into a gain in dB, so each test compares a calculator
 * against an expected level without running any signal through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using RallaRex;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// The biquad coefficients behind the filter and crossover windows, and the curves they plot.
    /// </summary>
    public class SigmaDSPTests
    {
        private static double GainDb(SigmaDSP_FilterCoeff_Type c, double freq)
        {
            // z1 is e^(-j·2π·f/fs), the unit-delay term at frequency f, and the next line
            // evaluates (B0 + B1·z1 + B2·z1²) / (A0 + A1·z1 + A2·z1²) with it. At 0 Hz z1 is 1, so
            // the gain reduces to the sum of the B terms over the sum of the A terms.
            Complex z1 = Complex.Exp(new Complex(0, -2 * Math.PI * freq / SigmaDSP.DSP_SAMPLE_RATE));
            Complex h = (c.B0 + c.B1 * z1 + c.B2 * z1 * z1) / (c.A0 + c.A1 * z1 + c.A2 * z1 * z1);
            return 20 * Math.Log10(h.Magnitude);
        }

        [Fact]
        public void ButterworthSecondOrderPassesUnityAndIsThreeDbDownAtItsCorner()
        {
            SigmaDSP dsp = new SigmaDSP();
            SigmaDSP_FilterCoeff_Type lowPass = dsp.SigmaDSP_CalcFilterCoeff_ButterworthSecondOrder(1000, 0, false);
            SigmaDSP_FilterCoeff_Type highPass = dsp.SigmaDSP_CalcFilterCoeff_ButterworthSecondOrder(1000, 0, true);

            Assert.Equal(0, GainDb(lowPass, 0), 6);
            // -3.01 dB is 20·log10(1/√2), the level a second-order Butterworth section has at its
            // corner frequency.
            Assert.Equal(-3.01, GainDb(lowPass, 1000), 2);
            Assert.Equal(0, GainDb(highPass, 24000), 6);
            Assert.Equal(-3.01, GainDb(highPass, 1000), 2);
        }

        [Fact]
        public void GainAndBoostRaiseThePassBandAndThePeak()
        {
            SigmaDSP dsp = new SigmaDSP();

            // The first-order low-pass gets its 6 dB as the second argument and must show it at 0
            // Hz. The parametric and shelf sections take 0 there and must show the boost given
            // later in their argument lists: 9 dB at the 2000 Hz centre, and 6 dB at 0 Hz.
            Assert.Equal(6, GainDb(dsp.SigmaDSP_CalcFilterCoeff_ButterworthFirstOrder(1000, 6, false), 0), 6);
            Assert.Equal(9, GainDb(dsp.SigmaDSP_CalcFilterCoeff_ParamEQSecondOrder(2000, 0, 1.4, 9), 2000), 6);
            Assert.Equal(6, GainDb(dsp.SigmaDSP_CalcFilterCoeff_ShelfSecondOrder(100, 0, 1, 6, false), 0), 6);
        }

        [Fact]
        public void CrossoverCurveOfALinkwitzRileyPairIsSixDbDownAtTheCrossover()
        {
            // Each point is {frequency, dB}. A Linkwitz-Riley response is a Butterworth response
            // squared, so at the crossover it is 2 × -3.01 = -6.02 dB.
            List<double[]> curve = new FilterHelper().dataPoints_generate_nthOrderFilter_HighLowPass("L", 24, 1000, 0, false);
            // The curve need not hold a point at exactly 1000 Hz, so the point with the nearest
            // frequency is used, and the range allows about ±0.3 dB around -6.
            double[] nearest = curve.OrderBy(p => Math.Abs(p[0] - 1000)).First();

            Assert.InRange(nearest[1], -6.3, -5.7);
            Assert.Equal(0, curve.First()[1], 1);
        }

        [Fact]
        public void UnknownFamilyOrSlopeGivesNoCurve()
        {
            FilterHelper helper = new FilterHelper();

            // An unknown family letter and an unsupported slope both give an empty list, not an
            // exception.
            Assert.Empty(helper.dataPoints_generate_nthOrderFilter_HighLowPass("X", 12, 1000, 0, true));
            Assert.Empty(helper.dataPoints_generate_nthOrderFilter_HighLowPass("B", 30, 1000, 0, true));
        }
    }
}
