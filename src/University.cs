/*
 * Holds one university's name, generated identifier and exam list. It rejects an exam whose name
 * matches an existing one ignoring case. It prints its exams, and it averages the marks of full
 * exams only. saveToDisk writes the identifier and name as key=value lines.
 */
using System;
using System.Collections.Generic;

namespace MyUni
{
    class University
    {
        private string name;
        private string uid;
        private List<Exam> exams = new List<Exam>();

        public University(string name, string uid = null){
            this.name = name;
            if (uid == null)
                uid = Basic.generateRandomID();
            this.uid = uid;
        }

        public string getUID()
        {
            return uid;
        }

        public override bool Equals(object obj)
        {
            University objC = obj as University;
            // Only the name is compared, ignoring case; the identifier is not.
            return objC != null && name.ToLower() == objC.name.ToLower();
        }

        public string getName(){
            return name;
        }

        /// <summary>
        /// Duplicates are found with Exam.Equals, so the mark and compitino flag play no part.
        /// </summary>
        public bool addExam(Exam exam){
            foreach (Exam savedExam in exams)
            {
                if (savedExam.Equals(exam))
                    return false;
            }
            exams.Add(exam);
            return true;
        }

        public void printExams(){
            foreach(Exam savedExam in exams){
                Console.WriteLine((savedExam.getIsCompitino() ? "Compitino" : "Exam") + " of " + savedExam.getName() + " with mark " + savedExam.getMark());
            }
        }

        /// <summary>
        /// Compitino marks are left out of both the sum and the count. For marks 28 and 30 plus a
        /// compitino with 18, the result is 58 / 2 = 29. With no full exams it returns 0 instead of
        /// dividing by zero.
        /// </summary>
        public float getExamsAvg(){
            uint sum = 0;
            uint nExams = 0;
            foreach(Exam savedExam in exams){
                if(!savedExam.getIsCompitino()){
                    sum += savedExam.getMark();
                    ++nExams;
                }
            }
            return nExams == 0 ? 0 : (float)sum / nExams;
        }

        public void saveToDisk(string path, string file){
            Basic.writeToFile(path, file, new string[] {
                "uid=" + getUID(),
                "name=" + getName()
            });
        }
    }
}
