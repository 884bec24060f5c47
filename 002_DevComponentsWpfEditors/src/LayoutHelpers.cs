/*
 * Layout helpers for doubles and sizes: a near-zero test, and a step that turns unbounded
 * (positive infinity) measure sizes into zero.
 */
using System;
using System.Windows;

namespace DevComponents.WpfEditors
{
    internal class LayoutHelpers
    {	
	    public static bool IsZero(double value) 
        {
            // The threshold is ten times double epsilon, so rounding residue such as 1e-16 counts
            // as zero.
            return Math.Abs(value) < 2.2204460492503131E-15;
        }
	
	    public static void NormalizeMeasureBounds(ref Size arrangeBounds)
	    {
		    // Only positive infinity is replaced; NaN and finite values pass through unchanged.
		    if (double.IsPositiveInfinity(arrangeBounds.Width))
		    {
			    arrangeBounds.Width = 0;
		    }
		    if (double.IsPositiveInfinity(arrangeBounds.Height))
		    {
			    arrangeBounds.Height = 0;
		    }
	    }
    }
}
