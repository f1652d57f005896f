/*
 * Declares a COM-visible interface under a fixed GUID with two functions that take x and y Excel
 * ranges and an input passed as a VARIANT, and return a VARIANT.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices; // Needed for COM Visible and GUID attributes

namespace FenbeZo
{
    [ComVisible(true)]
    [Guid("5B27E2BD-CAD7-4cce-9128-4FD0D561CB1C")]
    public interface ISplineFunctions
    { 
        [return: MarshalAs(UnmanagedType.Struct)]
        object Cubic_Spline(Excel.Range sourceData_X, Excel.Range sourceData_Y, 
            [MarshalAs(UnmanagedType.Struct)] object input);

        [return: MarshalAs(UnmanagedType.Struct)]
        object Linear_Interp(Excel.Range sourceData_X, Excel.Range sourceData_Y,
            [MarshalAs(UnmanagedType.Struct)]object input);
    }
}
