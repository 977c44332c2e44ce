// Stand-in for taldario.DataStorage (the program's data storage library): a set of text values under keys like
// "Section\Name", read from and written to INI text and the registry.

using System.IO;

namespace taldario.DataStorage.Storage
{
    /// <summary>
    /// INI text: "[Section]" lines and "Name=Value" lines below them; the value of Name in Section goes under
    /// "Section\Name". Blank lines and lines starting with ";" or "#" are left out.
    /// </summary>
    public class IniStorage
    {
        public IniStorage(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>The INI file this storage stands for; ReadData(Stream, Data) reads the text it is given instead.</summary>
        public string FileName { get; }

        public void ReadData(Stream stream, Data data)
        {
            var section = "";
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                        section = line.Substring(1, line.Length - 2).Trim();
                    else if (line.Length > 0 && !line.StartsWith(";") && !line.StartsWith("#") && line.Contains("="))
                        data.SetValue(section + "\\" + line.Substring(0, line.IndexOf('=')).Trim(), line.Substring(line.IndexOf('=') + 1).Trim());
                }
            }
        }
    }
}
