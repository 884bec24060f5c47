/*
 * Computes biquad filter coefficients for a fixed 48 kHz sample rate. Each method turns a
 * frequency into the angle w = 2π·freq/48000, takes its sine and cosine, builds numerator and
 * denominator terms for one filter shape, and divides them by the leading denominator term, so the
 * returned SigmaDSP_FilterCoeff_Type has A0 = 1 and the denominator reads 1 + A1·z⁻¹ + A2·z⁻². A
 * gain in dB becomes the linear factor 10^(gain/20), which scales only the B terms. The methods
 * share no state; the higher-order Butterworth method returns one second-order section chosen by
 * its index, so a cascade takes one call per section.
 */
using System;

namespace RallaRex
{
    class SigmaDSP
    {
        /// <summary>
        /// Every w divides by this, so the coefficients hold only for a 48000 Hz stream; a freq of
        /// 24000 gives w = π.
        /// </summary>
        public const int DSP_SAMPLE_RATE = 48000;

        /// <summary>
        /// First-order bilinear section written with tan(w/2) = sn/(1+cs) and multiplied through so
        /// a0 = sn+cs+1; B2 and A2 are zero. At 1000 Hz: w ≈ 0.1309, sn ≈ 0.1305, cs ≈ 0.9914, a0 ≈
        /// 2.1219, low-pass b0 = b1 ≈ 0.0615, a1 ≈ -0.877, so DC gain (b0+b1)/(1+a1) ≈ 0.123/0.123
        /// = 1.
        /// </summary>
        public SigmaDSP_FilterCoeff_Type SigmaDSP_CalcFilterCoeff_ButterworthFirstOrder(double freq, double gain, bool highPassFlag)
        {
            /// Parameters

            ///w = ws / fs
            double w = 2 * Math.PI * freq / DSP_SAMPLE_RATE;
            /// sn = sin(w)
            double sn = Math.Sin(w);
            /// cs = cos(w)
            double cs = Math.Cos(w);
            /// g = 10^(Vdb / 20)
            /// 
            /// Coefficients

            double a0 = sn + cs + 1;
            // 0 dB gives 1, -6 dB about 0.501, +6 dB about 1.995.
            double gainFactor = Math.Pow(10, gain / 20);
            double b0 = ((highPassFlag) ? (1 + cs) : sn) * gainFactor / a0;
            // Equal taps put the low-pass zero at Nyquist; opposite taps put the high-pass zero at
            // DC.
            double b1 = (highPassFlag) ? -b0 : b0;
            double b2 = 0;
            double a1 = (sn - cs - 1) / a0;
            double a2 = 0;
            return new SigmaDSP_FilterCoeff_Type()
            {
                B0 = b0,
                B1 = b1,
                B2 = b2,
                A0 = 1,
                A1 = a1,
                A2 = a2
            };
            
        }

