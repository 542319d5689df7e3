namespace TAWorkbook
{
    /// <summary>
    /// One student row; marks and answer stay null until MC results are set.
    /// </summary>
    class Student
    {
        // The name of the student
        internal string studentName;
        // The students id
        internal string studentId;
        // The barcode for the student pages
        internal string barcode;
        // Correct on MC questions
        internal bool[] marks;
        // Student answers
        internal string[] answer;
        // Score points
        internal float points;
        // Letter grade
        internal string grade;
        // Percentage score
        internal float percentage;
        // Percentile
        internal float percentile;

        // Constructor
        public Student(string studentName, string studentId, string barcode)
        {
            this.studentName = studentName;
            this.studentId = studentId;
            // barcode is the key TestData uses to look the student up, so it must be unique and
            // non-null.
            this.barcode = barcode;
        }
    }
}
