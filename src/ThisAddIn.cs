/*
 * Defines the per-point result type and the add-in's startup and shutdown handling. At startup the
 * automation add-in is registered by its ProgId and marked installed; at shutdown it is marked
 * uninstalled.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using System.Windows.Forms;

namespace FenbeZo
{
    /// <summary>
    /// Holds either a value or an error message; when unset, Val is 0 and Error is null.
    /// </summary>
    public struct VarResult
    {
        public double Val;
        public string Error;
    }

    public partial class ThisAddIn
    {
        string addinProgId = "FenbeZo.Functions";
        public object missing = Type.Missing;
        
        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            // Opens a blank workbook when none is open, before the AddIns collection is used.
            if (Application.Workbooks.Count == 0)
            {
                Application.Workbooks.Add(missing);
            }

            //If the add-in registration does not exist, register it.
            try
            {
                Application.AddIns.Add(addinProgId, missing);
            }
            catch
            {
                //Add-in already registered
            }
            // Each step swallows its own failure, so Installed is still set when Add throws.
            try
            {
                Application.AddIns[addinProgId].Installed = true;
            }
            catch
            {
            }
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            try
            {
                Application.AddIns[addinProgId].Installed = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called from FinishInitialization; hooks up the two handlers.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }
    }
}
