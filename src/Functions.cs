using System;
using System.Linq;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace FenbeZo
{
    /// <summary>
    /// The automation add-in that ThisAddIn registers. Excel calls the worksheet functions through
    /// ISplineFunctions; each hands on to CubicSpline.
    /// </summary>
    [ComVisible(true)]
    [ProgId("FenbeZo.Functions")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Functions : ISplineFunctions
    {
        private delegate void OnePoint(double[] x, double[] y, double inputVal, out VarResult result);
        private delegate void ManyPoints(double[] x, double[] y, double[] inputVal, out VarResult[] result);

        public object Cubic_Spline(Excel.Range sourceData_X, Excel.Range sourceData_Y, object input)
        {
            return Evaluate(CubicSpline.Cubic_Spline, CubicSpline.Cubic_Spline, sourceData_X, sourceData_Y, input);
        }

        public object Linear_Interp(Excel.Range sourceData_X, Excel.Range sourceData_Y, object input)
        {
            return Evaluate(CubicSpline.Linear_Interp, CubicSpline.Linear_Interp, sourceData_X, sourceData_Y, input);
        }

        /// <summary>
        /// One input value gives one result. Several, as a Range or an array, give one result per
        /// value in the input's shape, unless the data cannot be prepared: then its error comes
        /// back once.
        /// </summary>
        private static object Evaluate(OnePoint one, ManyPoints many, Excel.Range x, Excel.Range y, object input)
        {
            double[] xs = Values(x.Value2), ys = Values(y.Value2);
            var range = input as Excel.Range;
            if (range != null) input = range.Value2;
            var cells = input as object[,];
            if (cells == null)
            {
                VarResult result;
                one(xs, ys, Convert.ToDouble(input), out result);
                return ToCell(result);
            }

            VarResult[] results;
            many(xs, ys, Values(cells), out results);
            if (results.Length < cells.Length) return ToCell(results[0]);
            int columns = cells.GetLength(1);
            var shaped = new object[cells.GetLength(0), columns];
            for (int i = 0; i < results.Length; ++i)
            {
                shaped[i / columns, i % columns] = ToCell(results[i]);
            }
            return shaped;
        }

        /// <summary>
        /// A cell's value, or all cells' values in order.
        /// </summary>
        private static double[] Values(object value2)
        {
            var cells = value2 as Array ?? new[] { value2 };
            return cells.Cast<object>().Select(Convert.ToDouble).ToArray();
        }

        private static object ToCell(VarResult result)
        {
            return String.IsNullOrEmpty(result.Error) ? (object)result.Val : result.Error;
        }
    }
}
