/*
 * xUnit tests of the Core dictionary and quiz types. Each test runs in its own temporary working
 * folder set up by DataFolder, so files such as written.dic land there and the shipped default
 * dictionary is the only one present at start. Most tests build on sample, where the definition
 * happy belongs to two terms; the reverse lookup, the definition quiz and the delete rule depend
 * on that.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Core;
using Xunit;

namespace ZennoNor.Tests
{
    /// <summary>
    /// The rules of Core that the quiz and the dictionary window rest on.
    /// </summary>
    public class CoreTests : DataFolder
    {
        private static Dic sample()
        {
            Dic dic = new Dic("Sample");
            dic.addTerm("glad", new[] { "happy", "cheerful" });
            dic.addTerm("lykkelig", new[] { "happy" });
            dic.addTerm("hund", new[] { "dog" });
            return dic;
        }

        [Fact]
        public void AnswersScoreAndMatchCaseInsensitiveSubstringsSkippingBlankLines()
        {
            Test test = new Test(sample());

            Assert.False(test.answerTerm("hund", new[] { "cat" }));
            Assert.False(test.answerTerm("hund", new[] { "", "   " }));
            // Each wrong answer costs one point, and an answer made only of blank lines counts as
            // wrong: two misses give -2.
            Assert.Equal(-2, test.score);
            Assert.True(test.answerTerm("glad", new[] { "  CHEER " }));
            Assert.True(test.answerDef("happy", new[] { "x", "Lykke" }));
            // A trimmed, case-blind substring of any expected word on any line is enough. "CHEER"
            // is found in "cheerful" and "Lykke" in "lykkelig", and these two hits bring -2 back
            // to 0.
            Assert.Equal(0, test.score);
        }

        [Fact]
        public void WordsLeaveOnlyAfterEnoughCorrectAnswersAndResetRefills()
        {
            Test test = new Test(sample());
            test.askSameTerm = 2;

            test.answerTerm("hund", new[] { "dog" });
            test.answerTerm("hund", new[] { "wolf" });
            Assert.Contains("hund", test.termsLeft);
            // The wrong answer in between neither counts nor resets the count: correct, wrong,
            // correct reaches the two needed, and hund leaves the pool.
            test.answerTerm("hund", new[] { "dog" });
            Assert.DoesNotContain("hund", test.termsLeft);
            test.answerTerm("glad", new[] { "happy" });
            test.answerTerm("glad", new[] { "happy" });
            test.answerTerm("lykkelig", new[] { "happy" });
            test.answerTerm("lykkelig", new[] { "happy" });
            Assert.Null(test.nextTerm());

            test.askSameDef = 1;
            // With one right answer needed, the two answer lines cover all three definitions: glad
            // for happy and cheerful, hund for dog.
            foreach (string def in new[] { "happy", "cheerful", "dog" })
                test.answerDef(def, new[] { "glad", "hund" });
            Assert.Null(test.nextDef());

            // reset zeroes the score and refills both pools: the three terms, and the three
            // distinct definitions happy, cheerful and dog.
            test.reset();
            Assert.Equal(0, test.score);
            Assert.Equal(3, test.termsLeft.Count);
            Assert.Equal(3, test.defsLeft.Count);
        }

        [Fact]
        public void TestManagerKeepsTestsByName()
        {
            Dic first = sample();
            TestManager manager = new TestManager(first);
            manager.answerTerm("hund", new[] { "dog" });

            // A new test for a dictionary whose name is already tested returns the existing test,
            // which keeps the first Dic object and its score of 1.
            Test kept = manager.newTest(new Dic("Sample"));
            Assert.Same(first, kept.originalDic);
            Assert.Equal(1, manager.getScore());

            manager.newTest(new Dic("Other"));
            Assert.False(manager.setActiveTest("Missing"));
            Assert.Equal("Other", manager.getActiveTest().originalDic.name);
            Assert.True(manager.setActiveTest("Sample"));
            Assert.Equal(1, manager.getScore("Sample"));
            Assert.Equal(0, manager.getScore("Other"));
        }

        [Fact]
        public void DeletingTermDropsOnlyDefinitionsLeftWithoutTerm()
        {
            Dic dic = sample();
            // cheerful belonged only to glad and goes with it, while happy stays because lykkelig
            // still has it.
            dic.deleteTerm("glad");

            Assert.Equal(new[] { "dog", "happy" }, dic.definitions().Cast<string>());
            Assert.Equal(new[] { "lykkelig" }, dic.getTerms("happy").Cast<string>());
            // Assert.Throws needs the exact type, so lookups of removed words must throw Exception
            // itself and not a subclass.
            Assert.Throws<Exception>(() => dic.getDefinitions("glad"));
            Assert.Throws<Exception>(() => dic.getTerms("cheerful"));
        }

        [Fact]
        public void DictionaryFileReadsBackAndMergesWordsWithSameTerm()
        {
            Dic dic = sample();
            dic.FromDictionaryName = "Norwegian";
            dic.ToDictionaryName = "English";
            DicReadWrite.write("written.dic", dic);

            Dic read = DicReadWrite.read("written.dic");
            Assert.Equal("Sample", read.name);
            Assert.Equal("Norwegian", read.FromDictionaryName);
            Assert.Equal("English", read.ToDictionaryName);
            Assert.Equal(new[] { "happy", "cheerful" }, read.getDefinitions("glad").Cast<string>());
            Assert.Equal(new[] { "glad", "lykkelig" }, read.getTerms("happy").Cast<string>());

            // Two word elements with the same term must merge into one term holding both
            // definitions in file order.
            File.WriteAllText("merged.dic", "<dictionary><name>M</name><word><term>bil</term><definition>car</definition></word>"
                + "<word><term>bil</term><definition>auto</definition></word></dictionary>");
            Assert.Equal(new[] { "car", "auto" }, DicReadWrite.read("merged.dic").getDefinitions("bil").Cast<string>());

            // A binary round trip keeps the dictionary usable: the copy still answers reverse
            // lookups and accepts a fourth term.
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, dic);
            stream.Position = 0;
            Dic copy = (Dic)new BinaryFormatter().Deserialize(stream);
            Assert.Equal("English", copy.ToDictionaryName);
            Assert.Equal(new[] { "glad", "lykkelig" }, copy.getTerms("happy").Cast<string>());
            copy.addTerm("katt", new[] { "cat" });
            Assert.Equal(4, copy.countTerms);
        }

        [Fact]
        public void DicManagerLoadsOnlyExistingFilesAndListsNewDictionaries()
        {
            DicManager manager = new DicManager();

            // Paths are relative to the working folder from DataFolder. A missing file gives false
            // and leaves currDic null.
            Assert.False(manager.loadDic("Missing"));
            Assert.Null(manager.currDic);
            manager.createDictionary("Fresh");
            Assert.Equal(new[] { "Default dictionary", "Fresh" }, manager.getDictionaries());
            manager.createDictionary("Default dictionary");
            Assert.Equal(new[] { "Default dictionary", "Fresh" }, manager.getDictionaries());
            Assert.True(manager.loadDic("Default dictionary"));
            // The shipped default dictionary is expected to hold 8 terms, and a freshly created
            // one none.
            Assert.Equal(8, manager.currDic.countTerms);
            Assert.True(manager.loadDic("Fresh"));
            Assert.Equal(0, manager.currDic.countTerms);
        }
    }
}
