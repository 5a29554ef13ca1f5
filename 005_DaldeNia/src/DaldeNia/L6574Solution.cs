/*
 * Builds and maintains a PFC-based lamp ballast design from three linked parts: a PFC input stage,
 * an L6574 driver net and a single-capacitor lamp stage. Load first checks the product and reads
 * the solution content file for the BOM, image and document items. It then sizes the input stage,
 * finds a lamp stage solution for that stage's bus voltage, binds BOM entries to live part info
 * and restores any saved design data. The driver net is created lazily from the lamp stage
 * solution and is handed this object, so it can read Ta, Pq_r and Iq_rms through
 * IBASE_PMosSelData. Refinement callbacks and lamp stage events keep the three parts consistent
 * and finish with RaisePartsChanged, while LampStage_Parts formats lamp stage values for the BOM.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Bom_Schematic;
using LightingExplorer;
using ProductDefinition;
using InputStage;
using LampStage;
using L6574_net;
using PMos;
using System.Windows.Forms;

namespace DaldeNia
{
    /// <summary>
    /// Besides building the solution, the class implements IBASE_PMosSelData so the driver net it
    /// creates can query lamp stage currents and ambient temperature through it.
    /// </summary>
    class L6574Solution : LightingSolution, IBASE_PMosSelData
    {
        /// <summary>
        /// Stage wrappers returned by iInputStage, iSwitchingStage and iLampStage; they are only
        /// assigned at the end of Load and stay null until it completes.
        /// </summary>
        private __dummyFullStage          __inputStage;
        private __dummyStage              __switchingStage;
        private __LampStage               __lampStage;

        private IInputStage               m_theInputStage;
        private L6574net                  m_theL6574net;
        private LampStage_SingleCapacitor  m_lampStage; 
        private ISubCircuitParts          m_inputStageParts;
        private ISubCircuitParts          m_driverNetParts;
        private ISubCircuitParts          m_lampStageParts;

        public override IStage            iInputStage             { get { return __inputStage;  } }
        public override IStage            iSwitchingStage         { get { return __switchingStage;} }
        public override IStage            iLampStage              { get { return __lampStage;   } }
        public override string            Engine                  { get { return "L6574.exe";  } }
        public override string            Title                   { get { return "L6574 IC based Lighting Solution"; } }
        /// <summary>
        /// Used as a percentage in Load: input stage power is Prun * 100 / 95, so a Prun of 36
        /// gives about 37.89.
        /// </summary>
        private float                     Efficency               { get { return 95f; } }

        public L6574Solution(string strFileName) { LoadFile(strFileName); }
        public L6574Solution(XmlNode xmlSolution) { Load(xmlSolution); }

        /// <summary>
        /// Order matters: the lamp stage solution must exist before the BOM is bound or saved
        /// design data is read, because the lazy driver net is built from that solution.
        /// </summary>
        public override void Load(XmlNode xmlSolution)
        {
            base.Load(xmlSolution);
            // Checked only after base.Load, because theProduct is read from the loaded solution;
            // non-PFC products are rejected with BadProductDefinition.
            if( ! theProduct.UsePFC )
                throw new BadProductDefinition("This L6574 Engine can only provide PFC based solutions.");

            // BOM, image and document items come from a fixed content file, not from xmlSolution.
            var solutionLoader = new SolutionLoader(ContentFilePath("L6574 Solution.xml"));

            m_bomItems      = solutionLoader.BomItems;
            m_strImage      = solutionLoader.ImageFile;
            m_docItems      = solutionLoader.DocItems;

            m_theInputStage = new PFCBasedInputStage(theProduct.LineRange, theProduct.Lamp.Prun * 100.0 / Efficency);
            m_lampStage     = new LampStage_SingleCapacitor();
            // Handlers are attached before Inputs is assigned, so notifications raised while the
            // lamp stage solves reach this class.
            m_lampStage.PartsChanged                += LampStageSolutions_PartsChanged;
            m_lampStage.InductorDesignChanged       += LampStageSolutions_InductorDesignChanged;
            // The bus voltage comes from the input stage just built; the frequency requirement
            // given here is later reused through Freq whenever the inputs are rebuilt.
            m_lampStage.Inputs                       = new SolutionInputs(m_theInputStage.VBus, Lamp, new CFreqReq(35000.0, 35000.0, 120000.0));
            // Without a lamp stage solution the design cannot go on, since theL6574net and
            // UpdateDriverNet read theSolution.
            if (m_lampStage.theSolution == null)
                throw new UnableToFindLampStageSolution();
            // BOM binding happens before saved data is loaded; the part info objects refer to the
            // same stage objects, which Load then updates in place.
            FillinTheBom();

            RefineDesign(xmlSolution);

            // The input stage wrapper receives two callbacks, one for refinement and one for
            // inductor design; the switching stage wrapper receives one.
            __inputStage        = new __dummyFullStage(RefineInputStage, DesignInputStageInductor);
            __switchingStage    = new __dummyStage(RefineSwitchingStage);
            __lampStage         = new __LampStage(m_lampStage);
        }

        /// <summary>
        /// Restores saved design data only when the file's Engine attribute matches this engine. A
        /// different engine shows a notice and keeps the fresh design from Load, and a missing
        /// attribute keeps it without any notice.
        /// </summary>
        private void RefineDesign(XmlNode solutionDescription)
        {
            var engine = (solutionDescription.Attributes["Engine"] != null) ? solutionDescription.Attributes["Engine"].InnerText : null;
            // An empty or absent Engine attribute skips the message; only a named, different
            // engine triggers it.
            if (!String.IsNullOrEmpty(engine) && engine != Engine)
                System.Windows.Forms.MessageBox.Show(
                    String.Format("The solution you are trying to open was saved by the {0} Solution Explorer!{1}{1}I cannot convert its specific design data. {1} I'll try to create a quite new design based on the {2} solution.",
                        engine, Environment.NewLine, Engine),
                    Application.ProductName,
                    System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            XmlNode DesignData = null;
            if (engine == Engine)
            {
                if ((DesignData = solutionDescription.SelectSingleNode("DesignData")) != null)
                {
                    // No inductor design dependent input stage parts available now !
                    // If there were then they should be designed at this state here using their load functions.
                    m_theInputStage.Load             (DesignData);
                    theL6574net.Load                 (DesignData);
                    // The lamp stage inputs are rebuilt after the input stage is loaded, so the
                    // saved bus voltage is used; Freq carries over the current frequency
                    // requirement.
                    m_lampStage.Inputs = new SolutionInputs(m_theInputStage.VBus, Lamp, Freq);
                    m_lampStage.Load                 (DesignData);
                }
            }
        }
        /// <summary>
        /// Writes a DesignData child under the base solution node, and the sub-objects save in the
        /// same order RefineDesign loads them: input stage, driver net, lamp stage.
        /// </summary>
        public override XmlNode Save()
        {
            XmlNode solutionNode = base.Save();
            XmlElement designNode = solutionNode.OwnerDocument.CreateElement("DesignData");
            solutionNode   .AppendChild( designNode );
            // No inductor design dependent input stage parts available now !
            // If there were then they should be saved at this state here using their save functions.
            m_theInputStage.Save(designNode);
            theL6574net.Save(designNode);
            m_lampStage.Save(designNode);
            return solutionNode;
        }

        /// <summary>
        /// Connects each named BOM item to a part info object from the input stage, driver net or
        /// lamp stage, so the BOM shows values taken from the current design.
        /// </summary>
        private void FillinTheBom()
        {
            m_inputStageParts   = m_theInputStage.Parts;
            // The lambdas defer lookup, so the driver net parts always read the current net even
            // after RefineSwitchingStage replaces it.
            m_driverNetParts    = new DriverNET_Parts(() => theL6574net);
            m_lampStageParts    = new LampStage_Parts(() => m_lampStage);

            // Several BOM names map to the same part key (Ri1 and Ri2, Rspl1 and Rspl2, Ro1 and
            // Ro2, Qh and Ql) and so show identical part info.
            var partInjectors = new Dictionary<string, ICircuitPartInfo>
            {                { "L6561/2"       , m_inputStageParts     ["IC"]          }
            ,                { "Cin"           , m_inputStageParts     ["Cin"]         }
            ,                { "Ri1"           , m_inputStageParts     ["Rh_id_1"]     }
            ,                { "Ri2"           , m_inputStageParts     ["Rh_id_1"]     }
            ,                { "Ri3"           , m_inputStageParts     ["Rl_id"]       }
            ,                { "Lboost"        , m_inputStageParts     ["Lboost"]      }
            ,                { "Cmult"         , m_inputStageParts     ["Cmult"]       }
            ,                { "Ccomp"         , m_inputStageParts     ["Ccmp"]        }
            ,                { "Cvcc"          , m_inputStageParts     ["Cvcc"]        }
            ,                { "Rspl1"         , m_inputStageParts     ["Rspl_1"]      }
            ,                { "Rspl2"         , m_inputStageParts     ["Rspl_1"]      }
            ,                { "Dboost"        , m_inputStageParts     ["BoostDiode"]  }
            ,                { "Rzcd"          , m_inputStageParts     ["Rzcd"]        }
            ,                { "NTC"           , m_inputStageParts     ["NTC"]         }
            ,                { "Q1"            , m_inputStageParts     ["PMOS"]        }
            ,                { "Rq1"           , m_inputStageParts     ["Rg"]          }
            ,                { "Dq1"           , m_inputStageParts     ["Dq1"]         }
            ,                { "Rs1"           , m_inputStageParts     ["Rs"]          }
            ,                { "Ro1"           , m_inputStageParts     ["Rh_od_1"]     }
            ,                { "Ro2"           , m_inputStageParts     ["Rh_od_1"]     }
            ,                { "Ro3"           , m_inputStageParts     ["Rl_od"]       }
            ,                { "Cout"          , m_inputStageParts     ["Cout"]        }
            ,                { "Lamp"          , m_lampStageParts      ["Lamp"]        }
            ,                { "L"             , m_lampStageParts      ["L"]           }
            ,                { "C"             , m_lampStageParts      ["C"]           }
            ,                { "Cblock"        , m_lampStageParts      ["Cblock"]      }
            ,                { "L6574"         , m_driverNetParts      ["IC"]          }
            ,                { "Cspl"          , m_driverNetParts      ["Csupply"]     }
            ,                { "Rspl3"         , m_driverNetParts      ["Rvb_2"]       }
            ,                { "Rspl4"         , m_driverNetParts      ["Rvb_1"]       }
            ,                { "C1"            , m_driverNetParts      ["Cvb"]         }
            ,                { "Csnub"         , m_driverNetParts      ["Csnub"]       }
            ,                { "Dspl"          , m_driverNetParts      ["Dsupply"]     }
            ,                { "DZspl"         , m_driverNetParts      ["Dz_vb"]       }
            ,                { "Cboot"         , m_driverNetParts      ["Cboot"]       }
            ,                { "Cvs"           , m_driverNetParts      ["Cvs"]         }
            ,                { "Rpre"          , m_driverNetParts      ["Rpre"]        }
            ,                { "Rign"          , m_driverNetParts      ["Rign"]        }
            ,                { "Cf"            , m_driverNetParts      ["Cf"]          }
            ,                { "Cpre"          , m_driverNetParts      ["Cpre"]        }
            ,                { "Qh"            , m_driverNetParts      ["Q"]           }
            ,                { "Rqh"           , m_driverNetParts      ["Rgh"]         }
            ,                { "Ql"            , m_driverNetParts      ["Q"]           }
            ,                { "Rql"           , m_driverNetParts      ["Rgl"]         }
            ,                { "Ren1_1"        , m_driverNetParts      ["Ren1_1"]      }
            ,                { "Ren1_2"        , m_driverNetParts      ["Ren1_2"]      }
            ,                { "Ren1_3"        , m_driverNetParts      ["Ren1_3"]      }
            ,                { "Cen1"          , m_driverNetParts      ["Cen1"]        }
            ,                { "Ren2_1"        , m_driverNetParts      ["Ren2_1"]      }
            ,                { "Ren2_2"        , m_driverNetParts      ["Ren2_2"]      }
            ,                { "Ren2_3"        , m_driverNetParts      ["Ren2_3"]      }
            ,                { "Ren2_4"        , m_driverNetParts      ["Ren2_4"]      }
            ,                { "Ren2_5"        , m_driverNetParts      ["Ren2_5"]      }
            ,                { "Cen2"          , m_driverNetParts      ["Cen2"]        }
            ,                { "Den2"          , m_driverNetParts      ["Den2"]        }
            };

            // BOM items whose names are not in the map keep their existing Info.
            foreach( var component in m_bomItems)
                if (partInjectors.ContainsKey(component.Name))
                    component.Info = partInjectors[component.Name];
        }

        /// <summary>
        /// Lazily built from the lamp stage solution's Fph and Frun divided by 1000, plus the
        /// lamp's ignition voltage and run power; the setter lets a refined net replace it.
        /// </summary>
        private L6574net theL6574net
        {
            get 
            {
                // Requires m_lampStage.theSolution to be non-null, which Load guarantees before
                // any caller reaches here.
                if( m_theL6574net == null )
                    m_theL6574net = new L6574net(m_lampStage.theSolution.Fph/1000.0
                                                ,m_lampStage.theSolution.Frun/1000.0
                                                ,m_product.Lamp.Vign
                                                ,m_product.Lamp.Prun
                                                ,this
                                                );
                return m_theL6574net; 
            }
            set
            {
                m_theL6574net = value;
            }
        }

        /// <summary>
        /// Re-derives the driver net from a changed lamp stage solution, then feeds the net's
        /// snubber capacitor and actual run frequency back into the lamp stage.
        /// </summary>
        private void UpdateDriverNet()
        {
            if( m_lampStage.theSolution == null )
                return;
            // Frequencies are divided by 1000 going into the net, and ActualRunFreq is multiplied
            // by 1000 before Simulate, so both sides keep their own units; a 35000 value becomes
            // 35 for the net.
            theL6574net.UpdateValues( m_lampStage.theSolution.Fph/1000.0, m_lampStage.theSolution.Frun/1000.0, m_lampStage.theSolution.Vign );
            m_lampStage.Csnub = theL6574net.Csnub;
            m_lampStage.Simulate(theL6574net.ActualRunFreq*1000.0);
            // Runs after Simulate so the PMOS update can read the freshly simulated Pq_r and
            // Iq_rms through this object.
            theL6574net.UpdatePMos();
        }

        /// <summary>
        /// A lamp stage parts change must refresh the driver net before listeners are told,
        /// otherwise they would see stale net values.
        /// </summary>
        private void LampStageSolutions_PartsChanged()
        {
            UpdateDriverNet();
            RaisePartsChanged();
        }

        /// <summary>
        /// An inductor design change alters only the lamp stage inductor, so the driver net is left
        /// as it is.
        /// </summary>
        private void LampStageSolutions_InductorDesignChanged()
        {
            RaisePartsChanged();
        }

        private CVdc_BUS Vbus
        {
            get { return m_lampStage.Inputs.m_vin; }
        }

        /// <summary>
        /// Reads the frequency requirement already held by the lamp stage inputs; the rebuilds in
        /// RefineDesign and RefineInputStage use it to keep that requirement unchanged.
        /// </summary>
        public CFreqReq Freq { get { return m_lampStage.Inputs.m_ballastFreq; } }

        public CLamp Lamp { get { return m_product.Lamp; } }

        /// <summary>
        /// The setter writes through to the product, so a change made via the interface changes the
        /// product's ambient temperature.
        /// </summary>
        double IBASE_PMosSelData.Ta { get { return m_product.Ta; } set { m_product.Ta = value; } }
        public double Pq_r { get { return m_lampStage.Pq_r; } }
        public double Iq_rms { get { return m_lampStage.Iq_rms; } }

        private void DesignInputStageInductor()
        {
            if (m_theInputStage.DesignInductor())
                RaisePartsChanged();
        }

        /// <summary>
        /// Applies an input stage refinement. If the bus voltage changes, the lamp stage is
        /// re-solved for the new voltage; if no lamp stage solution exists then, the refinement is
        /// undone and the old voltage restored.
        /// </summary>
        private void RefineInputStage()
        {
            var bakVBus = m_theInputStage.VBus;
            if (m_theInputStage.Refinement())
            {
                // An unchanged bus voltage leaves the lamp stage alone, and only listeners are
                // notified.
                if (bakVBus != m_theInputStage.VBus)
                {
                    m_lampStage.Inputs = new SolutionInputs(m_theInputStage.VBus, Lamp, Freq);
                    if (m_lampStage.theSolution == null)
                    {
                        // After the undo, the inputs are rebuilt so the lamp stage solves again at
                        // the restored bus voltage.
                        m_theInputStage.UndoRefinement();
                        m_lampStage.Inputs = new SolutionInputs(m_theInputStage.VBus, Lamp, Freq);
                        System.Windows.Forms.MessageBox.Show("The selected refinements cannot be applied. It was not possible to find a suitable lamp stage configuration!",
                                                             Application.ProductName,
                                                             System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                // Runs whenever the refinement reports a change, including the undone case.
                RaisePartsChanged();
            }
        }

        /// <summary>
        /// Opens the driver net refinement dialog only when a lamp stage solution exists; on OK the
        /// dialog's net replaces the current one.
        /// </summary>
        private void RefineSwitchingStage()
        {
            if (m_lampStage.theSolution != null)
            {
                var refineNetForm = new L6574net_RefinementsForm(theL6574net);
                if (refineNetForm.ShowDialog() == DialogResult.OK)
                {
                    // Run frequency and Csnub are saved before the net is replaced, so the lamp
                    // stage is re-simulated only when one of them actually changed.
                    var bakRunFreq = theL6574net.ActualRunFreq;
                    var bakCsnub = theL6574net.Csnub;
                    theL6574net = refineNetForm.Net;
                    if (theL6574net.ActualRunFreq != bakRunFreq || theL6574net.Csnub != bakCsnub)
                    {
                        m_lampStage.Csnub = theL6574net.Csnub;
                        m_lampStage.Simulate(theL6574net.ActualRunFreq * 1000.0);
                        theL6574net.UpdatePMos();
                    }
                    // Listeners are notified on every OK, even if only net values that do not
                    // affect the lamp stage changed.
                    RaisePartsChanged();
                }
            }
        }
    }

    /// <summary>
    /// BOM part info for the lamp stage, keyed by the names FillinTheBom uses: L, C, Lamp and
    /// Cblock.
    /// </summary>
    class LampStage_Parts : SubCircuitParts<LampStage_SingleCapacitor>
    {
        /// <summary>
        /// Calls the provider on each access, so the L and C delegates read whichever lamp stage
        /// the provider returns when the BOM is displayed.
        /// </summary>
        private LampStage_SingleCapacitor m_subCircuit              { get { return m_scProvider(); } }
        public LampStage_Parts( theSubcircuit SolsProvider) : base(SolsProvider)
        {
            // The inductor value is shown in milli scale with unit H, and its detail text comes
            // from the current inductor design.
            m_parts[ "L" ]          = new DynamicCircuitPartInfo
                                        (   "Inductor"
                                        ,   () => CircuitPartValueFormatter.FormatValue(m_subCircuit.theSolution.L, CircuitPartValueFormatter.scale.milli, "H")
                                        ,   () => m_subCircuit.InductorDesign.ToString() 
                                        );
            // Capacitor value is formatted without a fixed scale, and no detail delegate is given.
            m_parts[ "C" ]          = new DynamicCircuitPartInfo
                                        (   "Capacitor"
                                        ,   () => CircuitPartValueFormatter.FormatValue(m_subCircuit.theSolution.C, "F")
                                        ,   null
                                        );
            // Lamp name is read once here at construction, unlike L and C, so a later change of
            // the lamp stage inputs does not update it.
            m_parts["Lamp"]         = new StaticCircuitPartInfo("Lamp", m_subCircuit.Inputs.m_lamp.Name, "");
            // The blocking capacitor has a fixed value of 1e-7 F that does not depend on the lamp
            // stage solution.
            m_parts["Cblock"]       = new StaticCircuitPartInfo("Capacitor", CircuitPartValueFormatter.FormatValue(1e-7, "F"), "");
        }
    }
}
