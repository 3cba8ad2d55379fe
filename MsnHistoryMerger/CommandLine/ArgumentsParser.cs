using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Torteria.MsnHistoryMerger.CommandLine {
  /// <summary>
  /// Keys keep the case they were typed in, and the default comparer is case-sensitive, so
  /// "/HistPath1" does not match "histpath1".
  /// </summary>
  public class ArgumentsParser : Dictionary<string, string> {
    public bool TreatMissingKeysAsNullvalues = true; // Returns null for missing keys, otherwise the lookup throws.

    public ArgumentsParser(string[] Args) {
      // Splits into at most 3 parts. "/key:value" gives "", "key", "value", "/key" gives "",
      // "key", and a plain word stays one part. Only the first = or : after the key splits, so
      // "/histpath1:C:\x" keeps "C:\x" whole.
      Regex splitter = new Regex(@"^-{1,2}|^/|(?<=^[-/][^=:]*)[=:]", RegexOptions.IgnoreCase | RegexOptions.Compiled);
      Regex remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

      string currKey = null;
      string[] parts;

      foreach (string arg in Args) {
        parts = splitter.Split(arg, 3);

        switch (parts.Length) {
          // Found a value without a key: assign it to the pending key
          case 1:
            if (currKey != null) {
              // The first occurrence of a key wins and later repeats are ignored.
              if (!ContainsKey(currKey)) {
                parts[0] = remover.Replace(parts[0], "$1");
                Add(currKey, parts[0]);
              }
              currKey = null;
            }
            break;

          // Found arg but no value. Since start to find new arg, put last arg with "true" - boolean arg
          case 2:
            if (currKey != null) {
              if (!ContainsKey(currKey)) {
                Add(currKey, "true");
              }
            }

            currKey = parts[1];
            break;
          
          // Found arg with value
          case 3:
            if (currKey != null) {
              if (!ContainsKey(currKey)) Add(currKey, "true"); // Also consume the last arg
            }

            currKey = parts[1];
            if (!ContainsKey(currKey)) {
              parts[2] = remover.Replace(parts[2], "$1");
              Add(currKey, parts[2]);
            }
            currKey = null;
            break;
        }
      }

      // Left over argument in queue
      if (currKey != null) {
        if (!ContainsKey(currKey)) {
          Add(currKey, "true"); // Consume the last arg
        }
      }
    }

    public new string this[string idx] {
      get {
        // The new indexer only hides the base one, so a lookup through a Dictionary reference
        // still throws for missing keys.
        if (!ContainsKey(idx) && TreatMissingKeysAsNullvalues) {
          return null;
        } else {
          return base[idx];
        }
      }
    }

  }
}
