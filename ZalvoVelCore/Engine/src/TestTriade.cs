/*
 * Holds a field name, text and value, set once in the constructor and only readable afterwards;
 * TestResult.AddPageData creates one per call and attaches it to a page.
 */
namespace ZalvoVel
{
    public class TestTriade
    {
        private string testField = "";
        private string testText = "";
        private string testValue = "";

        public string TestField
        {
            get { return testField; }
        }
        public string TestText
        {
            get { return testText; }
        }
        public string TestValue
        {
            get { return testValue; }
        }

        public TestTriade(string field, string text, string value)
        {
            testField = field;
            testText = text;
            testValue = value;
        }
    }
}
