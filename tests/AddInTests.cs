using System;
using Microsoft.Office.Interop.Excel;
using Xunit;
using Program = FenbeZo.Example.Program;

namespace FenbeZo.Tests
{
    public class AddInTests
    {
        /// <summary>
        /// The text the functions return when the X and Y ranges differ in length.
        /// </summary>
        private const string Mismatch = "Number of input points does not match number of output points.";

        [Fact]
        public void StartupOpensWorkbookAndInstallsFunctionsShutdownUninstalls()
        {
            var excel = new Application();
            var addIn = Program.Start(excel);
            Assert.Equal(1, excel.Workbooks.Count);
            Assert.True(excel.AddIns[Program.AddInName].Installed);

            addIn.OnShutdown();
            Assert.False(excel.AddIns[Program.AddInName].Installed);
        }

        [Fact]
        public void StartupKeepsOpenWorkbookAndListedAddIn()
        {
            var excel = new Application();
            excel.Workbooks.Add(Type.Missing);
            excel.AddIns.Add(Program.AddInName, Type.Missing);
            Program.Start(excel);
            Assert.Equal(1, excel.Workbooks.Count);
            Assert.True(excel.AddIns[Program.AddInName].Installed);
        }

        /// <summary>
        /// Gives the object Excel would call formulas on, taken from the add-in list after
        /// start-up.
        /// </summary>
        private static ISplineFunctions StartFunctions()
        {
            var excel = new Application();
            Program.Start(excel);
            return (ISplineFunctions)excel.AddIns[Program.AddInName].Object;
        }

        [Fact]
        public void CubicSplineThroughRegisteredFunctions()
        {
            ISplineFunctions functions = StartFunctions();
            var cubes = new Range(0, 1, 8, 27, 64);
            var results = (object[,])functions.Cubic_Spline(new Range(0, 1, 2, 3, 4), cubes, new Range(0.5, 2.5, 4, 5));
            // Row 3 is the knot at x = 4 and comes back as exactly 64. Row 4 asks for x = 5, past
            // the last knot.
            Assert.Equal(new object[,] { { 0.098214285714285754 }, { 15.330357142857142 }, { 64.0 }, { 101.0 } }, results);

            // The X data is unsorted and repeats 2, and the function still returns values.
            var unsorted = (object[,])functions.Cubic_Spline(new Range(2, 1, 2, 3), new Range(4, 3, 6, 9), new Range(2.5, 3));
            Assert.Equal(new object[,] { { 6.8125 }, { 9.0 } }, unsorted);
            // A plain number takes the single-value path and must match row 2 of the Range call
            // above.
            Assert.Equal(15.330357142857142, functions.Cubic_Spline(new Range(0, 1, 2, 3, 4), cubes, 2.5));
            // With three X and two Y values, the error comes back once as a string, not as a 2 x 1
            // array.
            Assert.Equal(Mismatch, functions.Cubic_Spline(new Range(1, 2, 3), new Range(1, 2), new Range(1, 2)));
        }

        [Fact]
        public void LinearInterpThroughRegisteredFunctions()
        {
            ISplineFunctions functions = StartFunctions();
            var results = (object[,])functions.Linear_Interp(new Range(2, 1, 2, 3), new Range(4, 3, 6, 9), new Range(2.5, 0));
            Assert.Equal(new object[,] { { 7.0 }, { 1.0 } }, results);
            // 2.5 lies between (2, 8) and (3, 27), so the result is 8 + 0.5 * 19 = 17.5.
            Assert.Equal(17.5, functions.Linear_Interp(new Range(0, 1, 2, 3, 4), new Range(0, 1, 8, 27, 64), 2.5));
            Assert.Equal(Mismatch, functions.Linear_Interp(new Range(1, 2, 3), new Range(1, 2), new Range(1, 2)));
            // Two copies of x = 1 leave a single distinct point, which is too few to interpolate.
            Assert.Equal("Error: Not enough unique points in your dataset",
                functions.Linear_Interp(new Range(1, 1), new Range(2, 3), new Range(1, 2)));
        }

        [Fact]
        public void CubicSplineThroughTwoPointsIsTheirLine()
        {
            VarResult[] results;
            // Through (1, 1) and (2, 2) the spline is y = x, including at 3, which lies past the
            // data.
            CubicSpline.Cubic_Spline(new double[] { 1, 2 }, new double[] { 1, 2 }, new double[] { 1.5, 2, 3 }, out results);
            Assert.Equal(new[] { 1.5, 2, 3 }, Array.ConvertAll(results, r => r.Val));
        }
    }
}
