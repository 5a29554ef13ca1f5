/*
 * Hooks the L6569 solution into the shared main-procedure context by naming its engine and
 * creating solutions from a file name or an XML node; Main passes the command-line arguments to
 * CreateAndShowSolution.
 */
using System;
using System.Windows.Forms;
using LightingExplorer;
using System.Xml;

namespace NormeLio
{
    class Program : MainProcContext
    {
        protected override string Engine
        {
            get
            {
                return "L6569.exe";
            }
        }
        protected override LightingSolution CreateSolution(string fileName)
        {
            return new L6569Solution(fileName);
        }
        protected override LightingSolution CreateSolution(XmlNode xml)
        {
            return new L6569Solution(xml);
        }
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            CreateAndShowSolution(args, new Program());
        }
    }
}
