// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel cannot be had
// here, so these classes keep in memory just what FenbeZo and its example use of it.
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public AddIns AddIns { get; } = new AddIns();
    }

    public class Workbooks
    {
        public int Count { get; private set; }

        public void Add(object Template)
        {
            Count++;
        }
    }

    public class AddIns
    {
        private readonly Dictionary<string, AddIn> listed = new Dictionary<string, AddIn>();

        /// <summary>
        /// Creates the add-in's object from its ProgId, as Excel does. Throws when the add-in is
        /// already listed or no class has that ProgId.
        /// </summary>
        public AddIn Add(string Filename, object CopyFile)
        {
            if (listed.ContainsKey(Filename))
            {
                throw new InvalidOperationException(Filename + " is already listed.");
            }
            var addIn = new AddIn(Interaction.CreateObject(Filename));
            listed.Add(Filename, addIn);
            return addIn;
        }

        /// <summary>
        /// Throws for a name that is not listed.
        /// </summary>
        public AddIn this[object Index]
        {
            get { return listed[(string)Index]; }
        }
    }

    public class AddIn
    {
        public AddIn(object instance)
        {
            Object = instance;
        }

        /// <summary>
        /// The object Excel calls the add-in's worksheet functions on.
        /// </summary>
        public object Object { get; }
        public bool Installed { get; set; }
    }

    /// <summary>
    /// A column of cells holding numbers.
    /// </summary>
    public class Range
    {
        public Range(params double[] cells)
        {
            var column = new object[cells.Length, 1];
            for (int i = 0; i < cells.Length; ++i)
            {
                column[i, 0] = cells[i];
            }
            Value2 = cells.Length == 1 ? column[0, 0] : column;
        }

        /// <summary>
        /// The one cell's value, or all cells' values as a rows x columns array.
        /// </summary>
        public object Value2 { get; }
    }
}
