/*
 * Checks the power MOS catalogue: its order and its version, the junction temperature the thermal
 * model settles on, and that the suggested gate resistors give back the asked switching times.
 */
using System.Collections.Generic;
using PMos;
using Xunit;

namespace Tests
{
    public class PMosTests
    {
        [Fact]
        public void CatalogueLoadsSortedByVoltageThenResistance()
        {
            List<PMOS> parts = PmosDB.SortedPMos;

            Assert.Equal("2024-01-01", PmosDB.Version);
            Assert.Equal(new[] { "STP3NK60Z", "STP4NK60Z", "STP6NK60Z", "STP5NK50Z" },
                parts.ConvertAll(p => p.Name).ToArray());
        }

        [Fact]
        public void HalfBridgeOperatingPointGivesSelfConsistentJunctionTemperature()
        {
            PMOS part = PmosDB.SortedPMos.Find(p => p.Name == "STP4NK60Z");
            double Ta = 70, Pq_r = 0.2, Iq_rms = 0.45;

            double tj = part.Tj(Ta, Pq_r, Iq_rms);

            // Tj is a fixed point: it equals Ta plus Rtja times the loss computed at Tj itself.
            Assert.Equal(tj, Ta + part.Rtja * part.Pq(tj, Pq_r, Iq_rms), 6);
            Assert.True(part.TjMin(Ta, Pq_r, Iq_rms) < tj);
            // The heat sink that holds the junction at the found temperature is no sink at all.
            Assert.Equal(part.Rtja - part.Rtjc, part.Rtca_max(Ta, Pq_r, Iq_rms, tj), 6);
        }

        [Fact]
        public void SuggestedGateResistorsGiveTheAskedSwitchingTimes()
        {
            PMOS part = PmosDB.SortedPMos.Find(p => p.Name == "STP4NK60Z");

            // RturnOn_Sugg and RturnOff_Sugg invert the switching time laws: 200 ns in, the same
            // 200 ns out, to 15 decimals.
            Assert.Equal(200e-9, part.TurnOn_time(part.RturnOn_Sugg(200e-9, 13.5, 28), 13.5, 28), 15);
            Assert.Equal(200e-9, part.TurnOff_time(part.RturnOff_Sugg(200e-9, 13.5, 15), 13.5, 15), 15);
        }
    }
}
