/*
 * Turns a filter family letter, slope and corner frequency into a plotted magnitude response. The
 * public method asks the SigmaDSP instance for one or more section coefficient sets. Each set goes
 * through the same private chain (forwarder, range manager, sampler, magnitude, polynomial
 * evaluation) and becomes a list of {frequency, dB} points. Cascaded sections are combined by
 * adding their dB values point by point, because multiplying linear magnitudes is the same as
 * adding their logarithms. This index-wise adding works because the sample grid depends only on
 * fixed constants, so every section's list has the same length and frequencies.
 */
using System;

namespace RallaRex
{
    class FilterHelper
    {
        /// <summary>
        /// Used below as the floor that replaces an infinite dB magnitude, so a response that
        /// reaches exactly zero still plots as -24 instead of negative infinity.
        /// </summary>
        public const int POINTSPATH_Y_MAG_START = -24;
        public const int POINTSPATH_Y_MAG_END = 24;

        /// <summary>
        /// Only coefficient calculations go through this instance; all sampling and magnitude work
        /// happens in this class.
        /// </summary>
        SigmaDSP sigmadsp = new SigmaDSP();

        /// <summary>
        /// Picks sections by family and slope, samples each section separately, then sums their dB
        /// columns while taking frequencies from the first list. The family is upper-cased, so "b"
        /// and "B" match, and a null string throws on ToUpper. An unlisted family, or a slope not
        /// listed for its family, falls through the switches and returns an empty list.
        /// </summary>
        public System.Collections.Generic.List<double[]> dataPoints_generate_nthOrderFilter_HighLowPass(string filterFamily, int slope, double freq, double gain, bool highPassFlag)
        {
            SigmaDSP_FilterCoeff_Type coeffSrc, coeffDst, coeffSrc2, coeffDst2, coeffSrc3, coeffDst3;
            coeffSrc = default(SigmaDSP_FilterCoeff_Type); ; coeffDst = default(SigmaDSP_FilterCoeff_Type);
            coeffSrc2 = default(SigmaDSP_FilterCoeff_Type); ; coeffDst2 = default(SigmaDSP_FilterCoeff_Type);
            coeffSrc3 = default(SigmaDSP_FilterCoeff_Type); ; coeffDst3 = default(SigmaDSP_FilterCoeff_Type);

            System.Collections.Generic.List<double[]> sampleSrcs = new System.Collections.Generic.List<double[]>();
            System.Collections.Generic.List<double[]> sampleSrcs1 = new System.Collections.Generic.List<double[]>();
            System.Collections.Generic.List<double[]> sampleSrcs2 = new System.Collections.Generic.List<double[]>();
            System.Collections.Generic.List<double[]> sampleSrcs3 = new System.Collections.Generic.List<double[]>();
            System.Collections.Generic.List<double[]> sampleSrcs4 = new System.Collections.Generic.List<double[]>();
            switch (filterFamily.ToUpper())
            {
                case "B":
                    switch (slope)
                    {
                        case 6:         //1:  Butterworth 1st Order
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthFirstOrder(freq, gain, highPassFlag);
                            sampleSrcs = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            break;

                        case 12:        //2:  Butterworth 2nd Order
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthSecondOrder(freq, gain, highPassFlag);
                            sampleSrcs = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            break;

                        case 18:        //3:  Butterworth 3rd Order
                            //Cascade a lp/hp 1st order Butterworth filter together with a 3rd order Butterworth filter
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthFirstOrder(freq, gain, highPassFlag);
                            // A first-order section followed by the HigherOrder section for
                            // arguments 3, 0. At each frequency the result is their dB sum, e.g.
                            // sections at -3 dB and -5 dB give -8 dB.
                            coeffDst = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(freq, gain, 3, 0, highPassFlag);
                            sampleSrcs1 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            sampleSrcs2 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst);
                            // Index i is the same frequency in both lists because both were
                            // sampled on the identical grid.
                            for (int i = 0; i < sampleSrcs1.Count; i++)
                            {
                                sampleSrcs.Add(new double[] { sampleSrcs1[i][0], sampleSrcs1[i][1] + sampleSrcs2[i][1] });
                            }
                            break;

                        case 24:        //4:  Butterworth 4th Order
                            //Cascade a lp/hp 2nd order Butter filter together with a 2nd order Butterworth filter
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(freq, gain, 4, 0, highPassFlag);
                            // The two HigherOrder calls differ only in the fourth argument (0,
                            // then 1), and they are combined in dB the same way as the slope 18
                            // case.
                            coeffDst = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(freq, gain, 4, 1, highPassFlag);
                            sampleSrcs1 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            sampleSrcs2 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst);
                            for (int i = 0; i < sampleSrcs1.Count; i++)
                            {
                                sampleSrcs.Add(new double[] { sampleSrcs1[i][0], sampleSrcs1[i][1] + sampleSrcs2[i][1] });
                            }
                            break;
                    }
                    break;

