using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Core
{
    /// <summary>
    /// This class handles the input and output of different dictionaries.
    /// </summary>
    public class DicManager
    {
        #region Constants

        /// <summary>
        /// Name of the dictionaries subdirectory containing dictionary files
        /// </summary>
        private const string DIC_PATH = "Data/Dictionaries";
        /// <summary>
        /// String containing file format of dictionary files
        /// </summary>
        private const string DIC_EXTENTION = "dic";
        /// <summary>
        /// String containing the name of the default dictionary
        /// </summary>
        private const string DIC_DEFAULT_NAME = "Default dictionary";
        /// <summary>
        /// String containing the name of the default dictionary file name
        /// </summary>
        private const string DIC_DEFAULT_FILE_NAME = DIC_DEFAULT_NAME + DIC_EXTENTION;

        #endregion

        #region Private variables

        /// <summary>
        /// List of strings containing present dictionary files
        /// </summary>
        private List<string> _dicFiles;

        private Dic _currDic;

        public List<string> dicFiles
        {
            get { return _dicFiles; }
            set { _dicFiles = value; }
        }

        public Dic currDic
        {
            get { return _currDic; }
            set { _currDic = value; }
        }

        #endregion

        /// <summary>
        /// Constructs the object and collects the dictionary files present in the dictionaries directory.
        /// It also validates the existance of the dictionaries directory
        /// </summary>
        public DicManager()
        {
            // The folder is resolved against the process's current working directory, not the
            // assembly location, so the same build can fail here when started from a different
            // directory.
            if (Directory.Exists(DIC_PATH))
            {
                dicFiles = new List<string>();
                // Entries are full relative paths such as "Data/Dictionaries/x.dic", not bare
                // names; getDictionaries strips the folder and extension again.
                dicFiles.AddRange(Directory.GetFiles(DIC_PATH, "*." + DIC_EXTENTION));
            }
            else
            {
                throw new Exception("Dictionaries directory 'Data/Dictionaries' does not exist");
            }
            
        }

        public string getDefaultDicName()
        {
            return DIC_DEFAULT_NAME;
        }

        /// <summary>
        /// Returns false and leaves currDic unchanged when no file exists for the name.
        /// </summary>
        public bool setCurrDictionary(string dicName)
        {
            return loadDic(dicName);
        }

        /// <summary>
        /// Leaves an existing dictionary file and the list unchanged.
        /// </summary>
        public void createDictionary(string dicName)
        {
            string filePath = Path.Combine(DIC_PATH, toDicFileName(dicName));
            if (File.Exists(filePath))
                return;

            Dic newDic = new Dic(dicName);
            DicReadWrite.write(filePath, newDic);
            // This adds the bare name, while the constructor stored paths; getDictionaries still
            // yields the same name for both, because GetFileNameWithoutExtension on a bare name
            // without a dot returns it unchanged.
            dicFiles.Add(dicName);
        }

        /// <summary>
        /// Tries to load the specified dictionary.
        /// If the specified dictionary does not exist, it returns false, 
        /// </summary>
        /// <param name="dictionaryName">Name of the dictionary.</param>
        /// <returns>True if the dictionary was successfully loaded, false otherwise</returns>
        public bool loadDic(string dictionaryName)
        {
            string fileName = toDicFileName(dictionaryName);
            // The name is used as given, so a name holding path separators or ".." resolves
            // outside the dictionaries folder.
            if (!File.Exists(Path.Combine(DIC_PATH, fileName)))
            {
                return false;
            }

            //we do know that the file exists, so load it
            currDic = loadDicFromFile(fileName);
            return true;
        }

        /// <summary>
        /// Saves the current dictionary.
        /// </summary>
        /// <returns>True if the current dictionary was succsesfully saved, false otherwise</returns>
        public bool saveDic()
        {
            if (currDic == null)
            {
                //there is no dic to save
                return false;
            }

            // The file name comes from currDic.name, so renaming the dictionary saves to a new
            // file and leaves the old one in place.
            saveDicToFile(Path.Combine(DIC_PATH, toDicFileName(currDic.name)));
            return true;
        }

        /// <summary>
        /// Gets the dictionaries present in the dictionaries directory.
        /// </summary>
        /// <returns>A list of strings containing the names of the dictionaries</returns>
        public List<string> getDictionaries()
        {
            List<string> dicNames = new List<string>();
            foreach (string s in dicFiles)
            {
                dicNames.Add(Path.GetFileNameWithoutExtension(s));
            }
            return dicNames;
        }

        /// <summary>
        /// Converts a given dictionary file name to it's corresponding dictionary name.
        /// </summary>
        /// <param name="dicFileName">Name of the dictionary file to convert.</param>
        /// <returns>The corresponding dictionary name</returns>
        public string toDicName(string dicFileName)
        {
            // Cuts at the first dot, so "a.b.dic" gives "a"; a name without any dot makes IndexOf
            // return -1 and Substring throw.
            return dicFileName.Substring(0, dicFileName.IndexOf('.'));
        }

        /// <summary>
        /// Converts a given dictionaryname to it's corresponding dictionary file name (usually by appending '.dic').
        /// </summary>
        /// <param name="dicName">Name of the dictionary to convert.</param>
        /// <returns>The corresponding dictionary file name</returns>
        public string toDicFileName(string dicName)
        {
            // Example: "French" becomes "French.dic".
            return dicName + "." + DIC_EXTENTION;
        }

        /// <summary>
        /// Saves the current dictionary to file.
        /// </summary>
        private void saveDicToFile(string fileName)
        {
            DicReadWrite.write(fileName, currDic);
        }

        /// <summary>
        /// Loads the specified dictionary file from the dictionaries directory into memory.
        /// </summary>
        /// <param name="fileName">The file name of the dictionary.</param>
        /// <returns>The dictionary contained in the specified file</returns>
        private Dic loadDicFromFile(string fileName)
        {
            return DicReadWrite.read(Path.Combine(DIC_PATH, fileName));
        }
    }
}
