using System;
using System.Collections.Generic;

namespace TAWorkbook
{
    /// <summary>
    /// Holds the test layout, the students indexed by barcode, and the per-question and grade
    /// totals.
    /// </summary>
    class TestData
    {
        private int num_questions;
        private int num_mcquestions;
        private int[] mc_histo;

        private int num_essay_questions;
        private float[] essay_points;
        private float[] essay_averages;
        private Dictionary<string, int> grade_histogram;

        private List<Student> student_data;
        private Dictionary<string, Student> student_barcode_map;

        private string[] answerKey;

        // Total number of questions in the test
        public int NumQuestions
        {
            get { return num_questions; }
            // Essay arrays are sized NumQuestions - NumMCQuestions, so NumMCQuestions must be set
            // first; a negative difference throws. Setting this clears essay totals.
            set {
                num_questions = value;
                // Reset the essay questions average points data.
                essay_averages = new float[NumQuestions - NumMCQuestions];
                essay_points = new float[NumQuestions - NumMCQuestions];
                for (int i = 0; i < NumQuestions - NumMCQuestions; ++i)
                {
                    essay_points[i] = essay_averages[i] = 0.0f;
                }
            }
        }
        // Number of MC questions in the test
        public int NumMCQuestions 
        {
            get { return num_mcquestions; }
            set
            {
                // Setting the count always replaces the histogram with zeros, so earlier counts
                // are lost.
                num_mcquestions = value;
                // Reset the MC questions histogram;
                mc_histo = new int[num_mcquestions];
                for (int i = 0; i < num_mcquestions; ++i)
                {
                    mc_histo[i] = 0;
                }
            }
        }
        // Histogram for MC questions
        public int[] MCHistogram {
            get { return this.mc_histo; }
        }

        // Number of essay questions in the test
        public int NumEssayQuestions
        {
            get { return num_essay_questions; }
            set
            {
                num_essay_questions = value;
            }
        }

        // Total accumulated points for each essay question
        public float[] EssayPoints
        {
            get { return essay_points; }
        }
        // Average points for each essay question
        public float[] EssayAverages
        {
            get { return essay_averages; }
        }
        // Histogram of letter grades for the students.
        public Dictionary<string, int> GradeHistogram
        {
            get { return grade_histogram; }
        }

        public int NumStudents
        {
            get { return student_data.Count; }
        }

        // Remove all of the student data, prep for re load
        public void ResetStudentData()
        {
            // Create a new, empty list of students
            student_data = new List<Student>();
            student_barcode_map = new Dictionary<string, Student>();
        }

        // Add a student
        public void AddStudent(Student student)
        {
            // Add the student to the list of student data
            student_data.Add(student);
            // Map barcode to student.
            student_barcode_map.Add(student.barcode, student);
        }

        // Get a student with a given index.
        public Student GetStudent(int idx)
        {
            return student_data[idx];
        }

        // Get a student with a given barcode.
        public Student GetStudentWithBarcode(string barcode)
        {
            // Throws KeyNotFoundException for an unknown barcode.
            return student_barcode_map[barcode];
        }

        // Reset the MC questions histogram data
        public void ResetMCHistogram()
        {
            if (mc_histo != null)
            {
                for (int i = 0; i < mc_histo.Length; ++i)
                {
                    mc_histo[i] = 0;
                }
            }
        }

        // Reset the grade histogram.
        public void ResetGradeHistogram()
        {
            grade_histogram = new Dictionary<string, int>();
        }

        // Add a grade to the grade histogram.
        public void AddGrade(string grade)
        {
            if (grade_histogram.ContainsKey(grade))
            {
                grade_histogram[grade] += 1;
            }
            else
            {
                grade_histogram.Add(grade, 1);
            }
        }
        // Add a MC question's correct response to the histogram
        public void AddMCCorrectResponse(int mcquestionidx)
        {
            // mcquestionidx is 0-based and must be below NumMCQuestions.
            MCHistogram[mcquestionidx]++;
        }

        // Access to the answer key array
        public string[] AnswerKey { 
            get {
                return this.answerKey;
            }
            set {
                this.answerKey = value;
            }
        }

        // Constructor / Initializer
        public TestData()
        {
            ResetStudentData();
            ResetGradeHistogram();
        }

        /// <summary>
        /// Resets the MC histogram via NumMCQuestions. Every barcode must already be added, and
        /// each response array and the workbook's answer key need at least cols entries. Comparison
        /// is exact and case-sensitive, and a null response throws.
        /// </summary>
        internal void SetMCResults(int cols, Dictionary<string, string[]> studentResponses)
        {
            this.NumMCQuestions = cols;

            TestData test_data = Globals.ThisWorkbook.test_data;
            foreach (string barcode in studentResponses.Keys)
            {
                Student s = this.GetStudentWithBarcode(barcode);
                string[] resp = studentResponses[barcode];
                s.marks = new bool[cols];
                s.answer = new string[cols];
                for (int j = 0; j < cols; ++j)
                {
                    s.marks[j] = resp[j].Equals(test_data.AnswerKey[j]);
                    s.answer[j] = resp[j];
                }
            }
        }
    }
}