                case "S":
                    switch (slope)
                    {
                        case 12:        //5:  Bessel 2nd Order
                            double f1_bessel2;
                            // The corner frequency is scaled by a fixed factor before the
                            // coefficient call: divided for high-pass, multiplied for low-pass.
                            // With freq 1000, low-pass passes 1273.6 and high-pass passes about
                            // 785.2.
                            if (highPassFlag) { f1_bessel2 = freq / 1.2736; }
                            else { f1_bessel2 = freq * 1.2736; }

                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_BesselSecondOrder(f1_bessel2, gain, highPassFlag);
                            sampleSrcs = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            break;

                        case 18:        //6:  Bessel 3rd Order
                            double f1_bessel3_1, f2_bessel3_1;
                            // Each section gets its own scaled frequency, again divided for
                            // high-pass and multiplied for low-pass. With freq 1000 low-pass, the
                            // sections are computed at 1506.9 and 1760.7.
                            if (highPassFlag)
                            { f1_bessel3_1 = freq / 1.5069; f2_bessel3_1 = freq / 1.7607; }
                            else
                            { f1_bessel3_1 = freq * 1.5069; f2_bessel3_1 = freq * 1.7607; }
                            //Cascade a lp/hp 1st order Butterworth filter together with a 2nd order Bessel filter
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthFirstOrder(f1_bessel3_1, gain, highPassFlag);
                            coeffDst = sigmadsp.SigmaDSP_CalcFilterCoeff_BesselSecondOrder(f2_bessel3_1, gain, highPassFlag);
                            sampleSrcs1 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            sampleSrcs2 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst);
                            for (int i = 0; i < sampleSrcs1.Count; i++)
                            {
                                sampleSrcs.Add(new double[] { sampleSrcs1[i][0], sampleSrcs1[i][1] + sampleSrcs2[i][1] });
                            }
                            break;

                        case 24:        //7:  Bessel 4th Order
                            double f1_bessel4_1, f2_bessel4_1;
                            // Two Bessel-named sections at different scaled frequencies. With freq
                            // 1000 high-pass they get about 591.3 and 524.4.
                            if (highPassFlag)
                            { f1_bessel4_1 = freq / 1.6913; f2_bessel4_1 = freq / 1.9071; }
                            else
                            { f1_bessel4_1 = freq * 1.6913; f2_bessel4_1 = freq * 1.9071; }
                            //Cascade a lp/hp 2nd order Bessel filter together with a 2nd order Bessel filter
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_BesselSecondOrder(f1_bessel4_1, gain, highPassFlag);
                            coeffDst = sigmadsp.SigmaDSP_CalcFilterCoeff_BesselSecondOrder(f2_bessel4_1, gain, highPassFlag);
                            sampleSrcs1 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            sampleSrcs2 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst);
                            for (int i = 0; i < sampleSrcs1.Count; i++)
                            {
                                sampleSrcs.Add(new double[] { sampleSrcs1[i][0], sampleSrcs1[i][1] + sampleSrcs2[i][1] });
                            }

