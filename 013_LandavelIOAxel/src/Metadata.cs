/*
 * Public read-only snapshot of acquisition metadata filled by the loader; the strings start empty
 * rather than null.
 */
using System;

namespace Landavel.IO.Axel
{
    public class Metadata
    {
        public DateTime AcquiredDateTime { get; internal set; }

        public string Description { get; internal set; }

        public string IonizationMode { get; internal set; }

        public string CIGas { get; internal set; }

        public Metadata()
        {
            Description = "";
            IonizationMode = "";
            CIGas = "";
        }
    }
}
