using System.Collections.Generic;
using System.IO;

namespace empower2mcds.Mcds {
  /// <summary>
  /// Exports the selected project of the tree into its own folder under the output folder.
  /// </summary>
  class TDataSet {
    internal static int Process(TProject aProjectTree, List<int> aInjectionIds, TOptions aOptions, List<TMetadata> aMcdsMD, ref List<string> aProcessedList) {
      TProject wProject = aProjectTree.Find(aOptions.SelectedProjectPath);
      // Find gives an empty node when the path is not in the tree.
      if (wProject.Name == "") {
        TLogger.Error("Project '" + string.Join("/", aOptions.SelectedProjectPath) + "' not found");
        return (int)TExitCode.egFatalError;
      }

      // An empty id list means "every injection", so a filter that matched nothing must stop here.
      // The filters act only in batch mode; in the dialog no checked injection means the whole project.
      bool wFiltered = !aOptions.IsInteractive && (aOptions.SampleSetNameInputList.Count > 0 || aOptions.SampleNameInputList.Count > 0 || aOptions.VialInputList.Count > 0 || aOptions.InjectionInputList.Count > 0);
      if (wFiltered && aInjectionIds.Count == 0) {
        TLogger.Error("No injection matches the given filters");
        return (int)TExitCode.egFatalError;
      }

      string wDirectoryPath = Path.Combine(aOptions.FolderPath, wProject.Name);
      TFileSystem.SetupDirectory(wDirectoryPath);

      return wProject.Process(aInjectionIds, aOptions, wDirectoryPath, aMcdsMD, ref aProcessedList);
    }
  }
}
