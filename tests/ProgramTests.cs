/*
 * Runs the built console program as a child process against a temporary quote file, then checks
 * what it printed and the JSON it left behind. Each test gives Run a starting file, the typed
 * answers and optional arguments. Run also asserts a zero exit code and a final "Done" line, so
 * any test fails if the program crashes or stops early. Indexes pulls out the Index values from
 * the result for comparison.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ConsoleApp2.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Starts the built program in a scratch folder that holds the given quote file, types the
        /// answers on its standard input, and returns what it printed and the file it left.
        /// </summary>
        private static (string Output, string File) Run(string quoteFile, string answers, params string[] args)
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // The file is written into the folder that becomes the child's working directory.
            string path = Path.Combine(folder, "QuoteSTatistics.json");
            File.WriteAllText(path, quoteFile);
            var start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ConsoleApp2.dll"));
            args.ToList().ForEach(start.ArgumentList.Add);
            using (Process program = Process.Start(start))
            {
                program.StandardInput.Write(answers);
                // Closing input ends the answers, so a further read gets end-of-stream instead of
                // waiting.
                program.StandardInput.Close();
                // Output is read fully before WaitForExit, so a full output pipe cannot stall both
                // processes.
                string output = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
                Assert.Equal(0, program.ExitCode);
                Assert.EndsWith("Done", output.TrimEnd());
                string file = File.ReadAllText(path);
                // Deletion runs only after the asserts pass, so a failing run leaves its folder
                // behind.
                Directory.Delete(folder, true);
                return (output, file);
            }
        }

        /// <summary>
        /// Throws if any entry has no Index.
        /// </summary>
        private static int[] Indexes(string file) => JArray.Parse(file).Select(q => (int)q["Index"]).ToArray();

        [Fact]
        public void Check_WarnsAndRenumbersEntriesThatShareAnIndex()
        {
            // The second entry, b, is expected to be named in the warning and moved to index 2.
            var (output, file) = Run("[{\"Index\":1,\"Quote\":\"a\"},{\"Index\":1,\"Quote\":\"b\"}]", "");

            Assert.Contains("Index 1 has already been used for b.", output);
            Assert.Equal(new[] { 1, 2 }, Indexes(file));
        }

        [Fact]
        public void Check_LeavesFileAsItWasWhenNoIndexRepeats()
        {
            string quoteFile = "[ {\"Index\":2,\"Quote\":\"b\"},\n  {\"Index\":1,\"Quote\":\"a\"} ]";

            var (output, file) = Run(quoteFile, "");

            Assert.DoesNotContain("already been used", output);
            // The strings are compared exactly, whitespace and order included, so the program must
            // not rewrite the file here.
            Assert.Equal(quoteFile, file);
        }

        [Fact]
        public void Add_AppendsTypedEntryWithNextIndex()
        {
            var (_, file) = Run("[{\"Index\":1,\"Author\":\"A\",\"Quote\":\"a\"}]", "Seneca\nq2\n", "add");

            JToken added = JArray.Parse(file).Last;
            Assert.Equal(new[] { 1, 2 }, Indexes(file));
            Assert.Equal(("Seneca", "q2", 0), ((string)added["Author"], (string)added["Quote"], (int)added["Quote_Count"]));
        }

        [Fact]
        public void Add_RenumbersWhenTheNewIndexRepeatsOneBelowAGap()
        {
            // The test expects the new entry's index, 5, to collide with the existing 5,
            // triggering a warning and a renumbering to 1 through 5.
            var (output, file) = Run("[{\"Index\":1},{\"Index\":4},{\"Index\":5},{\"Index\":6}]", "E\nq7\n", "add");

            Assert.Contains("Index 5 has already been used", output);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Indexes(file));
        }

        [Fact]
        public void Add_EmptyAnswersBecomeNext()
        {
            // The upper-case command and the two blank answers are expected to add one entry whose
            // author and quote are both "next".
            var (_, file) = Run("[]", "\n\n", "ADD");

            JToken added = JArray.Parse(file).Single();
            Assert.Equal(("next", "next"), ((string)added["Author"], (string)added["Quote"]));
        }
    }
}
