using System.IO;
using System.Reflection;
using System.Resources;

namespace Talrafen
{
    /// <summary>
    /// The constructor fills the prefix tree from the embedded "serialNumberPrefixLookup" resource.
    /// </summary>
    public class serialNumberPrefix
    {
        // Creates resource manager for the general language
        ResourceManager rmGeneral =
        new ResourceManager("Talrafen.myResource"
        , Assembly.GetExecutingAssembly());

        private serialNumberPrefixTree mySerialPrefixTree;
        public serialNumberPrefix()
        {
            mySerialPrefixTree = new serialNumberPrefixTree();
            loadPrefix();
        }

        private void loadPrefix()
        {
            Stream myFile;
            string header;
            string tempString;
            string tempDescription;
            string tempPrefix;
            char[] tempArray;
            int i;

            byte[] myArray0 = (byte[])rmGeneral.GetObject("serialNumberPrefixLookup");
            myFile = new MemoryStream(myArray0);

            if (myFile != null)
            {
                StreamReader my_stream_reader = new StreamReader(myFile);

                // header
                header = my_stream_reader.ReadLine();

                // The first line was read as a header and is ignored. Blank lines are skipped.
                while ((tempString = my_stream_reader.ReadLine()) != null)
                {
                    if (tempString != "")
                    {
                        // Each line has the form description|prefix, split at the first '|'. Any
                        // later '|' stays in the prefix, and a line with no '|' gives an empty prefix.
                        tempArray = tempString.ToCharArray();
                        i = 0;
                        tempDescription = "";
                        tempPrefix = "";
                        while (i < tempArray.Length && tempArray[i] != '|')
                        {
                            tempDescription += tempArray[i];
                            i += 1;
                        }
                        i += 1;

                        while (i < tempArray.Length)
                        {
                            tempPrefix += tempArray[i];
                            i += 1;
                        }
                        // The prefix is the key, so it goes first, the reverse of the line layout.
                        mySerialPrefixTree.insert(tempPrefix, tempDescription);
                    }
                }

                // remove stuff
                mySerialPrefixTree.delete("SH");
                // These removals run after the whole table is loaded, so these keys end up absent
                // whichever lines defined them.
                mySerialPrefixTree.delete("us");

                serialNumberPrefixNode tNull = mySerialPrefixTree.search("dl");
            }
        }

    }
}
