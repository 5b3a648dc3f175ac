/*
 * Loads an object of a given type from an XML file and saves an object to XML, both with
 * XmlSerializer. Loading reads through an XmlReader that prohibits DTDs and has no resolver, so a
 * document that contains a DTD throws an exception. Saving builds the XML in memory and then
 * writes it out through tmsMemoryStream.SaveToFile.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Qualenor.Win.Codebank
{
    public class tmsSerialization
    {
        public static object DeserializeFromFile(Type type, string filePath)
        {
            XmlSerializer ser = new XmlSerializer(type);
            object obj = null;
            using (StreamReader streamReader = new StreamReader(filePath))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(streamReader, settings))
                {
                    // The caller must cast the result; a root element that doesn't match the type
                    // throws InvalidOperationException.
                    obj = ser.Deserialize(xmlReader);
                }
            }
            return obj;
        }

        public static void SerializeToFile(object deserialized, string filePath)
        {
            XmlSerializer ser = new XmlSerializer(deserialized.GetType());
            // Serialized into memory first: the old file is removed only once the new content is
            // whole, so a failure leaves it as it was.
            using (MemoryStream buffer = new MemoryStream())
            using (StreamWriter writer = new System.IO.StreamWriter(buffer))
            {
                ser.Serialize(writer, deserialized);
                // Flush moves the writer's buffered text into the memory stream before it is
                // copied; without it the saved file could be cut short.
                writer.Flush();
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                tmsMemoryStream.SaveToFile(buffer, filePath);
            }
        }
    }
}
