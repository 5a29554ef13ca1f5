/*
 * Bundles the values the lamp-stage solution search reads: the DC bus and lamp from the base
 * class, plus a ballast frequency requirement that the two-argument constructor builds from 30000,
 * 1 and positive infinity.
 */
namespace LampStage {
    using ProductDefinition;

    public class BaseSolutionInputs {
        public BaseSolutionInputs(InputStage.CVdc_BUS vin, CLamp lamp) {
            m_vin = vin;
            m_lamp = lamp;
        }
        public readonly InputStage.CVdc_BUS m_vin;
        public readonly CLamp m_lamp;
    }

    public sealed class SolutionInputs : BaseSolutionInputs {
        public SolutionInputs(InputStage.CVdc_BUS vin, CLamp lamp) : base(vin, lamp) {
            m_ballastFreq = new CFreqReq(30000.0, 1.0, double.PositiveInfinity);
        }

        public SolutionInputs(InputStage.CVdc_BUS vin, CLamp lamp, CFreqReq ballastFreq) : base(vin, lamp) {
            m_ballastFreq = ballastFreq;
        }

        public readonly CFreqReq m_ballastFreq;
    }
}