        /// <summary>
        /// Second-order section with Q fixed at 1/√2 ≈ 0.707, so alpha = sn/√2.
        /// </summary>
        public SigmaDSP_FilterCoeff_Type SigmaDSP_CalcFilterCoeff_ButterworthSecondOrder(double freq, double gain, bool highPassFlag)
        {
            /// Rs = 1 / (2 * w0 * Q)
            /// Parameters

            ///w = ws / fs
            double w = 2 * Math.PI * freq / DSP_SAMPLE_RATE;
            /// sn = sin(w)
            double sn = Math.Sin(w);
            /// cs = cos(w)
            double cs = Math.Cos(w);
            ///  α = sinω / 2Q
            double alpha = sn / (2 * (1 / Math.Pow(2, 0.5)));
            /// g = 10^(Vdb / 20)
            /// 
            /// Coefficients
            /// 
            /// β = cos(w)

            double A0 = 1 + alpha;
            double gainFactor = Math.Pow(10, gain / 20);
            // Local b0 holds the middle tap, (1-cs) or -(1+cs), and b1 half of it with the sign
            // flipped for high-pass; the return writes b1 into B0 and B2 and b0 into B1, giving
            // (1-cs)/2, 1-cs, (1-cs)/2 or (1+cs)/2, -(1+cs), (1+cs)/2, each times gainFactor/A0.
            double b0 = ((highPassFlag) ? -(1 + cs) : (1 - cs)) * (gainFactor) / A0;
            double b1 = (highPassFlag) ? -b0/2 : b0/2;
            double b2 = b1;
            double a1 = -(2 * cs) / A0;
            double a2 = (double)(1 - alpha) / A0;
            return new SigmaDSP_FilterCoeff_Type()
            {
                B0 = b1,
                B1 = b0,
                B2 = b2,
                A0 = 1,
                A1 = a1,
                A2 = a2
            };

        }
        /// <summary>
        /// One section of a higher-order Butterworth, with Q from the angle q1 =
        /// π/orderIndex·(index+0.5); numerator and tap layout match the second-order method.
        /// </summary>
        public SigmaDSP_FilterCoeff_Type SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(double freq, double gain, int orderIndex, int index, bool highPassFlag)
        {
            /// Rs = 1 / (2 * w0 * Q)
            /// Parameters

            ///w = ws / fs
            double w = 2 * Math.PI * freq / DSP_SAMPLE_RATE;
            /// sn = sin(w)
            double sn = Math.Sin(w);
            /// cs = cos(w)
            double cs = Math.Cos(w);
            ///  α = sinω / 2Q
            double q1 = (Math.PI) / orderIndex * ((index + 0.5));
            // This reduces to alpha = sn·sin(q1), i.e. Q = 1/(2·sin(q1)). With orderIndex 4, index
            // 0 gives Q ≈ 1.307 and index 1 gives Q ≈ 0.541; orderIndex 2 with index 0 gives
            // 0.707, matching the fixed second-order method.
            double alpha = (sn) / (2 * (1 / ((2 * Math.Sin(q1)))));
            /// g = 10^(Vdb / 20)
            /// 
            /// Coefficients
            /// 
            /// β = cos(w)

            double A0 = 1 + alpha;
            double gainFactor = Math.Pow(10, gain / 20);
            double b0 = ((highPassFlag) ? -(1 + cs) : (1 - cs)) * (gainFactor) / A0;
            double b1 = (highPassFlag) ? -b0 / 2 : b0 / 2;
            double b2 = b1;
            double a1 = -(2 * cs) / A0;
            double a2 = (double)(1 - alpha) / A0;
            return new SigmaDSP_FilterCoeff_Type()
            {
                B0 = b1,
                B1 = b0,
                B2 = b2,
                A0 = 1,
                A1 = a1,
                A2 = a2
            };

        }

        /// <summary>
        /// Same structure as the Butterworth second-order method but with Q = 1/√3 ≈ 0.577, so
        /// alpha = sn·√3/2.
        /// </summary>
        public SigmaDSP_FilterCoeff_Type SigmaDSP_CalcFilterCoeff_BesselSecondOrder(double freq, double gain, bool highPassFlag)
        {
            /// Rs = 1 / (2 * w0 * Q)
            /// Parameters

            ///w = ws / fs
            double w = 2 * Math.PI * freq / DSP_SAMPLE_RATE;
            /// sn = sin(w)
            double sn = Math.Sin(w);
            /// cs = cos(w)
            double cs = Math.Cos(w);
            ///  α = sinω / 2Q
            double alpha = sn / (2 * (1 / Math.Pow(3, 0.5)));
            /// g = 10^(Vdb / 20)
            /// 
            /// Coefficients
            /// 
            /// β = cos(w)

            double A0 = 1 + alpha;
            double gainFactor = Math.Pow(10, gain / 20);
            double b0 = ((highPassFlag) ? -(1 + cs) : (1 - cs)) * gainFactor / A0;
            double b1 = (highPassFlag) ? -b0/2 : b0/2;
            double b2 = b1;
            double a1 = -(2 * cs) / A0;
            double a2 = (double)(1 - alpha) / A0;
            return new SigmaDSP_FilterCoeff_Type()
            {
                B0 = b1,
                B1 = b0,
                B2 = b2,
                A0 = 1,
                A1 = a1,
                A2 = a2
            };
        }

