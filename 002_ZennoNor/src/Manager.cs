/*
 * Connects the windows to the dictionary and quiz logic, and every form reaches its data through
 * one Manager instance. Construction goes through switchDic, which creates the DicManager if
 * needed, loads the named or default dictionary and builds a TestManager over the loaded
 * dictionary. Selecting another dictionary runs the same path again, so the test always quizzes
 * the dictionary last loaded. Term and definition edits go straight to the current dictionary.
 * Quiz questions come from the TestManager. Lists handed to forms are copied into string arrays.
 */
using System;
using System.Collections.Generic;
using Core;
using System.Windows.Forms;
using System.Collections;


namespace ZennoNor
{
    class Manager
    {
        private TestManager _testManager;
        private DicManager _dicManager;        
        private Form _dicForm;    
        private Form _testForm;

        /// <summary>
        /// Passing null makes switchDic take the dictionary name that DicManager reports as its
        /// default, instead of selecting one by name.
        /// </summary>
        public Manager() : this(null) { }

        public Manager(string dictionaryName)
        {
            switchDic(dictionaryName);
        }

        /// <summary>
        /// The DicManager is created once and kept across switches, and only the TestManager is
        /// rebuilt each time.
        /// </summary>
        private void switchDic(string dicName)
        {
            if (dicManager == null)
                dicManager = new DicManager();

            string name;
            // With no name given, setCurrDictionary is not called, and only the default name is
            // loaded.
            if (dicName == null)
            {
                name = dicManager.getDefaultDicName();
            }
            else
            {
                dicManager.setCurrDictionary(dicName);
                name = dicName;
            }
            //Loading
            if (!dicManager.loadDic(name))
            {
                // If loading fails, the exception is thrown before the TestManager is replaced, so
                // the previous test object stays in place.
                throw new Exception("Dictionary " + name + " not found");
            }

            // A fresh TestManager is built over the newly loaded dictionary, so quiz progress from
            // the previous dictionary is not carried over.
            testManager = new TestManager(dicManager.currDic);

        }
        public TestManager testManager
        {
            get { return _testManager; }
            set { _testManager = value; }
        }
        public DicManager dicManager
        {
            get { return _dicManager; }
            set { _dicManager = value; }
        }
        public Form dicForm
        {
            get { return _dicForm; }
            set { _dicForm = value; }
        }
        public Form testForm
        {
            get { return _testForm; }
            set { _testForm = value; }
        }


        /** Test's functions. */
        public enum FORM_TYPE { dic_form, word_test_form, main_form };

        public string nextTerm()
        {
            return testManager.askNextTerm();
        }

        public string nextDefinition()
        {
            return testManager.askNextDefinition();
        }

        /// <summary>
        /// Each call builds a new form and overwrites the stored reference. Any other FORM_TYPE
        /// value, including main_form, does nothing.
        /// </summary>
        public void switchForm(FORM_TYPE form_type)
        {
            switch (form_type)
            {
                case FORM_TYPE.dic_form:
                    dicForm = new DictionaryForm(this);
                    dicForm.Show();
                    break;
                case FORM_TYPE.word_test_form:
                    // The reset runs before the form is built because the form's Load handler asks
                    // for the first word right away.
                    testManager.resetTest();
                    testForm = new TestForm(this);
                    testForm.Show();
                    break;
            }
        }

        /** Dictionary management. */
        public void createDictionary(string dicName)
        {
            // Only creates the dictionary. It neither selects nor loads it, so setCurrDictionary
            // is still needed to quiz it.
            dicManager.createDictionary(dicName);
        }

        public void setCurrDictionary(string dicName)
        {
            switchDic(dicName);
        }

        public void save()
        {
            dicManager.saveDic();
        }

        /** DicMngr functions. */
        public void resetTest()
        {
            testManager.resetTest();
        }

        public void deleteTerm(string word)
        {
            dicManager.currDic.deleteTerm(word);
        }

        public void addTerm(string word, string[] defs)
        {
            dicManager.currDic.addTerm(word, defs);
        }

        public void deleteDefinition(string definition)
        {
            dicManager.currDic.deleteDefinition(definition);
        }

        public void addDefinition(string definition, string[] terms)
        {
            dicManager.currDic.addDefinition(definition, terms);
        }

        public string[] getDefinitions(string term)
        {
            ICollection defs = dicManager.currDic.getDefinitions(term);
            // The collection is copied into an array of exactly its Count. For example, three
            // definitions give a three-element array, which TestForm assigns to a TextBox's Lines,
            // one per line.
            string[] array = new string[defs.Count];
            defs.CopyTo(array, 0);
            return array;
        }

        public string[] getTerms(string definition)
        {
            ICollection terms = dicManager.currDic.getTerms(definition);
            string[] array = new string[terms.Count];
            terms.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// Returns whatever the current dictionary hands back, without converting it to an array.
        /// </summary>
        public ICollection terms()
        {
            return dicManager.currDic.terms();
        }

        public ICollection definitions()
        {
            return dicManager.currDic.definitions();
        }

    }
}
