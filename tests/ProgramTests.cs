/*
 * Runs the built MyUni program as a child process, feeds it scripted keystrokes and checks its
 * console output, exit code and the student and university folders it writes. Each test instance
 * gets its own temp folder as the working directory, and Dispose removes it. Most tests go through
 * run, which always appends the Exit choice so the program can finish, and saves the exit code for
 * later asserts. The last test calls University and Exam directly in this process.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MyUni.Tests
{
    /// <summary>
    /// Each test starts the built MyUni.dll in a fresh folder, types its keystrokes and reads what it prints.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// Relative paths the program writes, such as users, end up inside this folder, so tests
        /// never see each other's files.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory("myuni").FullName;
        private int exitCode;

        public void Dispose(){
            // Recursive delete, because the program creates nested users and university folders
            // with details files.
            Directory.Delete(folder, true);
        }

        // The input always ends with 7 (Exit); a run that does not end in time is killed and fails.
        private string run(params string[] lines){
            // The dll path is built from the test's own output directory, while the working
            // directory is the temp folder.
            ProcessStartInfo info = new ProcessStartInfo("dotnet"){
                WorkingDirectory = folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "MyUni.dll"));
            using Process process = Process.Start(info);
            // Output is read asynchronously before input is written, so a full output pipe cannot
            // block the child while the test is still writing.
            var output = process.StandardOutput.ReadToEndAsync();
            process.StandardInput.Write(string.Join("\n", lines) + "\n7\n");
            // Closing stdin ends the input, so a program still asking for input after the appended
            // 7 sees end of input instead of waiting forever.
            process.StandardInput.Close();
            bool ended = process.WaitForExit(20000);
            if (!ended)
                process.Kill(true);
            Assert.True(ended, "MyUni did not exit");
            exitCode = process.ExitCode;
            return output.Result;
        }

        [Fact]
        public void firstStartCreatesAndSelectsStudent(){
            string output = run("Mario", "Rossi");
            Assert.Contains("No student available. Creating a new one.", output);
            Assert.Contains("Student selected: Mario Rossi", output);
            // Assert.Single both checks that exactly one student folder exists and returns it; its
            // folder name must equal the uid line.
            string student = Assert.Single(Directory.GetDirectories(Path.Combine(folder, "users")));
            Assert.Equal(new[] { "uid=" + Path.GetFileName(student), "name=Mario", "surname=Rossi" },
                File.ReadAllLines(Path.Combine(student, "details.txt")));
        }

        [Fact]
        public void addUniversityRefusesSameNameInOtherCase(){
            string output = run("Mario", "Rossi", "1", "Polimi", "1", "POLIMI");
            Assert.Contains("University added correctly", output);
            Assert.Contains("Error, university already exists.", output);
            string student = Assert.Single(Directory.GetDirectories(Path.Combine(folder, "users")));
            string university = Assert.Single(Directory.GetDirectories(Path.Combine(student, "university")));
            Assert.Equal(new[] { "uid=" + Path.GetFileName(university), "name=Polimi" },
                File.ReadAllLines(Path.Combine(university, "details.txt")));
        }

        [Fact]
        public void printUniversities(){
            // Option 2 is used twice, before and after adding, so both the empty message and the
            // index-0 listing appear.
            string output = run("Mario", "Rossi", "2", "1", "Polimi", "2");
            Assert.Contains("No university for this student.", output);
            Assert.Contains("0: Polimi", output);
        }

        [Fact]
        public void addExamMarkRefusesUnknownUniversityAndSameExamName(){
            string output = run("Mario", "Rossi", "1", "Polimi", "3", "Polimi", "Analisi", "28", "n",
                "3", "Polimi", "analisi", "30", "n", "3", "Bocconi", "Fisica", "30", "n");
            // Splitting on a phrase gives one more piece than its occurrences: 2 pieces means one
            // added exam, and 3 means two refusals (analisi in other case, and unknown Bocconi).
            Assert.Equal(2, output.Split("Exam added correctly").Length);
            Assert.Equal(3, output.Split("Exam not added because").Length);
        }

        [Fact]
        public void addExamMarkThatIsNotANumberKeepsTheMenu(){
            // After the invalid mark "trenta", the following "3" is taken as the next menu choice,
            // so no y/n answer is consumed there.
            string output = run("Mario", "Rossi", "1", "Polimi", "3", "Polimi", "Analisi", "trenta",
                "3", "Polimi", "Analisi", "28", "n");
            Assert.Contains("Invalid number input. Exam not added.", output);
            Assert.Contains("Exam added correctly", output);
            Assert.EndsWith("Exiting MyUni", output.TrimEnd());
            Assert.Equal(0, exitCode);
        }

        [Fact]
        public void printExams(){
            string output = run("Mario", "Rossi", "1", "Polimi", "3", "Polimi", "Analisi", "28", "n",
                "3", "Polimi", "Geo", "18", "y", "4", "Polimi");
            Assert.Contains("Exam of Analisi with mark 28", output);
            Assert.Contains("Compitino of Geo with mark 18", output);
        }

        [Fact]
        public void getAverageCountsFullExamsOnly(){
            string output = run("Mario", "Rossi", "1", "Polimi", "3", "Polimi", "Analisi", "28", "n",
                "3", "Polimi", "Fisica", "30", "n", "3", "Polimi", "Geo", "18", "y", "5", "Polimi", "5", "Bocconi");
            // Polimi averages 28 and 30 to 29, leaving out Geo, which was entered with y.
            Assert.Contains("Average is 29", output);
            Assert.Contains("Average is 0", output);
        }

        [Fact]
        public void changeStudentAddsSelectsAndAsksAgainOutOfRange(){
            string output = run("Mario", "Rossi", "6", "2", "Luigi", "Verdi", "6", "4", "1");
            Assert.Contains("\t2. Add new student", output);
            Assert.Contains("Student selected: Luigi Verdi", output);
            // With two students the range is [1-3], so 4 is refused and the prompt repeats before
            // 1 selects Mario.
            Assert.Contains("Select a student in range [1-3]: Select a student in range [1-3]: Selected Mario Rossi", output);
        }

        [Fact]
        public void menuAsksAgainOnTextAndExits(){
            string output = run("Mario", "Rossi", "uno");
            Assert.Contains("Invalid number input. Try again.", output);
            Assert.EndsWith("Exiting MyUni", output.TrimEnd());
            Assert.Equal(0, exitCode);
        }

        [Fact]
        public void averageIsZeroWithOnlyCompitini(){
            University university = new University("Polimi");
            // The third argument true matches the y answer in the earlier tests, which prints as
            // Compitino.
            university.addExam(new Exam("Geo", 18, true));
            Assert.Equal(0, university.getExamsAvg());
        }
    }
}
