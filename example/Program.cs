// Plays Excel's part for the add-in, with the stand-in in stubs/: starts FenbeZo as the VSTO
// runtime would, calls one worksheet function as a formula would, then shuts the add-in down.
// Usage: Example FUNCTION X-VALUES Y-VALUES INPUTS, each list comma-separated.
using System;
using System.ComponentModel.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace FenbeZo.Example
{
    public static class Program
    {
        public const string AddInName = "FenbeZo.Functions";

        public static void Main(string[] args)
        {
            var excel = new Application();
            IEntryPoint addIn = Start(excel);
            AddIn functions = excel.AddIns[AddInName];
            Console.WriteLine("workbooks open: " + excel.Workbooks.Count);
            Console.WriteLine(AddInName + " installed: " + functions.Installed);
            if (functions.Installed && args.Length == 4)
            {
                Call(functions.Object, args[0], Parse(args[1]), Parse(args[2]), args[3]);
            }
            addIn.OnShutdown();
            Console.WriteLine(AddInName + " installed: " + functions.Installed);
        }

        /// <summary>
        /// Constructs ThisAddIn with a service provider that serves Excel, and runs its start.
        /// </summary>
        public static IEntryPoint Start(Application excel)
        {
            var services = new ServiceContainer();
            services.AddService(typeof(Application), excel);
            IEntryPoint addIn = new ThisAddIn(new ApplicationFactory(), services);
            addIn.Initialize();
            addIn.InitializeDataBindings();
            addIn.FinishInitialization();
            return addIn;
        }

        /// <summary>
        /// Calls the function by name, as Excel does: one input as a number, several as a Range.
        /// </summary>
        private static void Call(object functions, string name, double[] x, double[] y, string inputList)
        {
            string[] inputs = inputList.Split(',');
            double[] values = Parse(inputList);
            object input = values.Length == 1 ? (object)values[0] : new Range(values);
            object result = functions.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, functions,
                new object[] { new Range(x), new Range(y), input });
            var results = result as Array;
            if (values.Length > 1 && results == null)
            {
                Console.WriteLine(name + " = " + result);
                return;
            }
            object[] each = results == null ? new[] { result } : results.Cast<object>().ToArray();
            for (int i = 0; i < inputs.Length; ++i)
            {
                Console.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0}({1}) = {2:R}", name, inputs[i], each[i]));
            }
        }

        private static double[] Parse(string list)
        {
            return list.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
