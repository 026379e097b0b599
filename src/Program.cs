/*
 * Runs the console menu over an in-memory list of students, with one selected student kept in a
 * shared static field. Main prints a banner and enters printMenu, which calls chooseStudent
 * whenever no student is selected, so a student is always picked or created before any menu action
 * runs. Each action passes work to the selected Student. New students and universities are also
 * written under a users folder named by their generated identifiers.
 */
using System;
using System.Collections.Generic;

namespace MyUni
{
    class Program
    {
        /// <summary>
        /// Holds every student created during this run, in creation order, which is the order
        /// chooseStudent numbers them in.
        /// </summary>
        static private List<Student> students = new List<Student>();
        /// <summary>
        /// Null until the first student is chosen or created; the menu actions call methods on it
        /// and rely on the loop having set it first.
        /// </summary>
        static private Student current = null;
        static void Main(string[] args)
        {
            Console.WriteLine("MyUni C# edition developed by Alex Rivera\n");
            printMenu();
        }

        static void printMenu(){
            bool exit = false;
            do
            {
                if (current == null){
                    chooseStudent();
                }else{
                    Console.WriteLine();
                    Console.WriteLine("Student selected: " + current.getName() + " " + current.getSurname());
                    Console.WriteLine("Main menu");
                    string[] menuOptions = { "Add university", "Print universities", "Add exam mark", "Print exams", "Get average", "Change student", "Exit" };
                    ushort i = 1;
                    foreach(string menuOption in menuOptions)
                    {
                        Console.WriteLine("\t" + i + ". " + menuOption);
                        ++i;
                    }
                    // ushort.Parse throws on empty, non-numeric, negative or above-65535 input,
                    // and the prompt repeats until it parses. The range is not checked here, so a
                    // number such as 9 matches no case and the menu is simply shown again.
                    bool valid = false;
                    ushort inputValue = 0;
                    do{
                        try{
                            inputValue = ushort.Parse(Basic.inputValue("Choose a number from range [1-" + menuOptions.Length + "]: "));
                            valid = true;
                        }catch (Exception){
                            Console.WriteLine("Invalid number input. Try again.");
                        }
                    } while (!valid);
                    switch (inputValue)
                    {
                        case 1:
                            addUniversity();
                            break;
                        case 2:
                            current.printUniversities();
                            break;
                        case 3:
                            addExam();
                            break;
                        case 4:
                            // The university name is matched ignoring case inside Student.
                            current.printExams(Basic.inputValue("University name: "));
                            break;
                        case 5:
                            Console.WriteLine("Average is " + current.getExamsAvg(Basic.inputValue("University name: ")));
                            break;
                        case 6:
                            // Choosing or creating a student replaces current, and the next loop
                            // pass shows the menu for that student.
                            chooseStudent();
                            break;
                        case 7:
                            exit = true;
                            break;
                        
                    }
                   
                }
            } while (!exit);
            Console.WriteLine("Exiting MyUni");
        }

        static void addExam(){
            
            Console.WriteLine("Adding new exam");
            string uni = Basic.inputValue("University name: ");
            // Arguments are evaluated left to right, so the prompts run in the order name, mark,
            // compitino. A mark that is not a number is caught below and the exam is not added.
            // Only a lowercase "y" counts as a compitino.
            try{
                if (current.addExam(Basic.inputValue("Name: "), ushort.Parse(Basic.inputValue("Mark: ")), Basic.inputValue("Compitino [y/n]: ") == "y", uni))
                {
                    Console.WriteLine("Exam added correctly");
                }
                else
                {
                    Console.WriteLine("Exam not added because university does not exists or exam already in your exams list.");
                }
            }catch (Exception){
                Console.WriteLine("Invalid number input. Exam not added.");
            }
        }

        static void addUniversity(){
            if(current.addUniversity(Basic.inputValue("University name: ")))
            {
                // Student.addUniversity appends to the end of its list, so the last entry is the
                // one just added.
                University university = current.GetUniversities()[current.GetUniversities().Count - 1];
                // The folder is users, then the student uid, then university, then the university
                // uid; Basic.writeToFile turns the backslashes into the platform separator.
                university.saveToDisk("users\\" + current.getUID() + "\\university\\" + university.getUID(), "details.txt");
                Console.WriteLine("University added correctly");
            }else{
                Console.WriteLine("Error, university already exists.");
            }
        }

        static void chooseStudent(){
            if(students.Count > 0){
                Console.WriteLine("Available students:");
                ushort i = 1;
                foreach(Student student in students){
                    Console.WriteLine("\t" + i + ". " + student.getName() + " " + student.getSurname());
                    ++i;
                }
                // i is now one past the last student, so with 2 students the add option is number
                // 3.
                Console.WriteLine("\t" + i + ". Add new student");
                bool valid = false;
                ushort inputValue = 0;
                do
                {
                    try
                    {
                        inputValue = ushort.Parse(Basic.inputValue("Select a student in range [1-" + i + "]: "));
                        // Unlike the main menu, an out-of-range number leaves valid false, so the
                        // prompt repeats.
                        valid = inputValue >= 1 && inputValue <= i;
                    }catch (Exception){
                        Console.WriteLine("Invalid number input. Try again.");
                    }
                } while (!valid);
                if(inputValue == i){
                    newStudent();
                }else{
                    // Subtracting 1 turns the 1-based menu number into a list index.
                    current = students[inputValue - 1];
                    Console.WriteLine("Selected " + current.getName() + " " + current.getSurname());
                }
            }else{
                Console.WriteLine("No student available. Creating a new one.");
                newStudent();
            }
        }

        static void newStudent()
        {
            Console.WriteLine("Enter new user details.");
            string name = Basic.inputValue("Name: ");
            string surname = Basic.inputValue("Surname: ");
            Student student = new Student(name, surname);
            students.Add(student);
            // The student is saved as details.txt in its own folder before becoming current.
            student.saveToDisk("users\\" + student.getUID(), "details.txt");
            current = student;
        }
    }
}