        /// <summary>
        /// Shelf section; amplitude = 10^(boost/40) is the square root of the linear shelf gain, so
        /// the shelf moves by boost dB. slope shapes alpha: slope 1 reduces the root to √2, slope 0
        /// makes 1/slope infinite. With boost 0, amplitude is 1 and every numerator term equals its
        /// denominator term times gainFactor, so the response is flat.
        /// </summary>
        public SigmaDSP_FilterCoeff_Type SigmaDSP_CalcFilterCoeff_ShelfSecondOrder(double freq, double gain, double slope, double boost, bool highShelfFlag)
        {
            /// Rs = 1 / (2 * w0 * Q)
            /// Parameters
            /// slope = 0.5 -> 1/2

            ///w = ws / fs
            double w = 2 * Math.PI * freq / DSP_SAMPLE_RATE;
            /// sn = sin(w)
            double sn = Math.Sin(w);
            /// cs = cos(w)
            double cs = Math.Cos(w);
            /// A = 10^(dBgain / 40)
            double amplitude = Math.Pow(10, boost / 40);
            ///  α = sin * sqrt[ (A + 1/A) * (1/S - 1) + 2 ] / 2] 
            double alpha = sn / (2 * (1 / Math.Sqrt((amplitude + 1 / amplitude) * (1 / slope - 1) + 2)));
            // g = 10^(Vdb / 20)
            double gainFactor = Math.Pow(10, gain / 20);
            /// Coefficients
            double A = ((highShelfFlag) ? (amplitude + 1 - (amplitude - 1) * cs + 2 * Math.Sqrt(amplitude) * alpha) : (amplitude + 1 + (amplitude - 1) * cs + 2 * Math.Sqrt(amplitude) * alpha));
            double b0;
            double b1;
            double b2;
            double a1;
            double a2;
            // The branches mirror each other: the high shelf adds (amplitude-1)·cs in b0 and b2
            // and subtracts it in the denominator, the low shelf the reverse, with b1 and a1 signs
            // swapped; all terms divide by A, the a0 of the same branch.
            if (highShelfFlag)
            {
                b0 = amplitude * ((amplitude + 1 + (amplitude - 1) * cs + 2 * Math.Sqrt(amplitude) * alpha)) * gainFactor / A;
                b1 = -2 * (amplitude * ((amplitude - 1 + (amplitude + 1) * cs)) * gainFactor) / A;
                b2 = amplitude * (amplitude + 1 + (amplitude - 1) * cs - 2 * Math.Sqrt(amplitude) * alpha) * gainFactor / A;
                a1 = 2 * ((amplitude - 1 - (amplitude + 1) * cs)) / A;
                a2 = (amplitude + 1 - (amplitude - 1) * cs - 2 * Math.Sqrt(amplitude) * alpha) / A;
            } else
            {
                b0 = amplitude * ((amplitude + 1 - (amplitude - 1) * cs + 2 * Math.Sqrt(amplitude) * alpha)) * gainFactor / A;
                b1 = 2 * (amplitude * ((amplitude - 1 - (amplitude + 1) * cs)) * gainFactor) / A;
                b2 = amplitude * (amplitude + 1 - (amplitude - 1) * cs - 2 * Math.Sqrt(amplitude) * alpha) * gainFactor / A;
                a1 = -2 * ((amplitude - 1 + (amplitude + 1) * cs)) / A;
                a2 = (amplitude + 1 + (amplitude - 1) * cs - 2 * Math.Sqrt(amplitude) * alpha) / A;
            }
            return new SigmaDSP_FilterCoeff_Type()
            {
                B0 = b0,
                B1 = b1,
                B2 = b2,
                A0 = 1,
                A1 = a1,
                A2 = a2
            };

        }
        /// <summary>
        /// Peaking section: alpha = sn/(2Q), so larger Q narrows the band. At freq the magnitude is
        /// amplitude², i.e. boost dB: boost 6 gives amplitude ≈ 1.413 and a peak near 2.0, a
        /// negative boost a dip of equal depth.
        /// </summary>
        public SigmaDSP_FilterCoeff_Type SigmaDSP_CalcFilterCoeff_ParamEQSecondOrder(double freq, double gain, double Q, double boost)
        {
            gain = 0;
            /// Rs = 1 / (2 * w0 * Q)
            /// Parameters

            ///w = ws / fs
            double w = 2 * Math.PI * freq / DSP_SAMPLE_RATE;
            /// sn = sin(w)
            double sn = Math.Sin(w);
            /// cs = cos(w)
            double cs = Math.Cos(w);
            /// alpha =  sin / (2Q) 
            double alpha = sn / (2 * Q);
            /// A = 10^(dBgain / 40)
            double amplitude = Math.Pow(10, boost / 40);
            // g = 10^(Vdb / 20)
            double gainFactor = Math.Pow(10, gain / 20);

            // alpha is divided by amplitude in the denominator and multiplied in the numerator;
            // with boost 0 both become 1 + alpha and the section passes signal unchanged.
            double A = 1 + alpha / amplitude;
            double b0 = (1 + alpha * amplitude)*(gainFactor) / A;
            double b1 = -2 * cs * (gainFactor) / A;
            double b2 = (1 - alpha * amplitude) * (gainFactor) / A;
            double a1 = -2 * cs / A;
            double a2 = (1 - alpha / amplitude) / A;
            return new SigmaDSP_FilterCoeff_Type()
            {
                B0 = b0,
                B1 = b1,
                B2 = b2,
                A0 = 1,
                A1 = a1,
                A2 = a2
            };
        }
        /// <summary>
        /// Notch section: numerator 1, -2cs, 1 puts both zeros on the unit circle at angle w, so
        /// output at exactly freq is zero; Q sets the width through alpha.
        /// </summary>
        public SigmaDSP_FilterCoeff_Type SigmaDSP_CalcFilterCoeff_NotchSecondOrder(double freq, double gain, double Q, double boost)
        {
            gain = 0;
            /// Rs = 1 / (2 * w0 * Q)
            /// Parameters

            ///w = ws / fs
            double w = 2 * Math.PI * freq / DSP_SAMPLE_RATE;
            /// sn = sin(w)
            double sn = Math.Sin(w);
            /// cs = cos(w)
            double cs = Math.Cos(w);
            /// alpha =  sin / (2Q) 
            double alpha = sn / (2 * Q);
            /// A = 10^(dBgain / 40)
            double amplitude = Math.Pow(10, boost / 40);
            // g = 10^(Vdb / 20)
            double gainFactor = Math.Pow(10, gain / 20);

            double A = 1 + alpha;
            double b0 = (1) * (gainFactor) / A;
            double b1 = -2 * cs * (gainFactor) / A;
            double b2 = (1) * (gainFactor) / A;
            double a1 = -2 * cs / A;
            double a2 = (1 - alpha) / A;
            return new SigmaDSP_FilterCoeff_Type()
            {
                B0 = b0,
                B1 = b1,
                B2 = b2,
                A0 = 1,
                A1 = a1,
                A2 = a2
            };
        }
        /// <summary>
        /// All-pass section: the numerator is the denominator in reverse order, so magnitude stays
        /// at gainFactor everywhere and only phase turns, reaching 180° at freq.
        /// </summary>
        public SigmaDSP_FilterCoeff_Type SigmaDSP_CalcFilterCoeff_AllPassSecondOrder(double freq, double gain, double Q)
        {
            /// Rs = 1 / (2 * w0 * Q)
            /// Parameters

            ///w = ws / fs
            double w = 2 * Math.PI * freq / DSP_SAMPLE_RATE;
            /// sn = sin(w)
            double sn = Math.Sin(w);
            /// cs = cos(w)
            double cs = Math.Cos(w);
            /// alpha =  sin / (2Q) 
            double alpha = sn / (2 * Q);
            /// g = 10^(Vdb / 20)
            double gainFactor = Math.Pow(10, gain / 20);

            double A = (1 + alpha);
            double b0 = ((1 - alpha))*gainFactor / A;
            double b1 = -2 * cs * gainFactor / A;
            double b2 = ((1 + alpha)) * gainFactor / A;
            double a1 = -2 * cs / A;
            double a2 = (1 - alpha) / A;
            return new SigmaDSP_FilterCoeff_Type()
            {
                B0 = b0,
                B1 = b1,
                B2 = b2,
                A0 = 1,
                A1 = a1,
                A2 = a2
            };
        }
    }
}
