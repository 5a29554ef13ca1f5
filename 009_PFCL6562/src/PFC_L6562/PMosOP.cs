/*
 * Adds two terms to the base class's Pq; Pq_con is whatever of Pq they leave.
 */
namespace PFC_L6562
{
    class PMosOP : PMos.PMosOP
    {
        public double Pq_sw;
        public double Pq_cap;

        public double   Vin;

        /// <summary>
        /// With Pq 2, Pq_sw 0.5 and Pq_cap 0.3, Pq_con is 1.2.
        /// </summary>
        public double   Pq_con { get { return Pq - Pq_r; } }
        public double   Pq_r { get { return Pq_sw + Pq_cap; } }

        public PMosOP(PMos.PMOS pMos) : base(pMos)
        {
            Pq_sw = Pq_cap = 0;
        }
    }
}
