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
        /// The parts are zero-padded, so each keeps its place (month 1 day 11 and month 11 day 1 no
        /// longer match). Two calls in the same millisecond still collide.
        /// </summary>
        public static string generateRandomID(){
            return DateTime.UtcNow.Year.ToString() + DateTime.UtcNow.Month.ToString("00") + DateTime.UtcNow.Day.ToString("00") + DateTime.UtcNow.Hour.ToString("00") + DateTime.UtcNow.Minute.ToString("00") + DateTime.UtcNow.Second.ToString("00") + DateTime.UtcNow.Millisecond.ToString("000"); 
        }
    }
}
