using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core
{
    /// <summary>
    /// A class describing a word dictionary. Two dictionaries handles the connection between
    /// words this way.
    /// 
    /// One dictionary contains terms. A term is mapped to a list of definitions.
    /// The other dictionary contains definitions. A definition is mapped to a list of terms.
    /// </summary>
    [Serializable]
    public class Dic : System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Contains the name of the dictionary for the Term dictionary
        /// </summary>
        private string termDictionaryName;
        /// <summary>
        /// Contains the name of the dictionary for the Definition dictionary
        /// </summary>
        private string definitionDictionaryName;
        /// <summary>
        /// The term dictionary, which defines the given definitions for a term
        /// </summary>
        private SortedDictionary<String, Word<String>> termDictionary;
        /// <summary>
        /// The definition dictionary, which defined the given terms per definition.
        /// </summary>
        private SortedDictionary<String, Word<String>> definitionDictionary;

        private string _name;

        /// <summary>
        /// This is needed for the Serializable interface to work.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="ctxt">The CTXT.</param>
        public Dic(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            name = (string)info.GetValue("name", typeof(string));
            FromDictionaryName = (string)info.GetValue("from", typeof(string));
            ToDictionaryName = (string)info.GetValue("to", typeof(string));
            termDictionary = (SortedDictionary<String, Word<String>>)info.GetValue("terms", typeof(SortedDictionary<String, Word<String>>));
            definitionDictionary = (SortedDictionary<String, Word<String>>)info.GetValue("definitions", typeof(SortedDictionary<String, Word<String>>));
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext ctxt)
        {
            info.AddValue("name", name);
            info.AddValue("from", FromDictionaryName);
            info.AddValue("to", ToDictionaryName);
            info.AddValue("terms", termDictionary);
            info.AddValue("definitions", definitionDictionary);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Dic"/> class.
        /// </summary>
        /// <param name="name">Name of the dictionary.</param>
        public Dic(string name)
        {
            this.name = name;
            termDictionary = new SortedDictionary<string, Word<string>>();
            definitionDictionary = new SortedDictionary<string, Word<string>>();  
            FromDictionaryName = "From";
            ToDictionaryName = "To";
        }

        public Dic(string name, SortedDictionary<string, Word<string>> Terms, SortedDictionary<String, Word<String>> Definitions)
            : this(name)
        {
            // Copies only the outer maps; the Word objects and their neighbour lists stay shared
            // with the caller's maps.
            termDictionary = new SortedDictionary<string, Word<string>>(Terms);
            definitionDictionary = new SortedDictionary<string, Word<string>>(Definitions);
        }

        /// <summary>
        /// Gets the name of the dictionary for the Term dictionary.
        /// </summary>
        /// <value>
        /// The name of the term dictionary.
        /// </value>
        public string FromDictionaryName
        {
            get
            {
                return termDictionaryName;
            }
            set { termDictionaryName = value; }
        }

        /// <summary>
        /// Gets the name of the dictionary for the Definition dictionary.
        /// </summary>
        /// <value>
        /// The name of the definition dictionary.
        /// </value>
        public string ToDictionaryName
        {
            get { return definitionDictionaryName; }
            set { definitionDictionaryName = value; }
        }

        /// <summary>
        /// Gets the term dictionary.
        /// </summary>
        /// <value>
        /// The term dictionary.
        /// </value>
        public SortedDictionary<string, Word<string>> TermDictionary
        {
            get { return termDictionary; }
        }

        /// <summary>
        /// Gets the definition dictionary.
        /// </summary>
        /// <value>
        /// The definition dictionary.
        /// </value>
        public SortedDictionary<string, Word<string>> DefinitionDictionary
        {
            get { return definitionDictionary; }
        }

        /// <summary>
        /// The name of the dictionary
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The number of present terms inside the dictionary.
        /// Note, that one term may have multiple definitions.
        /// </summary>
        public int countTerms
        {
            get
            {
                if (termDictionary != null)
                    return termDictionary.Count;
                else
                    return 0;
            }
        }

        /// <summary>
        /// The number of present definitions inside the dictionary.
        /// Note, that one term may have multiple definitions.
        /// </summary>
        public int countDefinitions
        {
            get
            {
                if (definitionDictionary != null)
                    return definitionDictionary.Count;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Adds the term, and all its definitions.
        /// </summary>
        /// <param name="term">The term.</param>
        /// <param name="definitions">The definitions.</param>
        public void addTerm(string term, string[] definitions)
        {
            //adding term
            Word<string> wTerm = addTerm(term);

            //adding definitions
            foreach(string definition in definitions)
            {
                //add the definition
                Word<string> wDef = addDefinition(definition);

                //add connections for the term and definitions (symmetric, so one way of both only suffices).
                wTerm.addNeightbour(definition);
                // Both directions are written on purpose, which keeps the two maps mirrored.
                wDef.addNeightbour(term);
            }
        }

        /// <summary>
        /// Adds the definition and all it's terms-
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="terms">The terms.</param>
        public void addDefinition(string definition, string[] terms)
        {
            //adding definition
            Word<string> wDef = addDefinition(definition);

            //adding terms
            foreach (string term in terms)
            {//add it term by term, using the addTerm(string term)-method.
                
                //add the term
                Word<string> wTerm = addTerm(term);

                //add connections for the defintion and terms (symmetric, so one way of both only suffices).
                wDef.addNeightbour(term);
                wTerm.addNeightbour(definition);
            }
        }

        public void deleteTerm(string term)
        {
            if (!termDictionary.ContainsKey(term))
                return;

            Word<string> wTerm = termDictionary[term]; //term container, containing the string term, and a collection of its neighbours (definitions)

            // Modifies the definitions' lists and never wTerm.Neighbours, so this enumeration
            // stays valid.
            foreach (string def in wTerm.Neighbours)
            {
                //gets the definition container for the term
                if (!definitionDictionary.ContainsKey(def))
                    throw new Exception("The definition of the term is not in the Definitions dictionary!");

                Word<string> wDef = definitionDictionary[def]; //Definition container, containing the string definition, and a collection of its neighbours (terms)

                if (!wDef.Neighbours.Contains(term))
                    throw new Exception("The definition of the term does not contain a link back to the term!");

                //remove links in the definition-neighbour-collection, and remove elements.
                wDef.Neighbours.Remove(term);

                // A definition left with no terms is removed as well. Example: deleting "chat",
                // the only term for "cat", also removes "cat".
                if (wDef.Neighbours.Count == 0)
                    definitionDictionary.Remove(def);
            }

            //we have now all related defintion links to the term. We therefore remove it.
            termDictionary.Remove(term);
        }

        /// <summary>
        /// This method was not implemented, as it is deemed unessessary.
        /// </summary>
        /// <param name="definition">The definition.</param>
        public void deleteDefinition(string definition)
        {
            throw new System.NotImplementedException("This method was not implemented, as it is deemed unessessary.");
        }

        /// <summary>
        /// Gets all the terms in the dictionary.
        /// </summary>
        /// <value>
        /// all terms as an ICollection.
        /// </value>
        public ICollection terms()
        {
            // A live view of the keys, so adding or removing terms while iterating over it throws.
            return termDictionary.Keys;
        }

        /// <summary>
        /// Gets all the definitions in the dictionary.
        /// </summary>
        /// <value>
        /// all definitions as an ICollection.
        /// </value>
        public ICollection definitions()
        {
            return definitionDictionary.Keys;
        }

        /// <summary>
        /// Gets the definitions for a given term.
        /// </summary>
        /// <param name="term">The term.</param>
        /// <returns>The definitions of the term</returns>
        public ICollection getDefinitions(string term)
        {
            if (termDictionary.ContainsKey(term))
            {
                Word<string> w = termDictionary[term];
                // Returns the stored collection itself; changing it breaks the mirror with the
                // definition map.
                return w.Neighbours;
            }
            else throw new Exception("Term not found");
        }

        /// <summary>
        /// Gets the terms for a given definition.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <returns>The terms of the definition</returns>
        public ICollection getTerms(string definition)
        {
            if (definitionDictionary.ContainsKey(definition))
            {
                Word<string> w = definitionDictionary[definition];
                return w.Neighbours;
            }
            else throw new Exception("Definition not found");
        }

        /// <summary>
        /// Gets an enumerator over the definitions.
        /// </summary>
        public IEnumerator definitionsEnumerator()
        {
            return definitionDictionary.Keys.GetEnumerator();
        }

        /// <summary>
        /// Adds the term.
        /// </summary>
        /// <param name="term">The term.</param>
        /// <returns>The container of the term</returns>
        private Word<string> addTerm(string term)
        {
            if (termDictionary.ContainsKey(term))
                return termDictionary[term];
            else
            {
                Word<string> wTerm = new Word<string>(term);
                termDictionary.Add(term, wTerm);
                return wTerm;
            }
        }

        /// <summary>
        /// Adds the definition.
        /// </summary>
        /// <param name="def">The definition.</param>
        /// <returns>The container of the definition</returns>
        private Word<string> addDefinition(string def)
        {
            if (definitionDictionary.ContainsKey(def))
                return definitionDictionary[def];
            else
            {
                Word<string> wDef = new Word<string>(def);
                definitionDictionary.Add(def, wDef);
                return wDef;
            }
        }
    }
}
