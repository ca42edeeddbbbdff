/*
 * Exports one sequence as one MCDS file per selected injection, or the folder's single samples
 * when the name is empty. Process first gathers sample packages, each a sample paired with the
 * storage location of its result, and records the names of matching injections. That name list
 * then decides which injections are written. Each file gets a header, global metadata, the
 * sequence name and metadata, and one injection written by TInjection. Written paths, then the
 * output folder, go to the processed list shared by every call. The result is 0, or 2 when
 * anything was skipped or nothing matched.
 */
namespace openlab2mcds.Mcds
{
    using Agilent.OpenLab.DataAnalysis.Api;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    internal class TSequence
    {
        internal static int Process(
            IReadOnlyCollection<IResultMetadata> aLoadableResults,
            string aSequenceName,
            int aId,
            List<string> aInjectionList,
            string aDirectoryName,
            List<TMetadata> aMcdsMetadata,
            ref List<string> aProcessedList)
        {
            int retVal = 0;
            string filepath;
            TTiming clock = new TTiming("Sequence Startup", false);
            List<TSamplePkg> samplePackages;
            string subdirectoryPath;
            string sequenceName;

            // Only id 1 is processed; any other id returns status 2 without writing anything.
            if (aId != 1)
            {
                TLogger.Warn("Only one sequence is allowed. The sequence " + aSequenceName + " is ignored");
                return 2;
            }

            List<TMetadata> sequenceMetadataList = new List<TMetadata>();
            List<string> injectionsFound = new List<string>();

            if (!string.IsNullOrEmpty(aSequenceName))
            {
                sequenceName = aSequenceName;
                // A named sequence gets its own output subfolder, e.g. "out" and "Run1" give
                // "out\Run1".
                subdirectoryPath = Path.Combine(aDirectoryName, aSequenceName);

                if (!Directory.Exists(subdirectoryPath))
                {
                    try
                    {
                        Directory.CreateDirectory(subdirectoryPath);
                    }
                    catch (Exception ex)
                    {
                        // Failures are rethrown as ApplicationException carrying only the original
                        // message.
                        throw new ApplicationException(ex.Message);
                    }
                }

                TSequencePkg sequencePackage = GetSequence(aLoadableResults, aSequenceName);

                samplePackages = GetSamplesFromSequence(sequencePackage, aInjectionList, ref injectionsFound);

                // Only named sequences get sequence metadata; single samples write an empty list.
                GetSequenceMetadata(ref sequenceMetadataList, sequencePackage.Data);
            }
            else
            {
                // Single samples are written straight into the given folder under the display name
                // "Single Sample".
                sequenceName = "Single Sample";
                subdirectoryPath = aDirectoryName;
                samplePackages = GetSamplesFromSingleSamples(aLoadableResults, aInjectionList, ref injectionsFound);
            }

            TLogger.Info($"Processing sequence '{sequenceName}'...");
            // Returns status 2 when no injection matched; the warning tells an empty selection
            // apart from a selection that matched nothing.
            if (injectionsFound.Count == 0)
            {
                if (aInjectionList.Count == 0)
                    TLogger.Warn($"No supported injections have been found in the sequence '{sequenceName}'.");
                else
                    TLogger.Warn($"Selected injections have not been found in the sequence '{sequenceName}'.");
                return 2;
            }
            // Requested injections missing from the sequence are only reported; the others are
            // still exported.
            foreach (string injection in aInjectionList)
            {
                if (!injectionsFound.Contains(injection))
                {
                    TLogger.Warn($"Injection {injection} has not been found in the sequence '{sequenceName}'.");
                }
            }

            clock.StopAndLog();
            TTiming clock2 = new TTiming("Sequence Core", false);

            // Counts only the injections that pass the name filter, for the "n of m" progress
            // message.
            int injectionCount = 0;
            int injectionsFoundCount = injectionsFound.Count;

            foreach (TSamplePkg samplePackage in samplePackages)
            {
                // Sample metadata is built once per sample and shared by all its exported
                // injections.
                List<TMetadata> sampleMetadataList = GetSampleMetadata(samplePackage.Data);
                TTiming clock3 = new TTiming("Get Injections", true);
                var injections = samplePackage.Data.GetInjections();
                clock3.StopAndLog();

                foreach (IInjection injection in injections)
                {
                    // A sample is kept when any of its injections matched, so its unselected
                    // injections are filtered out here by name.
                    if (!injectionsFound.Contains(injection.Name))
                        continue;

                    injectionCount++;

                    TLogger.Interactive("\n");
                    TLogger.Info($"Processing injection '{injection.Name}' ({injectionCount} of {injectionsFoundCount})");

                    // Drops the extension of the injection name, e.g. "Inj1.dx" becomes
                    // "Inj1.mcds", before TFileSystem makes it a valid file name.
                    string mcdsFilename = TFileSystem.GetValidFilename(Path.GetFileNameWithoutExtension(injection.Name) + ".mcds");
                    filepath = Path.Combine(subdirectoryPath, mcdsFilename);

                    TLogger.Info($"Exporting injection data to '{filepath}' ...");

                    // An existing file is left alone when overwriting is off; status becomes 2 and
                    // the loop moves on to the next injection.
                    if (File.Exists(filepath) && !TOptions.Overwrite)
                    {
                        TLogger.Warn($"File '{filepath}' already exists and overwriting is not allowed.");
                        retVal = 2;
                    }
                    else
                    {
                        TTiming clock4 = new TTiming("Writing MCDS", false);

                        // FileMode.Create truncates an existing file, so an allowed overwrite
                        // replaces it completely.
                        using (BinaryWriter output = new BinaryWriter(File.Open(filepath, FileMode.Create)))
                        {
                            TBase.WriteHeader(output);

                            TDataBlock block = new TDataBlock();

                            block.StartStore(output);
                            block.EndStore(output);

                            TBase.WriteMetadata(ref aMcdsMetadata, output);

                            // Int 1, written as four little-endian bytes: this file holds one
                            // sequence.
                            output.Write(1);

                            TLogger.Debug($"... sequence ({aId}): {sequenceName}");

                            output.Write(aId);
                            TBase.WriteString(sequenceName, output);

                            TDataBlock block2 = new TDataBlock();

                            block2.StartStore(output);
                            block2.EndStore(output);

                            WriteMetadata(sequenceMetadataList, output);

                            // One injection per file, written with index 1.
                            output.Write(1);

                            TTiming clock5 = new TTiming("Injection process", false);
                            TInjection.Process(injection, 1, samplePackage.Location, sampleMetadataList, output);
                            clock5.StopAndLog();

                            // Two more empty data blocks end the file after the injection.
                            TDataBlock block3 = new TDataBlock();
                            block3.StartStore(output);
                            block3.EndStore(output);

                            TDataBlock block4 = new TDataBlock();
                            block4.StartStore(output);
                            block4.EndStore(output);
                        }

                        // Added only after the using block has closed and flushed the file.
                        aProcessedList.Add(filepath);
                        TLogger.Info($"Injection was successfully saved to '{filepath}'.");
                        TLogger.Interactive("\n");
                        clock4.StopAndLog();
                    }
                }
            }
                
            TLogger.Info($"Sequence '{sequenceName}' processed");
            TLogger.Interactive("\n");
            clock2.StopAndLog();

            //  Save subdirectory for MCDS archive creation
            if (aProcessedList.Count > 0)
            {
                // The count includes paths from earlier calls, since the list is shared across
                // sequences and folders.
                aProcessedList.Add(subdirectoryPath);
            }

            return retVal;
        }

        /// <summary>
        /// Finds the first .rslt entry whose name without extension equals the sequence name, loads
        /// its last listed version and pairs that result with the entry's location. A missing entry
        /// or a null result raises ApplicationException "Sequence not found.".
        /// </summary>
        private static TSequencePkg GetSequence(
            IReadOnlyCollection<IResultMetadata> aLoadableResults,
            string aSequenceName)
        {
            TTiming clock = new TTiming("Get Sequence");
            var sequenceMetadata = aLoadableResults?
                .Where(x => x.Name.EndsWith(".rslt"))
                .Where(x => x.Name.Remove(x.Name.LastIndexOf('.')).Equals(aSequenceName))
                .FirstOrDefault();
            var sequence = sequenceMetadata?
                .GetVersions()?
                .Last()?
                .GetResult();
            clock.StopAndLog();

            if (sequence == null)
                throw new ApplicationException("Sequence not found.");

            TSequencePkg retVal = new TSequencePkg(sequence, sequenceMetadata.Location);

            return retVal;
        }

        /// <summary>
        /// Holds a loaded sequence result with the location of its store entry; samples taken from
        /// it inherit that location.
        /// </summary>
        private class TSequencePkg
        {
            internal IResult Data
            {
                get; set;
            }

            internal string Location
            {
                get; set;
            }

            internal TSequencePkg(IResult aResult, string aLocation)
            {
                this.Data = aResult;
                this.Location = aLocation;
            }
        }

        /// <summary>
        /// Keeps each sample that has at least one selected injection, adding it once, and appends
        /// every selected injection name to the found list; an empty selection selects all.
        /// Example: injections "A" and "B" with selection ["B"] add the sample once and "B" to the
        /// list.
        /// </summary>
        private static List<TSamplePkg> GetSamplesFromSequence(
            TSequencePkg aSequencePkg,
            List<String> aInjectionList,
            ref List<string> aInjectionsFound)
        {
            TTiming clock = new TTiming("Get Samples from Sequence", false);
            TTiming clock2 = new TTiming("Get Samples");
            var allSamples = aSequencePkg.Data?.GetSamples();
            clock2.StopAndLog();
            bool allInjections = (aInjectionList.Count == 0);
            List<TSamplePkg> retVal = new List<TSamplePkg>();

            foreach (var sample in allSamples)
            {
                TTiming clock3 = new TTiming("Get Injections from Sample");
                var sampleInjections = sample.GetInjections();
                clock3.StopAndLog();
                bool found = false;

                foreach (var injection in sampleInjections)
                {
                    if (allInjections || aInjectionList.Contains(injection.Name))
                    {
                        if (!found)
                        {
                            // All samples of a sequence share the sequence entry's location.
                            retVal.Add(new TSamplePkg(sample, aSequencePkg.Location));
                            found = true;
                        }
                        aInjectionsFound.Add(injection.Name);
                    }
                }
            }
            clock.StopAndLog();

            return retVal;
        }

        /// <summary>
        /// Applies the same filtering to the last version of every .sirslt entry. Each sample gets
        /// the location of the entry it came from, which TInjection uses to find raw channel data.
        /// </summary>
        private static List<TSamplePkg> GetSamplesFromSingleSamples(
            IReadOnlyCollection<IResultMetadata> aLoadableResults,
            List<String> aInjectionList,
            ref List<string> aInjectionsFound)
        {
            TTiming clock = new TTiming("Get samples from single samples", false);
            bool allInjections = (aInjectionList.Count == 0);
            List<TSamplePkg> retVal = new List<TSamplePkg>();
            var results = aLoadableResults?.Where(x => x.Name.EndsWith(".sirslt"))?.ToList();

            foreach (var result in results)
            {
                TTiming clock2 = new TTiming("Get samples from result");
                var allSamples = result?.GetVersions().Last()?.GetResult()?.GetSamples();
                clock2.StopAndLog();

                foreach (var sample in allSamples)
                {
                    TTiming clock3 = new TTiming("Get Injections from Sample");
                    var sampleInjections = sample.GetInjections();
                    clock3.StopAndLog();
                    bool found = false;

                    foreach (var injection in sampleInjections)
                    {
                        if (allInjections || aInjectionList.Contains(injection.Name))
                        {
                            if (!found)
                            {
                                retVal.Add(new TSamplePkg(sample, result.Location));
                                found = true;
                            }
                            aInjectionsFound.Add(injection.Name);
                        }
                    }
                }
            }
            clock.StopAndLog();

            return retVal;
        }

        /// <summary>
        /// Pairs a sample with the storage location that TInjection uses as the base of its raw
        /// data folders.
        /// </summary>
        private class TSamplePkg
        {
            internal ISample Data
            {
                get; set;
            }

            internal string Location
            {
                get; set;
            }

            internal TSamplePkg(ISample aSample, string aLocation)
            {
                this.Data = aSample;
                this.Location = aLocation;
            }
        }

        /// <summary>
        /// Builds a new list from the sample's fixed fields, its amount when present, its
        /// instrument name and type and its location. Each custom field then adds one entry under
        /// the field's own name.
        /// </summary>
        private static List<TMetadata> GetSampleMetadata(
            ISample aSample)
        {
            List<TMetadata> retVal = new List<TMetadata>();
            TTiming clock = new TTiming("Get Sample Metadata");

            TBase.AddMetadata(ref retVal, "Sample.Name", aSample.Name);
            TBase.AddMetadata(ref retVal, "Sample.Description", aSample.Description);
            TBase.AddMetadata(ref retVal, "Sample.Type", aSample.Type);
            TBase.AddMetadata(ref retVal, "Sample.OrderNumber", aSample.OrderNumber);
            TBase.AddMetadata(ref retVal, "Sample.NumberOfInjections", aSample.NumberOfInjections);

            if (aSample.TryGetAmount(out IAmount amount))
            {
                TBase.AddMetadata(ref retVal, "Sample.Amount Value", amount.Value);
                TBase.AddMetadata(ref retVal, "Sample.Amount Unit", amount.Unit);
            }

            IInstrument instrument = aSample.GetInstrument();

            TBase.AddMetadata(ref retVal, "Sample.Instrument.Name", instrument.Name);
            TBase.AddMetadata(ref retVal, "Sample.Instrument.Type", instrument.InstrumentType.ToString());
            TBase.AddMetadata(ref retVal, "Sample.Location", aSample.Location?.FullLocation);

            var customFields = aSample.GetCustomFields();

            foreach (ICustomField field in customFields)
            {
                TBase.AddMetadata(ref retVal, field.Name, field.Value);
            }

            clock.StopAndLog();

            return retVal;
        }

        /// <summary>
        /// Appends the sequence's acquisition, description and modification entries to the caller's
        /// list; null-conditional values become null when the record is missing.
        /// </summary>
        private static void GetSequenceMetadata(
            ref List<TMetadata> aMetadataList,
            IResult aSequence)
        {
            TTiming clock = new TTiming("Get Sample Metadata");

            TBase.AddMetadata(ref aMetadataList, "Acquisition.Timestamp", aSequence.Acquisition?.Timestamp.ToString());
            TBase.AddMetadata(ref aMetadataList, "Acquisition.Username", aSequence.Acquisition?.Username);
            TBase.AddMetadata(ref aMetadataList, "Description", aSequence.Description);
            TBase.AddMetadata(ref aMetadataList, "LastModification.Timestamp", aSequence.LastModification?.Timestamp.ToString());
            TBase.AddMetadata(ref aMetadataList, "LastModification.Username", aSequence.LastModification?.Username);

            clock.StopAndLog();
        }

        /// <summary>
        /// Passes the list on to TBase.WriteMetadata; the ref there reaches only this local
        /// parameter, not the caller's variable.
        /// </summary>
        private static void WriteMetadata(
            List<TMetadata> metadataList,
            BinaryWriter aWriter)
        {
            TBase.WriteMetadata(ref metadataList, aWriter);
        }
    }
}
