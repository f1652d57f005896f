/*
 * Computes natural cubic spline and piecewise linear interpolation of sampled points at requested
 * x values, giving a value or an error message for each requested value. The static entry points
 * build a fresh instance and call PrepInputVals. PrepInputVals checks the lengths and, if x is not
 * strictly increasing, sorts the points by x and averages the y values that share an x. The
 * prepared arrays are held in _x and _y. GetPointVal or GetPointValLinInterp then evaluates each
 * requested value, and their error strings go into the matching VarResult. Scalar overloads wrap
 * the array versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenbeZo
{
    public class CubicSpline
    {
        /// <summary>
        /// Prepared, strictly increasing x values, set only by a successful PrepInputVals; in the
        /// already ordered case this is the passed array itself rather than a copy.
        /// </summary>
        private double[] _x;
        private double[] _y;
        
        public static void Cubic_Spline(double[] sourceData_x, double[] sourceData_y, double[] inputVal, out VarResult[] result) 
        {
            CubicSpline mySpline = new CubicSpline();
            string prepDatRes = mySpline.PrepInputVals(ref sourceData_x, ref sourceData_y);
            // On a preparation failure the result is a one-element array with the message in Error
            // and Val left at 0, however many values were requested.
            if (!String.IsNullOrEmpty(prepDatRes))
            {
                result = new VarResult[1];
                result[0].Error = prepDatRes;
                return;
            }

            // Shared across iterations; the evaluators write it only on success, so an element
            // with an error keeps Val at 0.
            double resVal = 0.0;
            VarResult[] resVals = new VarResult[inputVal.Length];

            for (int i = 0; i < inputVal.Length; ++i)
            {
                string res = mySpline.GetPointVal(inputVal[i], ref resVal);

                if (String.IsNullOrEmpty(res))
                {
                    resVals[i].Val = resVal;
                }
                else
                {
                    resVals[i].Error = res;
                }
            }
            result = resVals; 
        }

        /// <summary>
        /// Wraps the value in a one-element array; element 0 holds either the evaluated point or
        /// the preparation error, so val[0] always exists.
        /// </summary>
        public static void Cubic_Spline(double[] sourceData_x, double[] sourceData_y, double inputVal, out VarResult result)
        {
            double[] inpVal = new double[] { inputVal };
            VarResult[] val;

            Cubic_Spline(sourceData_x, sourceData_y, inpVal, out val);
            result = val[0];   
        }

        public static void Linear_Interp(double[] sourceData_x, double[] sourceData_y, double[] inputVal, out VarResult[] result)
        {
            CubicSpline mySpline = new CubicSpline();
            string prepDatRes = mySpline.PrepInputVals(ref sourceData_x, ref sourceData_y);
            if (!String.IsNullOrEmpty(prepDatRes))
            {
                result = new VarResult[1];
                result[0].Error = prepDatRes;
                return;
            }

            double resVal = 0.0;
            VarResult[] resVals = new VarResult[inputVal.Length];

            for (int i = 0; i < inputVal.Length; ++i)
            {
                string res = mySpline.GetPointValLinInterp(inputVal[i], ref resVal);

                if (String.IsNullOrEmpty(res))
                {
                    resVals[i].Val = resVal;
                }
                else
                {
                    resVals[i].Error = res;
                }
            }
            result = resVals;
        }

        public static void Linear_Interp(double[] sourceData_x, double[] sourceData_y, double inputVal, out VarResult result)
        {
            double[] inpVal = new double[] { inputVal };
            VarResult[] val;
            Linear_Interp(sourceData_x, sourceData_y, inpVal, out val);
            result = val[0]; 
        }


        private double[] X{get {return _x;}}
        private double[] Y { get { return _y; } }

            
        /// <summary>
        /// Fails on mismatched lengths before any reordering; ref lets OrderAndAvg swap in new
        /// arrays, which are then stored as _x and _y.
        /// </summary>
        private string PrepInputVals(ref double[] x, ref double[] y)
        {
            if(x.Length != y.Length)
            {
                return "Number of input points does not match number of output points.";
            }
            
            string res = OrderAndAvg(ref x, ref y);
            
            if(String.IsNullOrEmpty(res))
            {
                _x = x;
                _y = y;
            }
            return res;
        }

        /// <summary>
        /// Leaves the arrays untouched when x is strictly increasing, which includes zero or one
        /// points; such short inputs pass here, but every later lookup reports the points as not
        /// set.
        /// </summary>
        private string OrderAndAvg(ref double[] x, ref double[] y)
        {
            bool ordered = true;
            for (int i = 1; i < x.Length; ++i)
            {
                // Equal neighbours also count as unordered, so duplicate x values always take the
                // averaging path.
                if (x[i] <= x[i - 1])
                {
                    ordered = false;
                }
            }

            if (ordered) return string.Empty;

            // Keys stay ascending, which gives the sorted x order, and each list gathers every y
            // seen at that x; e.g. x={3,1,3}, y={4,2,6} becomes x={1,3}, y={2,5}.
            var newMap = new SortedDictionary<double, List<double>>();

            for (int i = 0; i < x.Length; ++i)
            {
                if (newMap.ContainsKey(x[i]))
                {
                    newMap[x[i]].Add(y[i]);
                }
                else
                {
                    var newList = new List<double>();
                    newList.Add(y[i]);
                    newMap.Add(x[i], newList);
                }
            }

            // Fewer than two distinct x values leave no interval to interpolate over.
            if (newMap.Count < 2)
            {
                return "Error: Not enough unique points in your dataset";
            }
            var xNew = new double[newMap.Count];
            var yNew = new double[newMap.Count];

            var keys = newMap.Keys.ToArray();
            var vals = newMap.Values.ToArray();

            for (int i = 0; i < newMap.Count; ++i)
            {
                xNew[i] = keys[i];
                yNew[i] = GetAvg(vals[i]);
            }

            x = xNew;
            y = yNew;
            return string.Empty;
        }

        /// <summary>
        /// Plain mean; each list holds at least one value, because a list is only created together
        /// with its first y.
        /// </summary>
        private double GetAvg(List<double> lst)
        {
            double val = 0.0;
            double ct = 0.0;
            for (int i = 0; i < lst.Count; ++i)
            {
                val += lst[i];
                ct += 1.0;
            }
            return val / ct;
        }


        /// <summary>
        /// Solves for the second derivatives anew on every call, then evaluates the spline on the
        /// interval around v; returns an empty string on success.
        /// </summary>
        private string GetPointVal(double v, ref double res)
        {
            // Catches the zero- and one-point inputs that PrepInputVals lets through.
            if (X == null || Y == null || X.Length < 2 || Y.Length < 2)
            {
                return "Input data points not set yet";
            }

            int n = X.Length;
            double Sig;
            double p;
            double highWeight;
            double lowWeight;
            double la;
            
            var u = new double[n-1];
            var yPP = new double[n];

            // With these zeros, back substitution gives yPP[0] = 0 * yPP[1] + 0, so the left end's
            // second derivative is zero, as at the right end.
            yPP[0] = 0.0;
            u[0] = 0.0;
            // Forward elimination of the tridiagonal system for the inner points. yPP keeps the
            // elimination factors and u the reduced right-hand side. X must be strictly
            // increasing, or these divisions hit zero.
            for (int i = 1; i < n - 1; ++i)
            {
                Sig = (X[i] - X[i - 1]) / (X[i + 1] - X[i - 1]);
                p = Sig * yPP[i - 1] + 2.0;

                yPP[i] = (Sig - 1.0) / p;
                u[i] = (Y[i + 1] - Y[i]) / (X[i + 1] - X[i]) - (Y[i] - Y[i - 1]) / (X[i] - X[i - 1]);
                u[i] = (6 * u[i] / (X[i + 1] - X[i - 1]) - Sig * u[i - 1]) / p;
            }

            // Zero right-end values make yPP[n-1] zero, the right end's second derivative.
            Sig = 0.0; la = 0.0;
            yPP[n - 1] = (la - Sig * u[n - 2]) / (Sig * yPP[n - 2] + 1.0);

            // Back substitution turns yPP into the second derivative at every point.
            for (int i = n - 1; i >= 1; --i)
            {
                yPP[i - 1] = yPP[i - 1] * yPP[i] + u[i - 1];
            }

            // Bisection for the interval holding v. mid is pushed above low, so low moves up
            // whenever X[mid] <= v. The loop ends with high = low + 1, and values outside the data
            // fall into an end interval and are extrapolated from it.
            int low = 0,  mid = 0, high = n-1;
            double width;
            int range = high - low;
            mid = low + (high - low) / 2;
            if (mid == low) mid = low + 1;
            while (range > 1)
            {
                if (X[mid] > v)
                {
                    high = mid;
                }
                else
                {
                    low = mid;
                }
                range = high - low;
                mid = low + (high - low) / 2;
                if (mid == low) mid = low + 1;

            }

            // End weights, e.g. X[low]=1, X[high]=3, v=2 gives lowWeight=0.5 and highWeight=0.5.
            width = X[high] - X[low];
            lowWeight = (X[high] - v) / width;
            highWeight = (v - X[low]) / width;

            // At v = X[low] the weights are 1 and 0 and both cubic terms vanish, giving Y[low].
            // Outside the data the weights leave [0,1], e.g. X[low]=1, X[high]=3, v=4 gives
            // lowWeight=-0.5 and highWeight=1.5.
            res = lowWeight * Y[low] + highWeight * Y[high] + ((Math.Pow(lowWeight, 3.0) - lowWeight) * yPP[low] + (Math.Pow(highWeight, 3.0) - highWeight) * yPP[high]) * Math.Pow(width, 2) / 6.0;
            
            return string.Empty;
        }
        
        /// <summary>
        /// Uses the same prepared points but no second derivatives; the search narrows to adjacent
        /// indices low and high.
        /// </summary>
        private string GetPointValLinInterp(double v, ref double res)
        {
            if (X == null || Y == null || X.Length < 2 || Y.Length < 2)
            {
                return "Input data points not set yet";
            }

            int n = X.Length;
            int low = 0, high = n - 1;
            int mid;
            double mV;

            do
            {
                //binary search
                mid = low + (high - low) / 2;
                mV = X[mid];

                if (mV > v)
                {
                    high = mid;
                    // These clamps keep low and high at least one apart, so with two points the
                    // loop stops after one pass with low=0 and high=1.
                    if (high < low + 1) high = low + 1;
                }
                else
                {
                    low = mid;
                    if (low > high - 1) low = high - 1;
                }

            } while (high - low > 1);

            double xlo = X[low];
            double xhi = X[high];

            // Exact matches return the stored y; otherwise the line through the two ends is used,
            // also beyond the data. E.g. X 1 and 3, Y 2 and 6, v=2 gives f=0.5 and a result of 4.
            if (v == xlo)
            {
                res = Y[low];
            }
            else if (v == xhi)
            {
                res = Y[high];
            }
            else
            {
                double f = (v - xlo) / (xhi - xlo);
                res = Y[low] + (Y[high] - Y[low]) * f;
            }

            return string.Empty;
        }
    }
}