                            break;
                    }
                    break;

                case "L":
                    switch (slope)
                    {
                        case 12:        //9:  L-R Crossover 4th
                            //Cascade a lp/hp 1st order Butterworth filter together with a 1st order Butterworth filter
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthFirstOrder(freq, gain, highPassFlag);
                            // Both sections are identical, so the result is exactly twice the dB
                            // of one first-order section, e.g. a section at -3 dB gives -6 dB.
                            coeffDst = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthFirstOrder(freq, gain, highPassFlag);
                            sampleSrcs1 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            sampleSrcs2 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst);
                            for (int i = 0; i < sampleSrcs1.Count; i++)
                            {
                                sampleSrcs.Add(new double[] { sampleSrcs1[i][0], sampleSrcs1[i][1] + sampleSrcs2[i][1] });
                            }
                            break;

                        case 24:        //10: L-R Crossover 8th
                            //Cascade a lp/hp 2nd order Butterworth filter together with a 2nd order Butterworth filter
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthSecondOrder(freq, gain, highPassFlag);
                            // Two identical second-order sections, so the response is twice the
                            // "B" slope 12 response in dB.
                            coeffDst = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthSecondOrder(freq, gain, highPassFlag);
                            sampleSrcs1 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            sampleSrcs2 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst);
                            for (int i = 0; i < sampleSrcs1.Count; i++)
                            {
                                sampleSrcs.Add(new double[] { sampleSrcs1[i][0], sampleSrcs1[i][1] + sampleSrcs2[i][1] });
                            }
                            break;

                        case 36:        //11: L-R Linkwitz-Riley 6th
                            //Cascade a lp/hp 3rd order Butterworth filter together with a lp/hp 1st order Butterworth filter
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(freq, gain, 3, 0, highPassFlag);
                            // The four sections form two identical pairs, so the summed dB is
                            // twice the "B" slope 18 response (HigherOrder 3, 0 plus first order).
                            coeffDst = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthFirstOrder(freq, gain, highPassFlag);
                            coeffSrc2 = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(freq, gain, 3, 0, highPassFlag);
                            coeffDst2 = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthFirstOrder(freq, gain, highPassFlag);
                            sampleSrcs1 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            sampleSrcs2 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst);
                            sampleSrcs3 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc2);
                            sampleSrcs4 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst2);
                            for (int i = 0; i < sampleSrcs1.Count; i++)
                            {
                                sampleSrcs.Add(new double[] { sampleSrcs1[i][0], sampleSrcs1[i][1] + sampleSrcs2[i][1] + sampleSrcs3[i][1] + sampleSrcs4[i][1] });
                            }
                            break;

                        case 48:        //12: L-R Linkwitz-Riley 8th
                            //Cascade a lp/hp 4th order Butterworth filter together with a lp/hp second order Butterworth filter
                            coeffSrc = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(freq, gain, 4, 0, highPassFlag);
                            // Again two identical pairs, giving twice the "B" slope 24 response
                            // (HigherOrder 4, 0 plus 4, 1) in dB.
                            coeffDst = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(freq, gain, 4, 1, highPassFlag);
                            coeffSrc2 = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(freq, gain, 4, 0, highPassFlag);
                            coeffDst2 = sigmadsp.SigmaDSP_CalcFilterCoeff_ButterworthHigherOrder(freq, gain, 4, 1, highPassFlag);
                            sampleSrcs1 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc);
                            sampleSrcs2 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst);
                            sampleSrcs3 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffSrc2);
                            sampleSrcs4 = coef_generateFilter3MagPhaseSamplesFromCoeff(coeffDst2);
                            for (int i = 0; i < sampleSrcs1.Count; i++)
                            {
                                sampleSrcs.Add(new double[] { sampleSrcs1[i][0], sampleSrcs1[i][1] + sampleSrcs2[i][1] + sampleSrcs3[i][1] + sampleSrcs4[i][1] });
                            }
                            break;

                    }
                    break;



                default:
                    break;
            }

            return sampleSrcs;
        }


        /// <summary>
        /// Forwards to the range manager and returns its list unchanged.
        /// </summary>
        private System.Collections.Generic.List<double[]> coef_generateFilter3MagPhaseSamplesFromCoeff(SigmaDSP_FilterCoeff_Type coefficients)
        {
            System.Collections.Generic.List<double[]> samples = new System.Collections.Generic.List<double[]>();
            return coef_generateFilter3SamplesFromCoeff_manager(coefficients);
        }

        private System.Collections.Generic.List<double[]> coef_generateFilter3SamplesFromCoeff_manager(SigmaDSP_FilterCoeff_Type coefficients)
        {
            // Samples the section over two adjacent count ranges, 20–5000 and 5001–55000, each
            // stepping by 1% (stepScale 100). Because the sampler plots count / 2, the points
            // cover about 10 Hz to 27.5 kHz.
            int stepScale_lowFreq = 100;
            int stepScale_highFreq = 100;
            System.Collections.Generic.List<double[]> dataPoints_lowerRange = coef_generateFilter3SamplesFromCoeff_generateSamples(coefficients, 5001, 55000, stepScale_highFreq, 0, "500-48kHz");
            System.Collections.Generic.List<double[]> dataPoints_upperRange = coef_generateFilter3SamplesFromCoeff_generateSamples(coefficients, 20, 5000, stepScale_lowFreq, 0, "<15 - 500Hz");

            System.Collections.Generic.List<double[]> combinedPoints = new System.Collections.Generic.List<double[]>();
            // The 20–5000 list goes first, so the combined points run in ascending frequency. The
            // index-wise sums in the public method rely on this order being the same for every
            // section.
            combinedPoints.AddRange(dataPoints_upperRange);
            combinedPoints.AddRange(dataPoints_lowerRange);
            return combinedPoints;
        }


        //generate frequency response sample points based on the supplied coefficients
        private System.Collections.Generic.List<double[]> coef_generateFilter3SamplesFromCoeff_generateSamples(SigmaDSP_FilterCoeff_Type coefficients, int frequencyStartPoint, int frequencyEndPoint,
            int stepScale, double frequencyDecimal, string logText)
        {
            int frequencyStart = frequencyStartPoint;   //min:1
            int frequencyEnd = frequencyEndPoint;       //max:55000
            // The rate used to normalise frequency: evaluating at coefRefFreq cycles per sample
            // corresponds to coefRefFreq × 48000 Hz.
            int FSHz = 48000;

            double coefRefFreq = 0;  // place holder used ratio 0.000 to 0.5
            double sampleY = 0;   // Y-value: magnitude
            System.Collections.Generic.List<double[]> sampleData = new System.Collections.Generic.List<double[]>();
            double displayFreqResult;
            double count = frequencyStart + frequencyDecimal;   //used and incremented variable to identify the next sample point

            // Each pass adds count / stepScale to count, growing it by 1% per step, so points are
            // log-spaced: 20, 20.2, 20.402 and so on. About 555 points reach 5000, and about 241
            // more cover 5001–55000.
            do
            {
                //calculations
                coefRefFreq = count / FSHz * 0.5;    //calculate the w_nT (frequency) value relative to fS (stepScale); can be between [0 to 0.5] for magnitude calculations
                // coefRefFreq is count / 96000, so the plotted frequency works out to count / 2,
                // e.g. count 20 gives 0.000208 cycles per sample and a plotted 10 Hz.
                displayFreqResult = coefRefFreq * FSHz;

                sampleY = coef_generateFilterSamplesFromCoeff_getMagnitude(coefficients, coefRefFreq);   //determines the magnitude

                //incrementer
                count += count / stepScale;     //values determined by the stepScale value
                // The stored point is the one computed before the increment. Because this is a
                // do-while, the start frequency is always sampled, even when it already exceeds
                // frequencyEnd.
                sampleData.Add(new double[] { displayFreqResult, sampleY });

            } while (count <= frequencyEnd);    //do-while the resulted freq value is less or equal to the maximum freq value

            return sampleData;
        }


        //"Evaluate" Digital Biquad Filter using the IIR coefficients
        private double coef_generateFilterSamplesFromCoeff_getMagnitude(SigmaDSP_FilterCoeff_Type coefficients, double coefFreqRef)
        {
            // The numerator B0 + B1·z^-1 + B2·z^-2 and the denominator A0 + A1·z^-1 + A2·z^-2 are
            // both evaluated at z = e^(j2πf), so H is the section's complex response at that
            // normalised frequency.
            double[] numCoeff = { coefficients.B0, coefficients.B1, coefficients.B2 };
            double[] denomCoeff = { coefficients.A0, coefficients.A1, coefficients.A2 };

            System.Numerics.Complex H = System.Numerics.Complex.Divide(coef_evaluateCoefficients(numCoeff, coefFreqRef), coef_evaluateCoefficients(denomCoeff, coefFreqRef));

            // Only |H| is kept; the phase is discarded. 20·log10|H| gives dB, e.g. |H| = 1 gives 0
            // dB and |H| = 0.5 gives about -6.02 dB.
            System.Numerics.Complex results = System.Numerics.Complex.Multiply(20, System.Numerics.Complex.Log10(System.Numerics.Complex.Abs(H)));
            double magnitude = results.Real;
            // Any infinite result, such as |H| = 0 giving negative infinity, is replaced by -24 so
            // the plot gets a finite number.
            if (Double.IsInfinity(magnitude))
            { magnitude = FilterHelper.POINTSPATH_Y_MAG_START; }
            return magnitude;
        }

        /// <summary>
        /// Returns the sum over k of coefficients[k]·e^(-j·2π·k·f), which is the polynomial in z^-1
        /// at z = e^(j2πf). At f = 0 every term is 1, giving the plain sum of coefficients. At f =
        /// 0.5 the terms alternate sign, giving c0 - c1 + c2.
        /// </summary>
        private System.Numerics.Complex coef_evaluateCoefficients(double[] coefficients, double coefFreqRef)
        {
            int M = coefficients.Length;
            System.Numerics.Complex sum = 0 + 0;

            for (int k = 0; k < M; k++)
            {
                System.Numerics.Complex term = System.Numerics.Complex.Exp(new System.Numerics.Complex(0, -k * coefFreqRef * 2 * Math.PI));  //polar conversion
                sum = sum + (coefficients[k] * term);
            }

            return sum;
        }

    }
}
