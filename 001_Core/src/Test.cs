using System;
using System.Collections.Generic;
using System.Linq;

namespace Core
{
    /// <summary>
    /// A quiz over one dictionary. Correct answers add 1 to score, wrong ones subtract 1, so the
    /// score can go negative.
    /// </summary>
    public class Test
    {
        public Test(Dic dic)
        {
            originalDic = dic;
            reset();
        }


        /// <summary>
        /// Number of correct answers needed before a term leaves termsLeft; a value of 0 or less
        /// removes it after its first correct answer.
        /// </summary>
        private int _askSameTerm = 1;
        public int askSameTerm
        {
            get { return _askSameTerm; }
            set { _askSameTerm = value; }
        }
        private int _askSameDef = 1;
        public int askSameDef
        {
            get { return _askSameDef; }
            set { _askSameDef = value; }
        }


        public Dictionary<string, int> corrDefAnswers
        {
            get { return _corrDefAnswers; }
            set { _corrDefAnswers = value; }
        }

        public Dictionary<string, int> corrTermAnswers
        {
            get { return _corrTermAnswers; }
            set { _corrTermAnswers = value; }
        }

        public Dictionary<string, int> incorrDefAnswers
        {
            get { return _incorrDefAnswers; }
            set { _incorrDefAnswers = value; }
        }

        public Dictionary<string, int> incorrTermAnswers
        {
            get { return _incorrTermAnswers; }
            set { _incorrTermAnswers = value; }
        }

        private Dictionary<string, int> _corrDefAnswers;
        private Dictionary<string, int> _corrTermAnswers;
        private Dictionary<string, int> _incorrDefAnswers;
        private Dictionary<string, int> _incorrTermAnswers;

        public Dic originalDic
        {
            get { return _originalDic; }
            set { _originalDic = value; }
        }

        public List<string> termsLeft
        {
            get { return _termsLeft; }
            set { _termsLeft = value; }
        }

        public List<string> defsLeft
        {
            get { return _defsLeft; }
            set { _defsLeft = value; }
        }

        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        private Dic _originalDic;

        private List<string> _termsLeft;
        private List<string> _defsLeft;

        private int _score;

        public string nextTerm()
        {
            // Null means that every term has reached askSameTerm.
            if (termsLeft.Count == 0)
                return null;

            // A new Random for each call is seeded from the clock on .NET Framework, so calls
            // close together can repeat the same pick. The item is not removed; only correct
            // answers do that.
            Random r = new Random();
            int index = r.Next(0, termsLeft.Count);
            return termsLeft[index];
        }

        public string nextDef()
        {
            if (defsLeft.Count == 0)
                return null;

            Random r = new Random();
            int index = r.Next(0,defsLeft.Count);
            return defsLeft[index];
        }

        public void setDic(Dic dic)
        {
            originalDic = dic;
            // Only the remaining lists are rebuilt; score and counters carry over from the old
            // dictionary.
            resetPrivateDics();
        }
        /// <summary>
        /// Answers the terms for a given definition. 
        /// The definition and array containing the terms are passed by perameter.
        /// The given answer is checked against all terms for the given definition, 
        /// changing correctness-attributes of the given definition.
        /// </summary>
        /// <param name="def">The definition.</param>
        /// <param name="answerTerms">The terms.</param>
        /// <returns>True if one of the answered terms matches a term of the definition. False otherwise</returns>
        public bool answerDef(string def, string[] answerTerms)
        {
            bool correct = false;
            // getTerms throws when def is not in the dictionary, and then no answer is recorded.
            foreach (string term in originalDic.getTerms(def))
            {//for each term in the given defnition
                foreach (string _answer in answerTerms)//for each term in the array to be compared with.
                {                
                    string answer = Tools.trimInsideString(_answer);
                    answer = answer.ToLower();

                    // Skipping blanks keeps "" from matching everything, since every string
                    // contains the empty string.
                    if (answer.Length == 0)
                    {//if the answer is empty, it may very realistically be so, due to bad programming/user error in parsing terms.
                        continue;
                    }

                    // Substring match: "at" counts as correct for "cat". Whitespace is only
                    // collapsed in the answer, so a stored term with double spaces can miss.
                    if (term.ToLower().Contains(answer))
                    { //answer is correct
                        correct = true;
                        // Leaves only the inner loop; the outer loop keeps checking, but correct
                        // cannot go back to false.
                        break;
                    }
                }
            }
            registerDefAnswer(correct, def);

            return correct;
        }

