/*
 * Groups public lists of doubles, one per named series, each starting empty; nothing here keeps
 * their lengths equal or their entries in step.
 */
using System.Collections.Generic;

namespace PFC_L6562
{
    class PlotData
    {
        public List<double> ascisse = new List<double>();
        public List<double> switchingLoss = new List<double>();
        public List<double> conductionLoss = new List<double>();
        public List<double> capacitanceLoss = new List<double>();
        public List<double> powerLoss = new List<double>();
        public List<double> tj = new List<double>();
    }
}
