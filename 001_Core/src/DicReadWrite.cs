using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace Core
{
    /// <summary>
    /// Maps a Dic to and from an XML file whose layout is fixed by the tag constants below.
    /// </summary>
    public class DicReadWrite
    {
        #region Tags for the xml file.
        /// <summary>
        /// Prefix: None
        /// Child element of: None.
        /// Tag name: dictionary.
        /// 
        ///Root element of the file. Contains 'name', 'language' and 'word' tags
        /// </summary>
        public const string DICTIONARY_TAG = "dictionary";
        /// <summary>
        /// Prefix: None.
        /// Child element of: DICTIONARY_TAG.
        /// Tag name: name.
        /// 
        ///The name of the dictionary.
        /// </summary>
        public const string DIC_NAME_TAG = "name";
        /// <summary>
        /// Wraps FROM_TAG and TO_TAG; read ignores this element itself and only picks up its
        /// children.
        /// </summary>
        public const string LANGUAGE_TAG = "language";
        public const string FROM_TAG = "from";
        public const string TO_TAG = "to";

        /// <summary>
        /// Prefix: None.
        /// Child element of: DICTIONARY_TAG.
        /// Tag name: word.
        /// 
        ///A container for a term and it's definitions. 
        ///If multiple definitions are needed, either add multiple Word tags 
        ///with the same term-element-contents, or add multipe definition-elements.
        /// </summary>
        public const string WORD_TAG = "word";
        /// <summary>
        /// Prefix: None.
        /// Child element of: WORD_TAG.
        /// Tag name: term.
        /// 
        ///A term within the definition dictionaryy, given by the contained string value.
        /// </summary>
        public const string TERM_TAG = "term";
        /// <summary>
        /// Prefix: None.
        /// Child element of: WORD_TAG.
        /// Tag name: definition.
        /// 
        ///A definitions of a term, given by the contained string value.
        /// </summary>
        public const string DEFINITION_TAG = "definition";
        #endregion


        public static Dic read(string filename)
        {    
            XmlTextReader reader = new XmlTextReader(filename);
            // DTDs are refused and no resolver is set, so the file cannot pull in outside
            // entities.
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;
            // Placeholder name, kept only when the file has no name element.
            Dic dic = new Dic("not-assigned");
            string term = "";
            List<String> definitions = new List<string>();

            try
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {

                        case XmlNodeType.Element://if a new tag-label tagger is used
                            if (reader.Name.Equals(DIC_NAME_TAG))
                            {
                                //NOTE: THIS IS THE NAME OF THE FILE, not of the Dic-file being read
                                reader.Read();
                                dic.name = reader.Value;
                            }
                            else if (reader.Name.Equals(FROM_TAG))
                            {
                                reader.Read();
                                dic.FromDictionaryName = reader.Value;
                            }
                            else if (reader.Name.Equals(TO_TAG))
                            {
                                reader.Read();
                                dic.ToDictionaryName = reader.Value;
                            }
                            else if (reader.Name.Equals(WORD_TAG))
                            {//a new term is started.
                                // Resetting here keeps definitions of one word element from leaking
                                // into the next.
                                term = "";
                                definitions = new List<string>();
                            }
                            else if (reader.Name.Equals(TERM_TAG))
                            {
                                //get term from tag.
                                reader.Read();
                                term = reader.Value;
                            }
                            else if (reader.Name.Equals(DEFINITION_TAG))
                            {
                                //get definition from tag
                                reader.Read();
                                definitions.Add(reader.Value);
                            }
                            break;

                        case XmlNodeType.Text://does not get used atm.
                            break;

                        case XmlNodeType.EndElement://if end tag is used

                            if (reader.Name.Equals(WORD_TAG))
                            {//if end of a term is reached, add the term to Dic.
                                string[] def = definitions.ToArray();
                                // addTerm merges, so repeated word elements with the same term add
                                // their definitions to one entry.
                                dic.addTerm(term, def);
                            }
                            break;

                        case XmlNodeType.Attribute: //does not get used atm.
                            
                            break;
                        
                    }
                }
            }
            finally
            {
                reader.Close();
            }
            return dic;
        }

        public static void write(string filename, Dic dic)
        {
            // Overwrites an existing file.
            XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;

            try
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(DICTIONARY_TAG);
                writer.WriteElementString(DIC_NAME_TAG, dic.name);

                writer.WriteStartElement(LANGUAGE_TAG);
                writer.WriteElementString(FROM_TAG, dic.FromDictionaryName);
                writer.WriteElementString(TO_TAG, dic.ToDictionaryName);
                writer.WriteEndElement();

                // Terms come out in sorted key order, because terms() returns the keys of a
                // SortedDictionary.
                foreach (String s in dic.terms())
                {
                    writer.WriteStartElement(WORD_TAG);
                    writer.WriteElementString(TERM_TAG, s);
                    foreach (String def in dic.getDefinitions(s))
                    {
                        writer.WriteElementString(DEFINITION_TAG, def);
                    }
                    writer.WriteEndElement();
                }
                // Closes the dictionary root; the language element was closed above.
                writer.WriteFullEndElement();
            }
            finally
            {
                writer.Close();
            }
        }
    }
}
