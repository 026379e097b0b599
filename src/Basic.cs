using System;
using System.IO;

namespace MyUni
{
    class Basic
    {
        public static string inputValue(string message){
            Console.Write(message);
            return Console.ReadLine();
        }

        public static void writeToFile(string path, string file, string[] content){
            // Callers join paths with backslashes, which are made the platform's separator here;
            // the file is overwritten if it already exists.
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            createFolder(path);
            File.WriteAllLines(Path.Combine(path, file), content);
        }

        public static string[] readFromFile(string path){
            return File.ReadAllLines(path);
        }

        public static void createFolder(string path){
            Directory.CreateDirectory(path);
        }

        public static bool existsFolder(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// The parts are not zero-padded, so different times can give the same string (for example
        /// month 1 day 11 and month 11 day 1). Two calls in the same millisecond also collide.
        /// </summary>
        public static string generateRandomID(){
            return DateTime.UtcNow.Year.ToString() + DateTime.UtcNow.Month.ToString() + DateTime.UtcNow.Day.ToString() + DateTime.UtcNow.Hour.ToString() + DateTime.UtcNow.Minute.ToString() + DateTime.UtcNow.Second.ToString() + DateTime.UtcNow.Millisecond.ToString(); 
        }
    }
}
