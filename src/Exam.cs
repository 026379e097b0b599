/*
 * Holds one exam result: a name, a mark, a compitino flag and an identifier built from the current
 * UTC time when none is given. University.addExam uses Equals to reject duplicates. saveToDisk
 * writes the fields as key=value lines.
 */
namespace MyUni
{
    class Exam
    {
        private string name;
        private string uid;
        private ushort mark;
        private bool isCompitino;
        
        public Exam(string name, ushort mark, bool isCompitino, string uid = null){
            this.name = name;
            this.mark = mark;
            this.isCompitino = isCompitino;
            if (uid == null)
                uid = Basic.generateRandomID();
            this.uid = uid;
        }

        public override bool Equals(object obj)
        {
            Exam objC = obj as Exam;
            // Only the name counts, ignoring case, so "Math" with mark 18 equals "math" with mark
            // 30.
            return objC != null && name.ToLower() == objC.name.ToLower();
        }

        public string getName(){
            return name;
        }
        public ushort getMark(){
            return mark;
        }
        public bool getIsCompitino(){
            return isCompitino;
        }
        public string getUID(){
            return uid;
        }

        public void saveToDisk(string path, string file){
            Basic.writeToFile(path, file, new string[] {
                "uid=" + getUID(),
                "name=" + getName(),
                "mark=" + getMark(),
                "isCompitino=" + getIsCompitino()
            });
        }

    }
}
