/*
 * Reads a whole text file into a string and writes a string to a text file. Both swallow any
 * exception: a failed read returns an empty string and a failed write does nothing.
 */
using System;
using System.IO;

namespace Qualenor.Win.Codebank
{
    public class tmsIO
    {

        public static string GetTextFileContents(string filePath)
        {
            TextReader textReader = null;
            string outContents;

            try
            {
                outContents = string.Empty;
                // The using block closes the reader once the text is read; the catch closes it
                // again only if a failure came after it was created.
                using (textReader = new StreamReader(filePath))
                {
                    outContents = textReader.ReadToEnd();
                }
                return outContents;
            }
            catch (Exception)
            {
                if (textReader != null)
                {
                    textReader.Close();
                    textReader = null;
                }
                // A missing file and an empty file both give an empty string here, so callers
                // can't tell them apart.
                return string.Empty;
            }
        }

        public static void WriteTextFile(string filePath, string contents)
        {
            TextWriter textWriter = null;
            try
            {
                // StreamWriter creates the file or overwrites what it held.
                using (textWriter = new StreamWriter(filePath))
                {
                    textWriter.Write(contents);
                }
            }
            catch
            {
                if (textWriter != null)
                {
                    textWriter.Close();
                    textWriter = null;
                }
            }
        }
    }
}
