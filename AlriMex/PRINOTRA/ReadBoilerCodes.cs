using System;
using System.Xml;

namespace PRINOTRA {
    public class ReadBoilerCodes {
        // constructor
        public ReadBoilerCodes(string InputFile) {
            Console.WriteLine("***************** Read Boiler Codes *******************");
            XmlTextReader reader = new XmlTextReader(InputFile);
            // With no resolver set, external entities referenced in the file are never resolved.
            reader.XmlResolver = null;
            try {
                // The whole file is read through, then closed, also when it is malformed.
                while (reader.Read()) {
                }
            } finally {
                reader.Close();
            }
        }
    }
}
