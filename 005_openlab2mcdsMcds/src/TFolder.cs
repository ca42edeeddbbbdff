/*
 * Walks one results folder and exports what it holds, recursing into subfolders. When the options
 * name no sequences, each .rslt entry in the folder becomes a sequence name. Any .sirslt entries
 * add one empty name, which TSequence treats as the single-sample group. Each name goes to
 * TSequence.Process with the same output path and the shared processed list. Subfolders are
 * visited only in this discovery mode, each with an output path of the same name under the current
 * one and its own copy of the metadata. The return is the highest status from all calls, or 2 when
 * nothing at all was found.
 */
namespace openlab2mcds.Mcds
{
    using Agilent.OpenLab.DataAnalysis.Api;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    internal class TFolder
    {
        internal static int Process(
            IDirectory<IResultMetadata> aResultsDirectory,
            string aDirectoryPath,
            TOptions aOptions,
            List<TMetadata> aMcdsMetadata,
            ref List<string> aProcessedList)
        {
            int seqCount;
            int subdirectoryCount = 0;
            int retVal = 0;
            bool singleSamples = false;
            bool noSequences = true;
            // Copied so that adding discovered names below never changes the options' own list.
            List<string> sequenceList = new List<string>(aOptions.SequenceList);

            TLogger.Interactive("\n");
            TLogger.Info($"Processing directory '{aResultsDirectory.Name}'...");
            TLogger.Interactive("\n");

            var loadableResults = aResultsDirectory?.GetContents()?.Items;

            if (sequenceList.Count == 0)
            {
                singleSamples = true;
                bool singleSampleAdded = false;
                foreach (var lResult in loadableResults)
                {
                    if (lResult.Name.EndsWith(".rslt"))
                    {
                        // Strips the extension at the last dot, so "Run1.rslt" becomes "Run1".
                        sequenceList.Add(lResult.Name.Remove(lResult.Name.LastIndexOf('.')));
                    }
                    else if (!singleSampleAdded && lResult.Name.EndsWith(".sirslt"))
                    {
                        // The empty name stands for all single samples in this folder, so it is
                        // added once however many .sirslt entries exist.
                        sequenceList.Add("");
                        singleSampleAdded = true;
                    }
                }
            }
            if (sequenceList.Count == 0)
            {
                TLogger.Info($"No sequences or single samples were found in folder '{aResultsDirectory.Name}'.");
            }
            else
            {
                noSequences = false;
                foreach (var sequence in sequenceList)
                {
                    TTiming clock = new TTiming("Sequence process", false);

                    // The id passed is always 1, the only value TSequence.Process accepts without
                    // returning 2.
                    seqCount = TSequence.Process(loadableResults, sequence, 1, aOptions.InjectionList, aDirectoryPath, aMcdsMetadata, ref aProcessedList);
                    // Keeps the highest status, so results 0 and 2 give 2.
                    if (retVal < seqCount)
                        retVal = seqCount;
                    clock.StopAndLog();
                }
            }

            if (singleSamples)
            {
                foreach (var directory in aResultsDirectory?.GetContents()?.Subdirectories)
                {
                    noSequences = false;
                    var directoryPath = Path.Combine(aDirectoryPath, directory.Name);

                    TFileSystem.SetupDirectory(directoryPath);
                    // Each subfolder gets its own copy of the metadata list carrying its relative
                    // path; nesting appends to it, e.g. "A" then "A\B".
                    List<TMetadata> subdirectoryMetadata = new List<TMetadata>(aMcdsMetadata);
                    TMetadata foundMetadata = aMcdsMetadata.Where(x => x.Key == "Subdirectory").FirstOrDefault();
                    if (foundMetadata != null)
                    {
                        TBase.AddMetadata(ref subdirectoryMetadata, "Subdirectory", Path.Combine(foundMetadata.Value, directory.Name));
                    }
                    else
                        TBase.AddMetadata(ref subdirectoryMetadata, "Subdirectory", directory.Name);
                    // Discovery starts afresh in the subfolder, because this branch only runs when
                    // the options' sequence list is empty.
                    subdirectoryCount = Process(directory, directoryPath, aOptions, subdirectoryMetadata, ref aProcessedList);
                    if (retVal < subdirectoryCount)
                        retVal = subdirectoryCount;
                }
            }
            // Stays true only when no sequence, single sample or subfolder was found.
            if (noSequences)
            {
                TLogger.Error($"No folders, sequences or single samples were found.");
                retVal = 2;
            }
            else
            {
                TLogger.Info($"Directory '{aResultsDirectory.Name}' processed");
                TLogger.Interactive("\n");
            }

            return retVal;
        }
    }
}
