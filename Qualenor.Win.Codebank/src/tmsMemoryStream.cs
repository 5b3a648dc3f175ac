/*
 * Writes a memory stream's whole buffer to a file, whatever the stream's current position,
 * replacing any file already there.
 */
using System.IO;

namespace Qualenor.Win.Codebank
{
    public class tmsMemoryStream
    {
        public static void SaveToFile(MemoryStream memoryStream, string filePath)
        {
            using (FileStream fileStream = File.Create(filePath))
            {
                memoryStream.WriteTo(fileStream);
                fileStream.Flush();
            }
        }
    }
}
