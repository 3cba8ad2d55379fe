/*
 * Tests MergerEngine.GetHistoryFilesToSync by creating two directories under the current working
 * directory and filling them with empty files whose names overlap in chosen ways. Each test then
 * checks the three lists the method returns: names found in both folders, names only in the first,
 * and names only in the second. CreateHistoryDirs runs before each test and DeleteHistoryDirs runs
 * after it, so every test starts from two empty folders. The expected values are bare file names,
 * so the tests require the engine to return names rather than full paths, in any order.
 */
namespace TesterMsnHistoryMerger
{
    using System;
    using System.Collections.Generic;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using System.IO;
    using Torteria.MsnHistoryMerger.HistoryMerging;

    
    [TestClass()]
    public class MergerEngineTest
    {
        /// <summary>
        /// Backing field for TestContext, which MSTest assigns before running tests.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        #region Additional test attributes
        //
        // Use TestInitialize to run code before running each test
        // Creates the directories where all history files will be created
        [TestInitialize()]
        public void CreateHistoryDirs()
        {
            string crDir = Directory.GetCurrentDirectory();

            _dirPath1 = Path.Combine(crDir, c_HistoryDir1);
            // Fails the test if the folder already exists, for example after an interrupted run,
            // so each test sees only the files it writes itself.
            Assert.IsFalse(Directory.Exists(_dirPath1),
                "Directory 1 for history files already exists at startup phase. Path: {0}",
                _dirPath1);
            Directory.CreateDirectory(_dirPath1);

            _dirPath2 = Path.Combine(crDir, c_HistoryDir2);
            Assert.IsFalse(Directory.Exists(_dirPath2),
                "Directory 2 for history files already exists at startup phase. Path: {0}",
                _dirPath2);
            Directory.CreateDirectory(_dirPath2);
        }
        //
        // Use TestCleanup to run code after each test has run
        // Deletes the directories where all history files are created, created during the test
        [TestCleanup()]
        public void DeleteHistoryDirs()
        {
            // Each delete has its own try so a failure on the first folder does not skip the
            // second. The recursive flag also removes the files the test wrote.
            try
            {
                Directory.Delete(_dirPath1, true);
            }
            catch { }

            try
            {
                Directory.Delete(_dirPath2, true);
            }
            catch { }
        }
        
        #endregion


        /// <summary>
        ///A test for GetHistoryFilesToSync
        ///</summary>
        [TestMethod()]
        public void MergerEngine_GetHistoryFilesToSync_EmptyFolder()
        {
            string[] initialHistFiles1 = new string[] { "hist1.xml", "hist2.xml" };
            // An empty second folder means nothing can be common, so every file of folder 1 is
            // expected among its non-matching names and folder 2's list should be empty.
            string[] initialHistFiles2 = new string[0];

            CreateHistoryFiles(_dirPath1, initialHistFiles1);
            CreateHistoryFiles(_dirPath2, initialHistFiles2);
            
            List<string> nonMatchingFilesFromFolder1;
            List<string> nonMatchingFilesFromFolder2;

            List<string> commonFiles = MergerEngine.GetHistoryFilesToSync(_dirPath1,
                    _dirPath2, out nonMatchingFilesFromFolder1, out nonMatchingFilesFromFolder2);

            AssertFileNamesListsAreEqual(commonFiles, new string[0]);
            AssertFileNamesListsAreEqual(nonMatchingFilesFromFolder1, initialHistFiles1);
            AssertFileNamesListsAreEqual(nonMatchingFilesFromFolder2, initialHistFiles2);
        }


        /// <summary>
        ///A test for GetHistoryFilesToSync
        ///</summary>
        [TestMethod()]
        public void MergerEngine_GetHistoryFilesToSync_ExactMatch()
        {
            string[] initialHistFiles1, initialHistFiles2;
            List<string> commonFiles, nonMatchingFilesFromFolder1;
            List<string> nonMatchingFilesFromFolder2;
            
            initialHistFiles1 = new string[] { "hist2.xml", "hist3.xml" };
            // The same two names are listed in a different order, so a match must not depend on
            // creation or enumeration order.
            initialHistFiles2 = new string[] { "hist3.xml", "hist2.xml" };

            CreateHistoryFiles(_dirPath1, initialHistFiles1);
            CreateHistoryFiles(_dirPath2, initialHistFiles2);

            commonFiles = MergerEngine.GetHistoryFilesToSync(_dirPath1,
                    _dirPath2, out nonMatchingFilesFromFolder1, out nonMatchingFilesFromFolder2);

            AssertFileNamesListsAreEqual(commonFiles, initialHistFiles1);
            AssertFileNamesListsAreEqual(nonMatchingFilesFromFolder1, new string[0]);
            AssertFileNamesListsAreEqual(nonMatchingFilesFromFolder2, new string[0]);
        }

