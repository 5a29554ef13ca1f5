/*
 * Entry point that gives the shared solution host the L6574 engine name and factories that build
 * L6574Solution objects from files or XML.
 */
using System;
using LightingExplorer;
using System.Xml;

namespace DaldeNia
{
    internal class Program : MainProcContext
    {
        protected override string Engine { get { return "L6574.exe"; } }

        protected override LightingSolution CreateSolution(string fileName) { return new L6574Solution(fileName); }
        protected override LightingSolution CreateSolution(XmlNode xml) { return new L6574Solution(xml); }

        /// <summary>
        /// STAThread puts the main thread in a single-threaded apartment, which Windows UI and COM
        /// components need.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            CreateAndShowSolution(args, new Program());
        }
    }
}