        /// <summary>
        /// Answers the definitions for a given term. 
        /// The term and array containing the definitions are passed by perameter.
        /// The given answer is checked against all definitions for the given word, 
        /// changing correctness-attributes of the given term.
        /// </summary>
        /// <param name="word">The term.</param>
        /// <param name="answerDefs">The defs.</param>
        /// <returns>True if one of the answered definitions matches a definition of the term. False otherwise</returns>
        public bool answerTerm(string word, string[] answerDefs)
        {
            bool correct = false;
            foreach (string def in originalDic.getDefinitions(word))
            {//for each definition in the initial Word
                foreach (string _answer in answerDefs) //for each definition in the array to be compared to.
                {               
                    string answer = Tools.trimInsideString(_answer);
                    answer = answer.ToLower();

                    if (answer.Length == 0)
                    {//if the answer is empty, it may very realistically be so, due to bad programming/user error in parsing terms.
                        continue;
                    }

                    if (def.ToLower().Contains(answer))
                    { //answer is correct
                        correct = true;
                        break;
                    }
                }
            }
            
            registerTermAnswer(correct, word);
            return correct;
        }

        private void registerTermAnswer(bool correct, string term)
        {
            if (correct)
            {
                if(corrTermAnswers.ContainsKey(term))
                    corrTermAnswers[term] = (corrTermAnswers[term] + 1);
                else
                    corrTermAnswers.Add(term, 1);

                // Only correct answers count toward removal; wrong answers never take a term out
                // of the quiz.
                if(corrTermAnswers[term] >= askSameTerm)
                    termsLeft.Remove(term);

                score += 1;
                return;
            }
            else
            {
                // A wrong answer never resets the correct count, so correct answers given earlier
                // still count toward removal.
                if (incorrTermAnswers.ContainsKey(term))
                    incorrTermAnswers[term] = (incorrTermAnswers[term] + 1);
                else
                    incorrTermAnswers.Add(term, 1);

                score -= 1;
            }
        }

        private void registerDefAnswer(bool correct, string def)
        {
            if (correct)
            {
                if (corrDefAnswers.ContainsKey(def))
                    corrDefAnswers[def] = (corrDefAnswers[def] + 1);
                else
                    corrDefAnswers.Add(def, 1);

                if (corrDefAnswers[def] >= askSameDef)
                    defsLeft.Remove(def);

                score += 1;
                return;
            }
            else
            {
                if (incorrDefAnswers.ContainsKey(def))
                    incorrDefAnswers[def] = (incorrDefAnswers[def] + 1);
                else
                    incorrDefAnswers.Add(def, 1);

                score -= 1;
            }
        }


        /// <summary>
        /// resets the Test parameters.
        /// This is the score and the private Dictionary objects.
        /// </summary>
        public void reset()
        {
            resetScore();
            resetPrivateDics();
        }

        private void resetScore()
        {
            _incorrDefAnswers = new Dictionary<string, int>();
            _incorrTermAnswers = new Dictionary<string, int>();
            _corrDefAnswers = new Dictionary<string, int>();
            _corrTermAnswers = new Dictionary<string, int>();
            score = 0;
        }

        private void resetPrivateDics()
        {
            termsLeft = new List<string>();
            // Copies the keys, so answers remove items from these lists and never from the
            // dictionary.
            foreach (string s in originalDic.terms())
            {
                termsLeft.Add(s);
            }
            defsLeft = new List<string>();
            foreach (string s in originalDic.definitions())
            {
                defsLeft.Add(s);
            }
        }
    }
}
