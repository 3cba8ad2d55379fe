/*
 * Merges two folders of XML history files into a third folder. Files are matched by bare file
 * name: names found in both folders are merged pair by pair through History.MergeHistories and
 * saved under the same name. Matching removes the matched names from the two name lists, so
 * afterwards they hold only the unmatched files, which can then be copied unchanged.
 * MergeHistoryFiles first rejects paths that are the same, then prepares the target folder,
 * merges, and optionally copies the unmatched files and the stylesheet. Failures on single files
 * are logged and do not stop the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Torteria.MsnHistoryMerger.Tracing;
using System.Diagnostics;

namespace Torteria.MsnHistoryMerger.HistoryMerging {
  public static class MergerEngine {
    /// <summary>
    /// The default MSN Messager xsl filename
    /// </summary>
    public const string MESSAGE_LOG_XSL_FILE = "MessageLog.xsl";

    public static List<string> GetHistoryFilesToSync(string folderPath1, string folderPath2) {
      List<string> nonMatchingFilesFromHistory1, nonMatchingFilesFromHistory2;
      // The lists of unmatched names are discarded here.
      return GetHistoryFilesToSync(folderPath1, folderPath2, out nonMatchingFilesFromHistory1, out nonMatchingFilesFromHistory2);
    }

    public static List<string> GetHistoryFilesToSync(string folderPath1, string folderPath2,
      out List<string> nonMatchingFilesFromFolder1, out List<string> nonMatchingFilesFromFolder2) {

      List<string> filesFromHistory1 = GetHistoryFiles(folderPath1);
      List<string> filesFromHistory2 = GetHistoryFiles(folderPath2);

      List<string> filesToSync = BuildHistoryFilesToSync(filesFromHistory1, filesFromHistory2);

      // These are the same lists BuildHistoryFilesToSync pruned, so they now hold only the names
      // found in one folder.
      nonMatchingFilesFromFolder1 = filesFromHistory1;
      nonMatchingFilesFromFolder2 = filesFromHistory2;

      return filesToSync;
    }

    /// <summary>
    /// For example, folder1 {a, b, c} and folder2 {b, d} give [b], leave {a, c} and {d}, and change
    /// both input lists. Names are compared with ==, which is ordinal and case-sensitive.
    /// </summary>
    private static List<string> BuildHistoryFilesToSync(List<string> filesFromFolder1, List<string> filesFromFolder2) {
      List<string>[] orderedFiles = OrderByCount(filesFromFolder1, filesFromFolder2);
      List<string> filesWithMaxFiles = orderedFiles[0];
      List<string> filesWithMinFiles = orderedFiles[1];

      List<string> filesToSync = new List<string>(filesWithMinFiles.Count);

      string currFile1;
      int idxFile2;

      // Looping backwards over the larger list keeps RemoveAt from shifting indices not yet
      // visited. The matched names therefore come out in the reverse of that list's order.
      for (int idxFile1 = filesWithMaxFiles.Count-1; idxFile1 >= 0; idxFile1--) {
        currFile1 = filesWithMaxFiles[idxFile1];
        idxFile2 = filesWithMinFiles.FindIndex(delegate (string currFile2) { return currFile1 == currFile2; });
        if (idxFile2 > -1) {
          filesWithMaxFiles.RemoveAt(idxFile1);
          filesWithMinFiles.RemoveAt(idxFile2);
          filesToSync.Add(currFile1);
        }
      }
      return filesToSync;
    }

    private static List<string> GetHistoryFiles(string folderPath) {
      // A missing folder throws before any file is listed.
      if (!Directory.Exists(folderPath)) throw new FileNotFoundException("History folder doesn't exist", folderPath);

      List<string> files = new List<string>(Directory.GetFiles(folderPath, "*.xml"));

      for (int idx = 0; idx < files.Count; idx++) {
        // Only the file name is kept, so names from the two folders can be compared and later
        // joined with either folder.
        files[idx] = Path.GetFileName(files[idx]);
      }

      return files;
    }

    private static List<string>[] OrderByCount(List<string> a, List<string> b) {
      List<string>[] orderedFiles = new List<string>[2];

      // When the counts are equal, b is treated as the larger list.
      orderedFiles[0] = a.Count > b.Count ? a : b;
      orderedFiles[1] = orderedFiles[0] == a ? b : a;

      return orderedFiles;
    }

    public static void MergeHistoryFiles(string folderPath1, string folderPath2, string mergingPath,
      bool addNonMatchingFilesToMergeFolder, bool purgeMergingFolder, bool copyXslFile) {

      // The paths are compared as written, so only identical strings are rejected.
      if (folderPath1 == folderPath2 || folderPath1 == mergingPath || folderPath2 == mergingPath) {
        throw new ArgumentException("At least 2 folders point to the same path.");
      }

      // The target folder is prepared, and purged if asked, before any merged file is written.
      PrepareMergingFolder(mergingPath, purgeMergingFolder);

      List<string> filesFromFolder1, filesFromFolder2;
      List<string> filesToMerge = GetHistoryFilesToSync(folderPath1, folderPath2,
        out filesFromFolder1, out filesFromFolder2);

      CreateMergeFiles(folderPath1, folderPath2, mergingPath, filesToMerge);

      if (addNonMatchingFilesToMergeFolder) {
        // File.Copy without overwrite fails when the target file exists. Such failures are caught
        // and logged per file.
        CopyNonMatchingFiles(folderPath1, mergingPath, filesFromFolder1);
        CopyNonMatchingFiles(folderPath2, mergingPath, filesFromFolder2);
      }

      if (copyXslFile) {
        // The stylesheet is taken from the first folder only.
        CopyMessageXslFile(folderPath1, mergingPath);
      }

      GlobalTracer.WriteLine(TraceLevel.Info, "Merge done.");
    }

    private static void PrepareMergingFolder(string mergingPath, bool purgeMergingFolder) {
      if (!Directory.Exists(mergingPath)) {
        Directory.CreateDirectory(mergingPath);
      } else if (purgeMergingFolder) { // Purge the folder
        string[] names = Directory.GetDirectories(mergingPath);
        for (int idx = 0; idx < names.Length; idx++) { Directory.Delete(names[idx], true); } // Delete the directories
        names = Directory.GetFiles(mergingPath);
        for (int idx = 0; idx < names.Length; idx++) { File.Delete(names[idx]); } // Delete the files
      }
    }

    private static void CreateMergeFiles(string folderPath1, string folderPath2, string mergingPath, List<string> filesToMerge) {
      GlobalTracer.WriteLine(TraceLevel.Info, "Found {0} file/s to merge.", filesToMerge.Count);
      GlobalTracer.WriteLine(TraceLevel.Info);

      string f1, f2, f3;

      foreach(string currFile in filesToMerge) {
        f1 = Path.Combine(folderPath1, currFile);
        f2 = Path.Combine(folderPath2, currFile);
        f3 = Path.Combine(mergingPath, currFile);

        GlobalTracer.WriteLine(TraceLevel.Info, "Merging {0} with {1}", f1, f2);

        // Each pair has its own try/catch, so a file that cannot be loaded, merged or saved is
        // logged and the loop moves on to the next.
        try {
          History mergedHistory = History.MergeHistories(f1, f2);
          mergedHistory.SaveToXmlFile(f3);
          GlobalTracer.WriteLine(TraceLevel.Info, "Successfully merged {0} messages and saved to {1}", mergedHistory.MessagesCount, f3);
        } catch (Exception ex) {
          GlobalTracer.WriteLine(TraceLevel.Error, "Failed to merge history files: {0}", ex.Message);
        } finally {
          GlobalTracer.WriteLine(TraceLevel.Info);
        }
      }
    }

    private static void CopyNonMatchingFiles(string historyFolderPath, string mergingFolderPath, List<string> nonMatchingFiles) {
      // An empty list returns before anything is logged.
      if (nonMatchingFiles.Count == 0) return;

      GlobalTracer.WriteLine(TraceLevel.Info, "Coping {0} non matching file/s from {1}", nonMatchingFiles.Count, historyFolderPath);

      string origFile, destFile;

      foreach (string currFile in nonMatchingFiles) {
        origFile = Path.Combine(historyFolderPath, currFile);
        destFile = Path.Combine(mergingFolderPath, currFile);

        try {
          File.Copy(origFile, destFile);
          GlobalTracer.WriteLine(TraceLevel.Info, "Non matching file copied from {0} to {1}", origFile, destFile);
        } catch (Exception ex) {
          GlobalTracer.WriteLine(TraceLevel.Error, "Failed to copy a non matching file from {0} to {1}: {2}", origFile, destFile, ex.Message);
        }
      }
      GlobalTracer.WriteLine(TraceLevel.Info);
    }

    private static void CopyMessageXslFile(string folderPath1, string mergingPath) {
      string origFile = Path.Combine(folderPath1, MESSAGE_LOG_XSL_FILE);
      string destFile = Path.Combine(mergingPath, MESSAGE_LOG_XSL_FILE);

      // A missing stylesheet or an existing target file is logged and does not stop the merge.
      try {
        File.Copy(origFile, destFile);
        GlobalTracer.WriteLine(TraceLevel.Info, "Successfully copy the {0} file to {1}", MESSAGE_LOG_XSL_FILE, destFile);
      } catch (Exception ex) {
        GlobalTracer.WriteLine(TraceLevel.Error, "Failed to copy the {0} file to {1}: {2}", MESSAGE_LOG_XSL_FILE, destFile, ex.Message);
      } finally {
        GlobalTracer.WriteLine(TraceLevel.Info);
      }
    }

  }
}
