/*
 * Holds a student's name, surname, generated identifier and list of universities, and forwards
 * exam actions to the matching University. Universities are matched by name ignoring case, and
 * adding, printing and averaging all use the first university whose lowercased name equals the one
 * given. saveToDisk writes the three fields as key=value lines.
 */
using System;
using System.Collections.Generic;

namespace MyUni
{
    class Student
    {
        private string name;
        private string surname;
        private string uid;
        private List<University> universities = new List<University>();

        public Student(string name, string surname, string uid = null){
            this.name = name;
            this.surname = surname;
            if (uid == null)
                uid = Basic.generateRandomID();
            this.uid = uid;
        }

        public string getName(){
            return name;
        }

        public string getSurname(){
            return surname;
        }

        public string getUID(){
            return uid;
        }

        public bool addUniversity(string name){
            // A University is built first so that its Equals can compare names ignoring case. If a
            // match is found, the new object and the identifier generated for it are discarded.
            University university = new University(name);
            foreach(University savedUniversity in universities){
                if(savedUniversity.Equals(university))
                    return false;
            }
            universities.Add(university);
            return true;
        }

        /// <summary>
        /// Returns false when no university matches. Otherwise it returns University.addExam's
        /// result, which is false when an exam with the same name already exists. The exam's
        /// identifier is generated when it is built here.
        /// </summary>
        public bool addExam(string name, ushort mark, bool isCompitino, string university){
            foreach(University savedUniversity in universities){
                if(savedUniversity.getName().ToLower().Equals(university.ToLower())){
                    return savedUniversity.addExam(new Exam(name, mark, isCompitino));
                }
            }
            return false;
        }

        public University searchUniversity(string name){
            foreach (University savedUniversity in universities)
            {
                if (savedUniversity.getName().ToLower().Equals(name.ToLower()))
                    return savedUniversity;
            }
            return null;
        }

        public List<University> GetUniversities(){
            return universities;
        }

        public void printUniversities(){
            if (universities.Count > 0){
                // Numbering here starts at 0, unlike the 1-based menus in Program.
                ushort i = 0;
                foreach(University savedUniversity in universities){
                    Console.WriteLine(i + ": " + savedUniversity.getName());
                    ++i;
                }
            }else{
                Console.WriteLine("No university for this student.");
            }
        }

        public void printExams(string university)
        {
            // If universities exist but none matches the name, the loop ends without printing
            // anything.
            if(universities.Count > 0){
                foreach (University savedUniversity in universities)
                {
                    if (savedUniversity.getName().ToLower().Equals(university.ToLower()))
                    {
                        savedUniversity.printExams();
                        break;
                    }
                }
            }else{
                Console.WriteLine("No university for this student.");
            }
        }

        public float getExamsAvg(string university){
            if(universities.Count > 0){
                foreach (University savedUniversity in universities)
                {
                    if (savedUniversity.getName().ToLower().Equals(university.ToLower()))
                    {
                        // The first match ends the search, so a later university with the same
                        // lowercased name is never reached.
                        return savedUniversity.getExamsAvg();
                    }
                }
            }
            // Reached when there are no universities or none matches; it is the same 0 that
            // University.getExamsAvg returns when it counts no exams.
            return 0;
        }

        public void saveToDisk(string path, string file)
        {
            Basic.writeToFile(path, file, new string[]{
                "uid=" + getUID(),
                "name=" + getName(),
                "surname=" + getSurname()
            });
        }
    }
}
