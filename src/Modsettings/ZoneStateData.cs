/*
 * Holds one optional timer per zone state kind: drought, sandstorm, sanded, raining, sickness and
 * radiation. ApplyFrom takes each timer from other only when other's matching overwrite flag is
 * set, and does nothing for a null other. Unflagged timers keep whatever this instance already
 * had.
 */
using Service.ZoneState;
using System;

namespace Modsettings
{
    [Serializable]
    public class ZoneStateData
    {
        public bool overwriteDrought = false;
        public ZoneStateValueTimer drought;
        public bool overwriteSandstorm = false;
        public ZoneStateValueTimer sandstorm;
        public bool overwriteSanded = false;
        public ZoneStateValueTimer sanded;
        public bool overwriteRaining = false;
        public ZoneStateValueTimer raining;
        public bool overwriteSickness = false;
        public ZoneStateValueTimer sickness;

        public bool overwriteRadiation = false;
        public ZoneStateValueTimer radiation;


        public void ApplyFrom(ZoneStateData other)
        {
            if (other == null)
            {
                return;
            }

            if (other.overwriteDrought)
            {
                // The timer object is shared, not cloned, so afterwards both settings objects
                // refer to the same ZoneStateValueTimer and its running state.
                this.drought = other.drought;
            }
            if (other.overwriteSandstorm)
            {
                this.sandstorm = other.sandstorm;
            }
            if (other.overwriteSanded)
            {
                this.sanded = other.sanded;
            }
            if (other.overwriteRaining)
            {
                this.raining = other.raining;
            }
            if (other.overwriteSickness)
            {
                this.sickness = other.sickness;
            }
            if (other.overwriteRadiation)
            {
                this.radiation = other.radiation;
            }
        }
    }
}
