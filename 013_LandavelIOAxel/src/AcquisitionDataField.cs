/*
 * Holds the acquisition settings parsed from XML by the metadata loader; Clear resets the three
 * info indexes to -1, which the loader reads as not set, before each parse.
 */
namespace Landavel.IO.Axel
{
    internal class AcquisitionDataField
    {
        #region properties

        public int CurrentCalibrationInfo { get; set; }

        public int CurrentDriftCompensationInfo { get; set; }

        public int CurrentLockMassInfo { get; set; }

        public bool DataSplitting { get; set; }

        public string Description { get; set; }

        #endregion

        public void Clear()
        {
            CurrentCalibrationInfo = -1;
            CurrentDriftCompensationInfo = -1;
            CurrentLockMassInfo = -1;
            DataSplitting = false;
            Description = "";
        }
    }
}
