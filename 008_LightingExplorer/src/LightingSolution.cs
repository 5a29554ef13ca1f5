/*
 * Provides the shared base for lighting solutions: loading and saving solution XML, tracking
 * unsaved changes, and launching the engine executable that opens a solution file. Save writes the
 * Engine property into the root Solution element. OpenSolution reads it back through
 * GetSolutionEngine and starts that executable from the application folder, passing the file path.
 * Derived classes override Load, Save and the stage properties, fill the part and document
 * collections, and call RaisePartsChanged to mark changes. The stage adapters expose delegates or
 * a lamp stage as IStage and IHasInductor, and CircuitPartsMapper attaches part descriptions to
 * BOM parts by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Collections;
using PFC_L6562;
using ProductDefinition;
using Bom_Schematic;

namespace LightingExplorer
{
    /// <summary>
    /// OpenSolution throws this when the engine path resolves outside the application folder; its
    /// own catch turns it into the error message box.
    /// </summary>
    public class UnsupportedSolution : Exception
    {
        public UnsupportedSolution()
        {}
    }

    public abstract class LightingSolution : ILightingSolution
    {
        #region Load from file

        #region Properties

        /// <summary>
        /// This is set only after a successful load or save; while it is empty, Dirty stays true.
        /// </summary>
        string m_fileName;
        public string FileName { get { return m_fileName; } }

        protected ProductDefinition.CProduct m_product;

        public ProductDefinition.CProduct theProduct
        {
            get { return m_product; }
            protected set { m_product = value; }
        }

        protected string m_strImage;
        public string ImageFile { get { return m_strImage; } }

        #endregion//accessors

        /// <summary>
        /// Setting the resolver to null stops the parser from fetching external DTDs or entities.
        /// Load runs before m_fileName is set, so if parsing or Load throws, the previous file name
        /// and dirty state are kept.
        /// </summary>
        public XmlNode LoadFile(string strFileName)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            
            xmldoc.Load(strFileName);

            Load(xmldoc.DocumentElement);
            
            m_fileName = strFileName;
            Dirty = false;
            return xmldoc.DocumentElement;
        }

        /// <summary>
        /// The base version reads only the BallastSpec child into the product; overrides can call
        /// it and then read further nodes.
        /// </summary>
        public virtual void Load(XmlNode xmlSolution)
        {
            theProduct = new ProductDefinition.CProduct(xmlSolution.SelectSingleNode("BallastSpec"));
        }


        #endregion//Load from file

        #region Save to file

        /// <summary>
        /// RaisePartsChanged raises this after Dirty has been set.
        /// </summary>
        public event ProductDefinition.SimpleEventHandler PartsChanged;

        protected bool m_dirtyFlag;

        /// <summary>
        /// With a null or empty name, the user is asked for a path, and the current file name is
        /// offered as the default; cancelling returns false. On UnauthorizedAccessException the
        /// method calls itself with null, so the user is prompted again until a write succeeds or
        /// the dialog is cancelled.
        /// </summary>
        public bool SaveToFile(string strFileName)
        {
            if (string.IsNullOrEmpty(strFileName))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Lumen Ballast Studio - Solutions");

                // The default folder is created so that the dialog can open in it.
                if (!Directory.Exists(saveFileDialog.InitialDirectory))
                    Directory.CreateDirectory(saveFileDialog.InitialDirectory);

                saveFileDialog.Filter = "Lumen Ballast Studio files (*.sld)|*.sld|All files (*.*)|*.*|xml files (*.xml)|*.xml";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;

                if (!string.IsNullOrEmpty(FileName))
                    saveFileDialog.FileName = Path.GetFileName(FileName);

                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return false;

                strFileName = saveFileDialog.FileName;
            }

            XmlNode xmlSolution = Save();

            // Save may return either a document or a node inside one; in both cases the owning
            // document is written.
            XmlDocument xmldoc = xmlSolution is XmlDocument ? (XmlDocument)xmlSolution : xmlSolution.OwnerDocument;
            try
            {
                xmldoc.Save(strFileName);
            }
            catch (UnauthorizedAccessException)
            {
                return SaveToFile(null);
            }

            // This is reached only after a successful write, so the file name and clean state
            // match what is on disk.
            m_fileName = strFileName;
            Dirty = false;
            return true;
        }

        /// <summary>
        /// Each call builds a fresh document whose Solution root carries the Engine attribute that
        /// GetSolutionEngine later reads. The product writes its contents into that element before
        /// the element is attached.
        /// </summary>
        public virtual XmlNode Save()
        {
            XmlDocument xmldoc = new XmlDocument();

            XmlElement xeSolution = xmldoc.CreateElement("Solution");

            xeSolution.SetAttribute("Engine", Engine);

            theProduct.Save(xeSolution);

            xmldoc.AppendChild(xeSolution);
            
            return xeSolution;
        }

        #endregion//Save to file

        #region open file

        /// <summary>
        /// Returns the file path when the engine process was started, or null on cancel, an unknown
        /// format or a launch failure. For example, Engine "X.exe" with the application in C:\App
        /// resolves to C:\App\X.exe, which is started with the quoted file path as its argument.
        /// </summary>
        public static string OpenSolution(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Lumen Ballast Studio - Solutions");

                if (!Directory.Exists(openFileDialog.InitialDirectory))
                    Directory.CreateDirectory(openFileDialog.InitialDirectory);

                openFileDialog.Filter = "Lumen Ballast Studio files (*.sld)|*.sld|All files (*.*)|*.*|xml files (*.xml)|*.xml";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = true;
                openFileDialog.CheckPathExists = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    fileName = openFileDialog.FileName;
                else
                    return null;
            }

            string engineFileName = GetSolutionEngine(fileName);

            if (!string.IsNullOrEmpty(engineFileName))
            {
                string startupDir = new DirectoryInfo(Application.StartupPath).FullName;
                string fullEngineFileName = Path.Combine(startupDir, engineFileName);
                try
                {
                    // GetFullPath resolves segments such as "..", so the folder check sees the
                    // real target; "..\other.exe" resolves outside the folder and is rejected.
                    fullEngineFileName = Path.GetFullPath(fullEngineFileName);
                    if (!IsInFolder(fullEngineFileName, startupDir))
                        throw new UnsupportedSolution();

                    Process.Start(fullEngineFileName, string.Format("\"{0}\"", fileName));
                    return fileName;
                }
                catch
                {
                    // Every failure in the try block lands here, including the folder check and
                    // Process.Start.
                    MessageBox.Show(string.Format("Unable to run Solution Engine: \"{0}\"{1}{1}required to open the solution file: \"{2}\"", fullEngineFileName, Environment.NewLine, fileName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                MessageBox.Show(string.Format("Unsupported file format: \"{0}\"", fileName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

            return null;
        }

        /// <summary>
        /// A separator is appended before the prefix test, so a sibling such as C:\AppData is not
        /// counted as inside C:\App. The comparison ignores case.
        /// </summary>
        private static bool IsInFolder(string path, string folder)
        {
            string root = folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
            return path.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the text of the Engine attribute. It returns null when the file cannot be read
        /// or parsed, or when the attribute is missing, because the null node makes InnerXml throw
        /// inside the try.
        /// </summary>
        public static string GetSolutionEngine(string fileName)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                xmldoc.Load(fileName);
                
                return xmldoc.SelectSingleNode("//Solution/@Engine").InnerXml;
            }
            catch
            {
                return null;
            }
        }

        #endregion//open file

        #region BoMSchematic extensions

        /// <summary>
        /// Derived classes fill this; callers see it read-only through BomItems.
        /// </summary>
        protected ICollection<ICircuitPart> m_bomItems;
        public IEnumerable<ICircuitPart> BomItems { get { return m_bomItems; } }

        #endregion//BoMSchematic extensions

        #region DocItem extensions

        protected ICollection<DocItem> m_docItems;
        public IEnumerable<DocItem> DocItems { get { return m_docItems; } }

        #endregion//DocItem extensions

        #region abstract members
        public virtual string Title { get { return ""; } }
        /// <summary>
        /// File name of the engine executable, which will be run to open this solution
        /// </summary>
        public virtual string Engine { get { return ""; } }
        /// <summary>
        /// The stage properties return null by default; solutions override the ones they provide.
        /// </summary>
        public virtual IStage iInputStage { get { return null; } }
        public virtual IStage iSwitchingStage { get { return null; } }
        public virtual IStage iLampStage { get { return null; } }
        #endregion

        /// <summary>
        /// Resolves a name inside the folder called after the executable plus "_files" in the
        /// startup directory. For example, Explorer.exe with "a.png" gives
        /// &lt;startup&gt;\Explorer_files\a.png.
        /// </summary>
        protected static string ContentFilePath(string fileName)
        {
            string exeFileName = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            string solFileName = Path.Combine(Application.StartupPath, exeFileName + "_files");
            string solFile = Path.Combine(solFileName, fileName);
            return solFile;
        }

        /// <summary>
        /// The dirty flag is set before notifying, so handlers already see unsaved changes.
        /// </summary>
        protected void RaisePartsChanged()
        {
            Dirty = true;
            if (PartsChanged != null)
                PartsChanged();
        }

        /// <summary>
        /// A new solution starts with empty collections and no file name, so it reports Dirty.
        /// </summary>
        public LightingSolution()
        {
            m_bomItems = new List<ICircuitPart>();
            m_strImage = "";
            m_docItems = new List<DocItem>();
            m_dirtyFlag = true;
        }

        /// <summary>
        /// This is true whenever no file name is set, whatever the flag holds; the setter changes
        /// only the flag.
        /// </summary>
        public bool Dirty
        {
            get { return string.IsNullOrEmpty(FileName) || m_dirtyFlag; }
            protected set { m_dirtyFlag = value; }
        }
    }

    /// <summary>
    /// Adapts an optional delegate to IStage; with a null delegate, Refine does nothing.
    /// </summary>
    public class __dummyStage : IStage
    {
        public SimpleAction _refine;

        public __dummyStage(SimpleAction refine)
        {
            _refine = refine;
        }

        #region IStage Members

        public void Refine()
        {
            if (_refine != null)
                _refine();
        }

        #endregion
    }

    /// <summary>
    /// Adds an optional inductor-design delegate, handled the same way when null.
    /// </summary>
    public class __dummyFullStage : __dummyStage, IHasInductor
    {
        public SimpleAction _designInductor;

        public __dummyFullStage(SimpleAction refine, SimpleAction designInductor)
            : base(refine)
        {
            _designInductor = designInductor;
        }

        #region IHasInductor Members

        public void DesignInductor()
        {
            if (_designInductor != null)
                _designInductor();
        }

        #endregion
    }

    /// <summary>
    /// Wraps a lamp stage and creates its operating-point and simulation forms on first use. It
    /// creates either form again after that form has been disposed.
    /// </summary>
    public class __LampStage : ILampStage, IStage, IHasInductor
    {
        LampStage.LampStageBase m_lampStage;

        public __LampStage(LampStage.LampStageBase lampStage)
        {
            m_lampStage = lampStage;
            // The subscription lasts for the wrapper's lifetime, so an open simulation form is
            // updated when the simulation data changes.
            m_lampStage.SimulationDataChanged += new ProductDefinition.SimpleEventHandler(m_lampStage_SimulationDataChanged);
        }

        LampStage.LampStageOperatingPointsForm m_opForm = null;
        LampStage_Simulation.RunSimView m_simForm = null;

        #region ILampStage Members

        public Form theOpForm
        {
            get
            {
                // The form is chosen by stage type: LampStage_DoubleCapacitor gets its own form.
                // Any other stage gets the general form, with a flag that says whether the stage
                // is LampStage_SingleCapacitor.
                if (m_opForm == null || m_opForm.IsDisposed)
                    m_opForm = m_lampStage is LampStage.LampStage_DoubleCapacitor ?
                        (LampStage.LampStageOperatingPointsForm)new LampStage.LampStageOperatingPointsForm_DoubleCapacitor(m_lampStage) :
                        new LampStage.LampStageOperatingPointsForm(m_lampStage, m_lampStage is LampStage.LampStage_SingleCapacitor);
                
                return m_opForm;
            }
        }

        public Form theSimForm
        {
            get
            {
                if (m_simForm == null || m_simForm.IsDisposed)
                {
                    m_simForm = new LampStage_Simulation.RunSimView();
                    // Data is shown once at creation; later updates arrive through
                    // m_lampStage_SimulationDataChanged.
                    m_simForm.ShowSimData(m_lampStage.Simulation);
                }
                    return m_simForm;
            }
        }

        #endregion

        #region IStage Members

        /// <summary>
        /// Forwards to the operating-points form held in m_opForm, which theOpForm creates.
        /// </summary>
        public void Refine()
        {
            m_opForm.Refine();
        }

        #endregion

        #region IHasInductor Members

        public void DesignInductor()
        {
            m_opForm.DesignInductor();
        }

        #endregion

        /// <summary>
        /// The change is ignored when the simulation form was never created or has been closed.
        /// </summary>
        void m_lampStage_SimulationDataChanged()
        {
            if (m_simForm != null && !m_simForm.IsDisposed)
            {
                m_simForm.ShowSimData(m_lampStage.Simulation);
                m_simForm.Refresh();
            }
        }
    }

    /// <summary>
    /// Derived classes hold part descriptions and assign them to BOM parts, which are matched by
    /// name.
    /// </summary>
    public abstract class CircuitPartsMapper
    {
        // Key:  partName
        // Value:  ICircuitPart object representing the part
        private Dictionary<string, ICircuitPart> m_mapping; 

        public CircuitPartsMapper()
        {
            m_mapping = new Dictionary<string, ICircuitPart>();
        }

        /// <summary>
        /// Maps the part information in partInfo to the corresponding ICircuitPart
        /// objects in bomItems, and returns the set of mapped parts
        /// </summary>
        public ICollection<ICircuitPart> MapCircuitParts(ICollection<ICircuitPart> bomItems)
        {
            // Dictionary.Add throws ArgumentException on a repeated part name, including a name
            // registered by an earlier call on the same mapper.
            foreach (ICircuitPart part in bomItems)
            {
                m_mapping.Add(part.Name, part);
            }
            MapCircuitParts();
            // Returns the dictionary's values: every registered part, whether or not a description
            // was attached to it.
            return m_mapping.Values;
        }

        /// <summary>
        /// This method must be overridden by a derived class to implement the actual mapping
        /// from ICircuitPart objects to ICircuitPartInfo objects. In the implementation, for each
        /// part named partName, MapPart(partName, partInfo) must be called.
        /// </summary>
        protected abstract void MapCircuitParts();

        /// <summary>
        /// Maps the part with the name given by partName to the ICircuitPartInfo object partInfo. If
        /// the part is not found, or partInfo is null, no action is taken.
        /// </summary>
        protected void MapPart(string partName, ICircuitPartInfo partInfo)
        {
            if (m_mapping.ContainsKey(partName) && partInfo != null)
                m_mapping[partName].Info = partInfo;
        }
    }
}
