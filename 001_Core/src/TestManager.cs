using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// Holds quizzes by name and forwards every question and answer to the active one; each call
    /// needs an active test and throws NullReferenceException if none was set.
    /// </summary>
    public class TestManager
    {
        private Test activeTest;

        public Dictionary<string, Test> tests
        {
            get { return _tests; }
            set { _tests = value; }
        }

        private Dictionary<string, Test> _tests;

        public TestManager(Dic dic)
        {
            tests = new Dictionary<string, Test>();
            
            //no test specified, so use default
            newTest(dic);
        }

        public Test newTest(Dic dic)
        {
            // Uses the dictionary's name as the test key, so a second dictionary with the same
            // name reuses the first one's test.
            return newTest(dic.name, dic);
        }

        /// <summary>
        /// Creates a new test. 
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="dic">The dic.</param>
        /// <returns>The test with the given name, which is now the active test</returns>
        public Test newTest(string testName, Dic dic)
        {
            //first, check if test exists alreadty
            if (!tests.ContainsKey(testName))
            {
                //We don't want two of the same tests.
                tests.Add(testName, new Test(dic));
            }

            //either a new test is created, or it already exsisted, 
            //either way, it should now be the active test
            setActiveTest(testName);

            // When the name already exists, the passed dic is ignored and the existing test keeps
            // its old dictionary and progress.
            return tests[testName];
        }

        public void resetTest()
        {
            // Clears the score and counters and refills the remaining terms and definitions from
            // the test's dictionary.
            activeTest.reset();
        }

        /// <summary>
        /// An unknown name returns false and keeps the previous active test.
        /// </summary>
        public bool setActiveTest(string name)
        {
            if (tests.ContainsKey(name))
            {
                activeTest = tests[name];
                return true;
            }
            return false;
        }

        public Test getActiveTest()
        {
            return activeTest;
        }

        /// <summary>
        /// Ask for the next term. 
        /// The next term is selected at random among the terms left.
        /// </summary>
        /// <returns>The next term to ask.</returns>
        public string askNextTerm()
        {
            return activeTest.nextTerm();
        }

        /// <summary>
        /// Ask for the next definition. 
        /// The next definition is selected at random among the definitions left.
        /// </summary>
        /// <returns>The next definition to ask for.</returns>
        public string askNextDefinition()
        {
            return activeTest.nextDef();
        }

        /// <summary>
        /// Answers the term. 
        /// The definitions are checked agains all the definitions for the given word.
        /// 'correctness' is registered for the given term, passed by perameter.
        /// </summary>
        /// <param name="term">The term to answer for.</param>
        /// <param name="answer">An array containing definitions.</param>
        /// <returns>True if the answer was right, false otherwise</returns>
        public bool answerTerm(string term, string[] answer)
        {
            return activeTest.answerTerm(term, answer);
        }

        /// <summary>
        /// Answers the def. 
        /// The terms are checked agains all the terms for the given definition.
        /// 'correctness' is registered for the given definition, passed by perameter.
        /// </summary>
        /// <param name="def">The the definition.</param>
        /// <param name="answer">An array containing terms.</param>
        /// <returns>True if the answer was right, false otherwise</returns>
        public bool answerDef(string def, string[] answer)
        {
            return activeTest.answerDef(def, answer);
        }

        /// <summary>
        /// returns the score of the active test
        /// </summary>
        public int getScore()
        {
            return activeTest.score;
        }

        public int getScore(string testName)
        {
            // Throws KeyNotFoundException for an unknown test name.
            return tests[testName].score;
        }
    }
}