        /// <summary>
        ///A test for GetHistoryFilesToSync
        ///</summary>
        [TestMethod()]
        public void MergerEngine_GetHistoryFilesToSync_Mismatch()
        {
            string[] initialHistFiles1, initialHistFiles2, tempArr;
            List<string> commonFiles, nonMatchingFilesFromFolder1;
            List<string> nonMatchingFilesFromFolder2;

            // Traced by hand: hist1 and hist4 are in both folders, hist3 and hist6 are only in
            // folder 1, and hist2 and hist5 are only in folder 2. The asserts below check these
            // three groups.
            initialHistFiles1 = new string[] { "hist1.xml", "hist3.xml", "hist4.xml", "hist6.xml" };
            initialHistFiles2 = new string[] { "hist1.xml", "hist2.xml", "hist4.xml", "hist5.xml" };

            CreateHistoryFiles(_dirPath1, initialHistFiles1);
            CreateHistoryFiles(_dirPath2, initialHistFiles2);

            commonFiles = MergerEngine.GetHistoryFilesToSync(_dirPath1,
                    _dirPath2, out nonMatchingFilesFromFolder1, out nonMatchingFilesFromFolder2);

            tempArr = new string[] { "hist1.xml", "hist4.xml" };
            AssertFileNamesListsAreEqual(commonFiles, tempArr);
            tempArr = new string[] { "hist3.xml", "hist6.xml" };
            AssertFileNamesListsAreEqual(nonMatchingFilesFromFolder1, tempArr);
            tempArr = new string[] { "hist2.xml", "hist5.xml" };
            AssertFileNamesListsAreEqual(nonMatchingFilesFromFolder2, tempArr);
        }

        /// <summary>
        /// Creates empty history files with the given names in the given directory,
        /// which must already exist (relative paths are taken from the current working directory)
        /// </summary>
        private static string CreateHistoryFiles(string directory, params string[] fileNames)
        {
            // Path.Combine returns the second argument unchanged when it is rooted, so the
            // absolute paths from CreateHistoryDirs pass through, while relative names resolve
            // against the working directory.
            string fullDirPath = Path.Combine(Directory.GetCurrentDirectory(), directory);
            Assert.IsTrue(Directory.Exists(fullDirPath),
                "History directory files doesn't exist. Path: {0}", fullDirPath);
            foreach (string currFileName in fileNames)
            {
                // create history file
                string combinedPath = Path.Combine(directory, currFileName);
                // The empty using block creates a zero-length file, or truncates an existing one,
                // and closes the handle at once so cleanup can delete the folder.
                using (StreamWriter sw = File.CreateText(combinedPath)) { }
            }

            // Returns the resolved absolute directory so a caller can locate the files it just
            // created.
            return fullDirPath;
        }
        
        /// <summary>
        /// Checks whether the actual list contains all of the items that 
        /// contains in the expected list (content check), in any order
        /// Asserts test error otherwise.
        /// </summary>
        private void AssertFileNamesListsAreEqual(List<string> actual, params string[] expected)
        {
            // The sizes are compared first, and then each expected name must be found in the
            // actual list. Together these ignore order: for example, actual {b, a} matches
            // expected {a, b}.
            Assert.AreEqual<int>(expected.Length, actual.Count,
                        "Expected and actual lists are not in the same size.");
            for (int currExpIdx = 0; currExpIdx < expected.Length; ++currExpIdx)
            {
                string expectedFileName = expected[currExpIdx];
                // FindIndex returns -1 when no element matches. The == comparison is ordinal and
                // case-sensitive, so "Hist1.xml" would not match "hist1.xml".
                int actualFileIdx = actual.FindIndex(delegate(string currFileName)
                    { return currFileName == expectedFileName; });

                Assert.IsTrue(actualFileIdx > -1,
                    "Idx {0}: expected file name {1} doesn't exists in the actual list",
                    currExpIdx, expectedFileName);
            }
        }


        #region Private members and constants

        /// <summary>
        /// Relative folder names, combined with the working directory in CreateHistoryDirs.
        /// </summary>
        private const string c_HistoryDir1 = "HistDir1";
        private const string c_HistoryDir2 = "HistDir2";

        /// <summary>
        /// Set in CreateHistoryDirs, then read by the tests and by DeleteHistoryDirs. Each stays
        /// null if setup fails before assigning it.
        /// </summary>
        private string _dirPath1 = null;
        private string _dirPath2 = null;

        #endregion

    }
}
